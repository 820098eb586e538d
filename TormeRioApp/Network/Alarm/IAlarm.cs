/*
 * Contract for loading high and low alarm values and a list of ellipse dimension strings.
 */
#region Namespace

using System.Collections.ObjectModel;

#endregion Namespace

namespace TormeRio.App.Network.Alarm
{
    public interface IAlarm
    {
        int LoadHighAlarmValue();

        int LoadLowAlarmValue();

        ObservableCollection<string> LoadEllipseDimension();
    }
}
