// Stand-in for the Xceed WPF Toolkit's ColorPicker: shows the selected colour as a swatch and
// keeps the picker's settings; it has no drop-down to pick from.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A swatch of SelectedColor. SelectedColor binds two-way by default, as the toolkit's does.
    /// </summary>
    public class ColorPicker : Border
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            nameof(SelectedColor), typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((ColorPicker)d).Background = e.NewValue is Color color ? new SolidColorBrush(color) : null));

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public bool ShowAvailableColors { get; set; }
        public bool ShowStandardColors { get; set; }
        public bool ShowRecentColors { get; set; }
        public bool ShowDropDownButton { get; set; }
        public bool DisplayColorAndName { get; set; }
        public string AvailableColorsHeader { get; set; }
        public string StandardColorsHeader { get; set; }
    }
}
