/*
 * Supplies the chart's Y-axis maximum, minimum and range from user settings, and falls back to the
 * ChartConstants default whenever the stored setting is 0.
 */
using TormeRio.App.Properties;
using TormeRio.Common.Constants;

namespace TormeRio.App.Print.Chart
{
    public class ChartYAxis : IChartAxis
    {
        public long LoadHighValue()
        {
            long highVal = ChartConstants.DefaultAxisMax;

            // A stored 0 counts as unset and returns the default; the same rule applies to the
            // minimum and the range.
            if (Settings.Default.YaxisMax != 0)
            {
                highVal = Settings.Default.YaxisMax;
            }

            return highVal;
        }

        public long LoadLowValue()
        {
            long lowVal = ChartConstants.DefaultAxisMin;

            if (Settings.Default.YaxisMin != 0)
            {
                lowVal = Settings.Default.YaxisMin;
            }

            return lowVal;
        }

        public long LoadRangeValue()
        {
            long rangeVal = ChartConstants.DefaultAxisRange;

            if (Settings.Default.YaxisRange != 0)
            {
                rangeVal = Settings.Default.YaxisRange;
            }

            return rangeVal;
        }
    }
}
