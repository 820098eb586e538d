// Stand-in for Telerik UI for WPF ChartView: RadCartesianChart with its grid, axes, annotations,
// series provider and line series, as plain WPF controls that draw nothing.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Windows.Controls.Chart;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Windows.Controls.Chart
{
    /// <summary>Which major grid lines a chart grid shows.</summary>
    [Flags]
    public enum GridLineVisibility
    {
        None = 0,
        X = 1,
        Y = 2,
        XY = X | Y
    }
}

namespace Telerik.Charting
{
    /// <summary>Stand-in for Telerik's DataPoint: a chart point and the item it was made from.</summary>
    public class DataPoint
    {
        public object DataItem { get; set; }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Stand-in for Telerik's RadCartesianChart: holds the chart's parts and its zoom; a Zoom
    /// change raises ZoomChanged.
    /// </summary>
    public class RadCartesianChart : Control
    {
        public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(
            nameof(Zoom), typeof(Size), typeof(RadCartesianChart), new PropertyMetadata(new Size(1, 1),
                (d, e) => ((RadCartesianChart)d).ZoomChanged?.Invoke(d, new ChartZoomChangedEventArgs((Size)e.OldValue, (Size)e.NewValue))));

        public static readonly DependencyProperty SeriesProviderProperty = DependencyProperty.Register(
            nameof(SeriesProvider), typeof(ChartSeriesProvider), typeof(RadCartesianChart));

        public event EventHandler<ChartZoomChangedEventArgs> ZoomChanged;

        public Size Zoom
        {
            get { return (Size)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }

        /// <summary>A dependency property, so a binding on the provider finds the chart's DataContext.</summary>
        public ChartSeriesProvider SeriesProvider
        {
            get { return (ChartSeriesProvider)GetValue(SeriesProviderProperty); }
            set { SetValue(SeriesProviderProperty, value); }
        }

        public Point PanOffset { get; set; }
        public string PaletteName { get; set; }
        public CartesianChartGrid Grid { get; set; }
        public CartesianAxis HorizontalAxis { get; set; }
        public CartesianAxis VerticalAxis { get; set; }
        public Collection<CartesianGridLineAnnotation> Annotations { get; } = new Collection<CartesianGridLineAnnotation>();
    }
}

namespace Telerik.Windows.Controls.ChartView
{
    /// <summary>The zoom before and after a chart's zoom changed.</summary>
    public class ChartZoomChangedEventArgs : EventArgs
    {
        public ChartZoomChangedEventArgs(Size previousZoom, Size newZoom)
        {
            PreviousZoom = previousZoom;
            NewZoom = newZoom;
        }

        public Size PreviousZoom { get; }
        public Size NewZoom { get; }
    }

    /// <summary>Stand-in for Telerik's CartesianChartGrid.</summary>
    public class CartesianChartGrid : Control
    {
        public GridLineVisibility MajorLinesVisibility { get; set; }
    }

    /// <summary>Stand-in for Telerik's CartesianAxis, the base of the chart's axes.</summary>
    public class CartesianAxis : Control
    {
    }

    /// <summary>Stand-in for Telerik's DateTimeContinuousAxis.</summary>
    public class DateTimeContinuousAxis : CartesianAxis
    {
        public string LabelTextPropertyName { get; set; }
        public string LabelFormat { get; set; }
        public bool IsZoomingEnabled { get; set; }
        public bool IsPanningEnabled { get; set; }
    }

    /// <summary>Stand-in for Telerik's LinearAxis.</summary>
    public class LinearAxis : CartesianAxis
    {
        public static readonly DependencyProperty MajorStepProperty = DependencyProperty.Register(
            nameof(MajorStep), typeof(double), typeof(LinearAxis));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(double), typeof(LinearAxis), new PropertyMetadata(double.PositiveInfinity));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(double), typeof(LinearAxis), new PropertyMetadata(double.NegativeInfinity));

        public double MajorStep
        {
            get { return (double)GetValue(MajorStepProperty); }
            set { SetValue(MajorStepProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }
    }

    /// <summary>Stand-in for Telerik's CartesianGridLineAnnotation: a labelled line at a value.</summary>
    public class CartesianGridLineAnnotation : Control
    {
        public static readonly DependencyProperty XValueProperty = DependencyProperty.Register(
            nameof(XValue), typeof(object), typeof(CartesianGridLineAnnotation));
        public static readonly DependencyProperty YValueProperty = DependencyProperty.Register(
            nameof(YValue), typeof(object), typeof(CartesianGridLineAnnotation));

        public object XValue
        {
            get { return GetValue(XValueProperty); }
            set { SetValue(XValueProperty, value); }
        }

        public object YValue
        {
            get { return GetValue(YValueProperty); }
            set { SetValue(YValueProperty, value); }
        }

        public string LabelText { get; set; }
        public Brush Stroke { get; set; }
    }

    /// <summary>
    /// Stand-in for Telerik's ChartSeriesProvider: the source of a chart's series and the
    /// descriptors that say how each item becomes a series. A Freezable, so that set on a chart
    /// it takes the chart's DataContext for its bindings.
    /// </summary>
    [ContentProperty(nameof(SeriesDescriptors))]
    public class ChartSeriesProvider : Freezable
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            nameof(Source), typeof(object), typeof(ChartSeriesProvider));

        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public Collection<CategoricalSeriesDescriptor> SeriesDescriptors { get; } = new Collection<CategoricalSeriesDescriptor>();

        protected override Freezable CreateInstanceCore()
        {
            return new ChartSeriesProvider();
        }
    }

    /// <summary>Stand-in for Telerik's CategoricalSeriesDescriptor: the paths that make one series from an item.</summary>
    public class CategoricalSeriesDescriptor
    {
        public string ItemsSourcePath { get; set; }
        public string CategoryPath { get; set; }
        public string ValuePath { get; set; }
        public Style Style { get; set; }
    }

    /// <summary>Stand-in for Telerik's LineSeries.</summary>
    public class LineSeries : Control
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(
            nameof(Stroke), typeof(Brush), typeof(LineSeries));
        public static readonly DependencyProperty PointTemplateProperty = DependencyProperty.Register(
            nameof(PointTemplate), typeof(DataTemplate), typeof(LineSeries));

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public DataTemplate PointTemplate
        {
            get { return (DataTemplate)GetValue(PointTemplateProperty); }
            set { SetValue(PointTemplateProperty, value); }
        }
    }
}
