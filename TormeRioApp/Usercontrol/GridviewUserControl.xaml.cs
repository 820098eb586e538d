using System;
using System.Windows;
using System.Windows.Controls;
using TormeRio.App.Print;
using TormeRio.App.ViewModel;
using Telerik.Windows.Controls;
using TormeRio.App.Properties;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for GridviewUserControl.xaml
    /// </summary>
    public partial class GridviewUserControl : UserControl
    {
        public GridviewUserControl()
        {
            InitializeComponent();
        }

        public void PrintGrid()
        {
            try
            {
                PrintExtensions.PrintPreviewGrid(GridView);
            }
            catch (Exception)
            {
                MainViewModel.Instance.UpdateStatus(TormeRio.App.Properties.Resources.ErrorPrinting);
            }
        }

        private void GridView_AutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            GridViewDataColumn column = e.Column as GridViewDataColumn;
            var binding = column.DataMemberBinding;
            // Because && binds tighter than ||, a path qualifies by containing "Ch" with a newline
            // before "Value", "Ch" with a newline before "Unit", or "Alarm" on its own.
            if (binding.Path.Path.Contains("Ch") &&  binding.Path.Path.Contains("\nValue") || binding.Path.Path.Contains("Ch") && binding.Path.Path.Contains("\nUnit") || binding.Path.Path.Contains("Alarm"))
            {
                column.TextAlignment = TextAlignment.Center;
                // Only headers containing "_Unit" get the fixed 100-pixel width; other matched
                // columns are just centered.
                if (column.Header.ToString().Contains("_Unit"))
                    column.Width = 100;
            }
        }
    }
}
