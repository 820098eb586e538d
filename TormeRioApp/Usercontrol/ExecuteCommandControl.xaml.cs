/*
 * Code-behind for a command control; its only work is loading the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for ExecuteCommandControl.xaml
    /// </summary>
    public partial class ExecuteCommandControl : UserControl
    {
        public ExecuteCommandControl()
        {
            InitializeComponent();
        }
    }
}
