using System;
using System.Windows;
using TormeRio.App.ViewModel;

namespace TormeRio.App
{
    /// <summary>
    /// The main window over the program's view models; Print previews the grid and the chart.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly FileViewModel fileViewModel;

        public MainWindow()
        {
            fileViewModel = new FileViewModel();
            DataContext = fileViewModel;
            InitializeComponent();
            fileViewModel.ComPortVM.Print += Print;
        }

        private void Print(object sender, EventArgs e)
        {
            GridControl.PrintGrid();
            ChartControl.PrintChart();
        }

        private void AlarmSettings_Click(object sender, RoutedEventArgs e)
        {
            fileViewModel.AlarmAnnotationDisplay(sender);
        }
    }
}
