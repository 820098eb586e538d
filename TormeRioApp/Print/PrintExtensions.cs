/*
 * Prints or previews a Telerik grid or chart through WPF's PrintDialog. Each entry point first
 * makes a print-only element. For a grid this is a new RadGridView bound to the same items, with
 * matching columns and the same sort, group and filter descriptors. For a chart it is a PNG
 * snapshot. ToFixedDocument then scales that element to the printer's landscape imageable area and
 * cuts it into fixed pages of PaperHeight. The preview methods show the document in a
 * DocumentViewer inside a modal window, and the print methods send its paginator to the chosen
 * printer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Chart;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Telerik.Windows.Media.Imaging;
using TormeRio.App.Properties;
using Brushes = System.Windows.Media.Brushes;
using FixedDocument = System.Windows.Documents.FixedDocument;
using Path = System.IO.Path;
using TormeRio.Common.Constants;

namespace TormeRio.App.Print
{
    public static class PrintExtensions
    {
        /// <summary>
        /// This margin is subtracted from both imageable dimensions before scaling, and it also
        /// sets the starting offset of the first page slice.
        /// </summary>
        private const double PagePadding = 100d;
        /// <summary>
        /// Starts each viewbox this far left of the element, so the content appears shifted right
        /// on the page by the same amount.
        /// </summary>
        private const double ViewboxOffset = 20d;
        private const double PaperHeight = ChartConstants.Pageheight;

        private static FixedDocument ToFixedDocument(FrameworkElement element, PrintDialog dialog)
        {
            // Landscape is set on the ticket before the capabilities are queried, so the imageable
            // area returned is for that orientation.
            dialog.PrintTicket.PageOrientation = System.Printing.PageOrientation.Landscape;

            System.Printing.PrintCapabilities capabilities = dialog.PrintQueue.GetPrintCapabilities(dialog.PrintTicket);

            // A first, unconstrained layout pass gives ActualWidth and ActualHeight, which the
            // scale below divides by.
            element.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            element.Arrange(new Rect(new System.Windows.Point(0, 0), element.DesiredSize));

            // The smaller of the two fits wins: an area of 1000 by 700 minus the 100 padding, with
            // an element of 1800 by 300, gives min(900/1800, 600/300) = 0.5.
            double scale = Math.Min((capabilities.PageImageableArea.ExtentWidth - PagePadding) /
                                    element.ActualWidth,
                (capabilities.PageImageableArea.ExtentHeight - PagePadding) / element.ActualHeight);
            element.LayoutTransform = new ScaleTransform(scale, scale);

            var imageableSize = new System.Windows.Size(capabilities.PageImageableArea.ExtentWidth - PagePadding,
                capabilities.PageImageableArea.ExtentHeight - PagePadding);
            // The second pass lays out the scaled element within the padded imageable area, and
            // its DesiredSize height then drives the page loop.
            element.Measure(imageableSize);
            element.Arrange(new Rect(
                new System.Windows.Point(capabilities.PageImageableArea.OriginWidth,
                    capabilities.PageImageableArea.OriginHeight), imageableSize));

            // Each slice is as wide as the dialog's printable width and a fixed PaperHeight tall,
            // whatever page height the printer reports.
            var printableSize = new System.Windows.Size(dialog.PrintableAreaWidth, PaperHeight);

            FixedDocument document = new FixedDocument();

            double scaledHeight = element.DesiredSize.Height;
            // Starting at -PagePadding leaves blank space above the content on the first page, and
            // each pass moves down one PaperHeight. If PaperHeight were 800 and the scaled height
            // 1000, y would take -100 and 700, then stop at 1500, giving two pages.
            for (var y = -PagePadding; y < scaledHeight; y += printableSize.Height)
            {
                // With Stretch None and an absolute Viewbox, the brush paints only this slice of
                // the element at its scaled size, without resizing it to fill the canvas.
                var brush = new VisualBrush(element)
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Center,
                    ViewboxUnits = BrushMappingMode.Absolute,
                    TileMode = TileMode.None,
                    Viewbox = new Rect(-ViewboxOffset, y, printableSize.Width, printableSize.Height)
                };

                PageContent page = new PageContent();
                var pageFixed = new FixedPage();
                ((IAddChild)page).AddChild(pageFixed);
                document.Pages.Add(page);
                pageFixed.Width = printableSize.Width;
                // The page is PaperHeight tall, the same as the canvas that shows the slice.
                pageFixed.Height = printableSize.Height;
                Canvas canvas = new Canvas();
                // Offsetting the canvas by the imageable origin places the slice inside the
                // printer's printable margins.
                FixedPage.SetLeft(canvas, capabilities.PageImageableArea.OriginWidth);
                FixedPage.SetTop(canvas, capabilities.PageImageableArea.OriginHeight);
                canvas.Width = printableSize.Width;
                canvas.Height = printableSize.Height;
                canvas.Background = brush;

                pageFixed.Children.Add(canvas);
            }
            return document;
        }

        private static GridViewDataControl ToPrintFriendlyGrid(GridViewDataControl source)
        {
            // ToFixedDocument sets a LayoutTransform on the element it is given and lays it out
            // again, so it is handed this copy and the source grid's own layout stays unchanged.
            var radPrintablePinnedGrid = new RadGridView
            {
                ItemsSource = source.ItemsSource,
                RowIndicatorVisibility = Visibility.Collapsed,
                ShowGroupPanel = false,
                CanUserFreezeColumns = false,
                IsFilteringAllowed = false,
                AutoExpandGroups = true,
                AutoGenerateColumns = false,
                IsScrolling = true
            };

            // Only data columns are copied, each bound through the source column's UniqueName, so
            // that name has to match a property path on the items.
            foreach (var column in source.Columns.OfType<GridViewDataColumn>())
            {
                var newColumn = new GridViewDataColumn
                {
                    DataMemberBinding = new System.Windows.Data.Binding(column.UniqueName)
                };

                radPrintablePinnedGrid.Columns.Add(newColumn);
            }

            StyleManager.SetTheme(radPrintablePinnedGrid, StyleManager.GetTheme(source));

            // Copying the sort, group and filter descriptors makes the printout show the same rows
            // in the same order as the screen, and AutoExpandGroups keeps every group's rows
            // visible.
            radPrintablePinnedGrid.SortDescriptors.AddRange(source.SortDescriptors);
            radPrintablePinnedGrid.GroupDescriptors.AddRange(source.GroupDescriptors);
            radPrintablePinnedGrid.FilterDescriptors.AddRange(source.FilterDescriptors);

            radPrintablePinnedGrid.ScrollMode = ScrollUpdateMode.Deferred;

            return radPrintablePinnedGrid;
        }


        /// <summary>
        /// Renders the chart to an in-memory PNG and wraps it in an Image, so the printout is a
        /// fixed bitmap and the chart on screen is left unchanged.
        /// </summary>
        private static Image PrintFriendlyChart(FrameworkElement element)
        {
            using (var stream = new MemoryStream())
            {
                element.ExportToImage(stream, new PngBitmapEncoder());

                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad caching reads the whole PNG during EndInit, so the bitmap stays usable
                // after the using block disposes of the stream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();

                return new Image { Source = image };
            }
        }

        #region Preview

        public static void PrintPreviewGrid(this GridViewDataControl source)
        {
            // A PrintDialog that is never shown still supplies the default printer's ticket and
            // queue for sizing the pages.
            var printpreview = new Window
            {
                Title = "Print Preview",
                Content = new DocumentViewer
                {
                    Document = ToFixedDocument(ToPrintFriendlyGrid(source), new PrintDialog())
                }
            };
            printpreview.ShowDialog();
        }

        public static void PrintPreviewChart(this Grid source)
        {
            var uri = new Uri("pack://application:,,,/icons/PelrariaLogo.png", UriKind.RelativeOrAbsolute);
            var printpreview = new Window
            {
                Title = Resources.PrintPreview,
                Icon = BitmapFrame.Create(uri),
                Content = new DocumentViewer
                {
                    Document = ToFixedDocument(PrintFriendlyChart(source), new PrintDialog())
                }
            };
            printpreview.ShowDialog();
        }       

        #endregion


        #region Print

        public static void PrintGrid(this GridViewDataControl source, bool showDialog)
        {
            var dialog = new PrintDialog();

            // With showDialog false the default printer is used without asking; ShowDialog returns
            // a nullable bool, so a cancelled dialog yields false or null and nothing prints.
            var result = showDialog ? dialog.ShowDialog() : true;

            if (result == true)
            {
                // The viewer only holds the document; its paginator is what PrintDocument sends,
                // with an empty job description.
                DocumentViewer viewer = new DocumentViewer();
                viewer.Document = ToFixedDocument(ToPrintFriendlyGrid(source), dialog);
                dialog.PrintDocument(viewer.Document.DocumentPaginator, "");
            }

        }
        public static void PrintChart(this RadCartesianChart source, bool showDialog)
        {
            var dialog = new PrintDialog();

            var result = showDialog ? dialog.ShowDialog() : true;

            if (result == true)
            {
                DocumentViewer viewer = new DocumentViewer();
                viewer.Document = ToFixedDocument(PrintFriendlyChart(source), dialog);
                dialog.PrintDocument(viewer.Document.DocumentPaginator, "");
            }

        }
        #endregion
    }
}
