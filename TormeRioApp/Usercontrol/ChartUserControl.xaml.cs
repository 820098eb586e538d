/*
 * Code-behind for a chart view. It sends the chart grid to print preview and shows a hand cursor
 * and a tooltip on point ellipses. It also resizes the shared App.DefaultEllipse point size as the
 * user zooms, resetting it to the medium size on reset zoom or double-click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using TormeRio.App.Model;
using TormeRio.App.Print;
using TormeRio.App.Properties;
using TormeRio.App.ViewModel;
using Telerik.Windows.Controls.ChartView;
using TormeRio.Common.Constants;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for ChartUserControl.xaml
    /// </summary>
    /// 
    public partial class ChartUserControl : UserControl
    {

        public ChartUserControl()
        {
            InitializeComponent();
        }

        public void PrintChart()
        {
            PrintExtensions.PrintPreviewChart(grdChartControl);
        }

        private void Ellipse_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Ellipse).Cursor = Cursors.Hand;
            Ellipse el = sender as Ellipse;
            // Each ellipse's DataContext is a Telerik DataPoint whose DataItem is cast to
            // ChannelData.
            var item = ((Telerik.Charting.DataPoint)((FrameworkElement)sender).DataContext).DataItem as ChannelData;

            // The tooltip is value and unit run together, then the time on a new line, formatted
            // with App.TimeFormat.
            el.ToolTip = item.Value + item.Unit +Environment.NewLine + item.ChannelDateTime.ToString(App.TimeFormat);
        }

        private void Ellipse_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Ellipse).Cursor = Cursors.None;
        }

        private void reset_zoom_Click (object sender, RoutedEventArgs e)
        {
            // Zoom (1,1) and pan (0,0) restore the unzoomed view before the point size is reset.
            grdChart.Zoom = new Size(1,1);
            grdChart.PanOffset = new Point(0,0);
            App.DefaultEllipse = ChartConstants.MediumEllipse;
        }

        private void grdChart_ZoomChanged(object sender, ChartZoomChangedEventArgs e)
        {
            // Positive when zooming in and negative when zooming out.
            var height = e.NewZoom.Height - e.PreviousZoom.Height;

            if (height > 2) //zoom in
            {
                // Zooming from height 1 to 5 gives height 4 and a raw growth of about 0.57, which
                // is not above 3, so the size grows by 4 instead.
                var ellipseSize = App.DefaultEllipse + (height / 7);
                App.DefaultEllipse = ellipseSize - App.DefaultEllipse > 3 ? ellipseSize : App.DefaultEllipse + 4;
            }
            else    //zoom out
            {
                // Changes of 2 or less land here, including small zoom-ins. Going from 3 to 2
                // gives height -1, so the candidate is the current size minus about 14.3. It is
                // kept only if it lies within [MediumEllipse, MaxEllipse]; otherwise the size
                // stays unchanged.
                var ellipseSize = App.DefaultEllipse + (height / 7 * 100);
                App.DefaultEllipse = ellipseSize <= ChartConstants.MaxEllipse && ellipseSize >= ChartConstants.MediumEllipse ? ellipseSize : App.DefaultEllipse;
            }
        }

        private void ChartScrollViewer_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            App.DefaultEllipse = ChartConstants.MediumEllipse;
        }
    }
}
