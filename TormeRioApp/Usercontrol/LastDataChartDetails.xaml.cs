/*
 * Code-behind for a latest-data chart details control; its only work is loading the XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for LastDataChartDetails.xaml
    /// </summary>
    public partial class LastDataChartDetails : UserControl
    {
        public LastDataChartDetails()
        {
            InitializeComponent();
        }
        
    }
}
