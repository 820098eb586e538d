using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace TormeRio.App.Converters
{
    /// <summary>
    /// Paints a cell red when its first bound number is greater than the second; otherwise the
    /// cell keeps its own brush.
    /// </summary>
    public class GreaterThanConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 2
                && double.TryParse(System.Convert.ToString(values[0], culture), NumberStyles.Float, culture, out double value)
                && double.TryParse(System.Convert.ToString(values[1], culture), NumberStyles.Float, culture, out double limit)
                && value > limit)
            {
                return Brushes.Red;
            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
