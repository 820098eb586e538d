/*
 * Contract that classifies a channel's value against alarm limits and exposes each channel's high
 * and low bounds.
 */
using TormeRio.App.Model;

namespace TormeRio.App.Network.Alarm
{
    public interface IAlarmValidator
    {
        AlarmLimit GetAlarmLimit(int channelId, string value);

        double GetHigh(int channelId);

        double GetLow(int channelId);
    }
}
