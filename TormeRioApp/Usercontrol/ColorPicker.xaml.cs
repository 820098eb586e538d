/*
 * Code-behind for a series list grid. It toggles a checkbox cell as soon as that cell gets focus,
 * and on load it checks the high/low option of the first series.
 */
using System.Windows;
using System.Windows.Controls;
using TormeRio.App.Model;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for ColorPicker.xaml
    /// </summary>
    /// 
    public partial class ColorPicker : UserControl
    {
        public ColorPicker()
        {
            InitializeComponent();
        }

        private void UIElement_OnGotFocus(object sender, RoutedEventArgs e)
        {
            DataGridCell c = e.OriginalSource as DataGridCell;

            if (c == null || !(c.Column is DataGridCheckBoxColumn))
                return;

            // Edit mode begins before the toggle, so one click both focuses the cell and flips its
            // checkbox.
            dg.BeginEdit();

            CheckBox chb = c.Content as CheckBox;

            if (chb != null) chb.IsChecked = ! chb.IsChecked;
        }

        private void dg_Loaded(object sender, RoutedEventArgs e)
        {
            // Rows and columns must exist before the first item is cast to ChartSeriesModel.
            if (dg.Items.Count > 0 && dg.Columns.Count > 0)
            {
                ChartSeriesModel model = (ChartSeriesModel)dg.Items[0];
                model.IsHighLowchecked = true;
            }
        }
    }
}
