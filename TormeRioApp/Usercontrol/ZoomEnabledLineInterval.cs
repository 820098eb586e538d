/*
 * A decimal NumericTextBox whose ZoomedEnabledInterval mirrors Value. Setting the interval pushes
 * it into Value, and from there into the text; every text change copies Value back.
 */
using System.Windows;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// The number box in which a chart line's zoomed interval is edited.
    /// </summary>
    public class ZoomEnabledLineInterval : NumericTextBox
    {
        public static readonly DependencyProperty ZoomedEnabledIntervalProperty = DependencyProperty.Register(
            "ZoomedEnabledInterval", typeof(double), typeof(ZoomEnabledLineInterval),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ZoomEnabledLineInterval)d).Value = (double)e.NewValue));

        public ZoomEnabledLineInterval()
        {
            IsDecimal = true;
        }

        public double ZoomedEnabledInterval
        {
            get { return (double)GetValue(ZoomedEnabledIntervalProperty); }
            set { SetValue(ZoomedEnabledIntervalProperty, value); }
        }

        protected override void OnTextChanged(System.Windows.Controls.TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Runs after the base has parsed the text, so Value already holds the new number; text
            // that does not parse copies the old number again.
            ZoomedEnabledInterval = Value;
        }
    }
}
