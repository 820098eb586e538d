// Stand-in for Telerik UI for WPF: the XAML namespace mapping, RadButton, RadToggleButton,
// RadMaskedTextInput and StyleManager, as plain WPF controls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Chart")]

namespace Telerik.Windows.Controls
{
    /// <summary>Stand-in for Telerik's RadButton: a plain Button.</summary>
    public class RadButton : Button
    {
    }

    /// <summary>Stand-in for Telerik's RadToggleButton: a plain ToggleButton.</summary>
    public class RadToggleButton : ToggleButton
    {
    }

    /// <summary>Stand-in for Telerik's RadMaskedTextInput: a plain TextBox, no mask.</summary>
    public class RadMaskedTextInput : TextBox
    {
    }

    /// <summary>Stand-in for a Telerik theme.</summary>
    public class Theme
    {
    }

    /// <summary>Stand-in for Telerik's StyleManager: holds the Theme attached to an element.</summary>
    public static class StyleManager
    {
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(StyleManager));

        public static Theme GetTheme(DependencyObject element)
        {
            return (Theme)element.GetValue(ThemeProperty);
        }

        public static void SetTheme(DependencyObject element, Theme value)
        {
            element.SetValue(ThemeProperty, value);
        }
    }
}
