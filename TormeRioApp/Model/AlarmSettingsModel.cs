/*
 * Holds one channel's high and low alarm limits and raises PropertyChanged on every assignment,
 * even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace TormeRio.App.Model
{
    public class AlarmSettingsModel : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private double highAlarm;
        public double HighAlarm
        {
            get { return highAlarm; }
            set
            {
                highAlarm = value;
                OnPropertyChanged("HighAlarm");
            }
        }

        private double lowAlarm;
        public double LowAlarm
        {
            get { return lowAlarm; }
            set
            {
                lowAlarm = value;
                OnPropertyChanged("LowAlarm");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// MemberwiseClone copies both limits and also the PropertyChanged delegate, so the copy
        /// notifies the same subscribers as the original until its handlers are changed.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
