/*
 * Contract supplying high, low and range values for a chart axis.
 */
namespace TormeRio.App.Print.Chart
{
    public interface IChartAxis
    {
        long LoadHighValue();

        long LoadLowValue();

        long LoadRangeValue();
    }
}
