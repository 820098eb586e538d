using System;
using System.Globalization;
using System.Windows.Data;

namespace TormeRio.App.Converters
{
    /// <summary>
    /// Gives the converter parameter while the bound flag is true, and null otherwise.
    /// </summary>
    public class BooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? parameter : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }
    }
}
