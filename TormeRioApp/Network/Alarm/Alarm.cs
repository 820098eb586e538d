using System.Collections.ObjectModel;
using LoggerApp;
using TormeRio.App.Properties;

namespace TormeRio.App.Network.Alarm
{
    /// <summary>
    /// Reads the alarm limits from user settings as they are, with no defaults or range checks.
    /// </summary>
    public class Alarm : IAlarm
    {
        /// <summary>
        /// Loads the high alarm value.
        /// </summary>
        /// <returns></returns>
        public int LoadHighAlarmValue()
        {
            return  TormeRio.App.Properties.Settings.Default.HighAlarm;
        }

        /// <summary>
        /// Loads the low alarm value.
        /// </summary>
        /// <returns></returns>
        public int LoadLowAlarmValue()
        {
            return TormeRio.App.Properties.Settings.Default.LowAlarm;
        }
        /// <summary>
        /// Loads the alarm ellipse dimension.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<string> LoadEllipseDimension()
        {
            // A new collection is returned on every call, so a caller can change it without
            // affecting others.
            return new ObservableCollection<string> { "Small", "Medium", "Large" };
        }

      
    }
}
