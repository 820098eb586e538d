/*
 * Holds the high and low alarm limits for each channel, keyed by channel ID, and looks them up one
 * channel at a time. GetHigh and GetLow each make one dictionary lookup and return that channel's
 * limit, or 0 when the channel has no entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TormeRio.App.Properties;

namespace TormeRio.App.Model {
   public class AlarmAnnotationsModel : INotifyPropertyChanged{

        private Dictionary<int, AlarmSettingsModel> alarmSettings = new Dictionary<int, AlarmSettingsModel>();

        /// <summary>
        /// The setter replaces the whole dictionary without raising PropertyChanged, so bindings to
        /// AlarmSettings are not told about the new instance.
        /// </summary>
        public Dictionary<int, AlarmSettingsModel> AlarmSettings {
            get { return alarmSettings; }
            set { alarmSettings =  value; }
        }

        public double GetHigh(int ChannelID) {
            AlarmSettingsModel alarmData;
            double highAlarm = 0;
            // A missing channel returns 0, so callers can't tell it apart from a limit set to 0.
            if (alarmSettings.TryGetValue(ChannelID,out alarmData)) {
                highAlarm = alarmData.HighAlarm;
            }
            return highAlarm;
        }

        public double GetLow(int ChannelID) {
            AlarmSettingsModel alarmData;
            double lowAlarm = 0;
            if (alarmSettings.TryGetValue(ChannelID, out alarmData)) {
                lowAlarm = alarmData.LowAlarm;
            }
            return lowAlarm;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
