/*
 * Code-behind for an axis configuration control; its only work is loading the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for AxisConfigurator.xaml
    /// </summary>
    public partial class AxisConfigurator : UserControl
    {
        public AxisConfigurator()
        {
            InitializeComponent();
        }

    }
}
