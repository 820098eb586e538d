/*
 * Carries one reading of a channel as a bindable object: its ID, two timestamps, raw text value,
 * unit, alarm state, display flag and chart styling. Each settable property raises PropertyChanged
 * under its own name. ChartValue turns the text value into a number for plotting. Equals treats
 * two readings as the same when channel, value text and unit agree and the channel times are less
 * than a second apart.
 */
using System;
using System.ComponentModel;
using LoggerApp;
using System.Runtime.CompilerServices;
namespace TormeRio.App.Model
{
    public class ChannelData : INotifyPropertyChanged
    {
        private DateTime deviceDateTime;
        private DateTime channeldatetime;
        private string dataValue;
        private string unit;
        private int channelID;
        private AlarmLimit alarmvalue;
        private bool displayOnScreen;

        public int ChannelID
        {
            get
            {
                return channelID;
            }
            set
            {
                channelID = value;
                OnPropertyChanged("ChannelID");
            }
        }

        public DateTime ChannelDateTime
        {
            get
            {
                return channeldatetime;
            }
            set
            {
                channeldatetime = value;
                OnPropertyChanged("ChannelDateTime");
            }
        }

        public DateTime DeviceDateTime
        {
            get
            {
                return deviceDateTime;
            }
            set
            {
                deviceDateTime = value;
                OnPropertyChanged("DeviceDateTime");
            }
        }
        
        public string Value
        {
            get
            {
                return dataValue;
            }
            set
            {
                dataValue = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Read-only, and the Value setter announces only "Value", so bindings to this property see
        /// a new number only when they read it again.
        /// </summary>
        public double ChartValue
        {
            get
            {
                double value = 0;
                // Null, empty or the placeholder "---" give 0 without logging. Any other text that
                // fails to parse is logged and also gives 0, since TryParse leaves the out value
                // at 0 on failure. Parsing uses the current culture, so "12.5" gives 12.5 only
                // where the decimal separator is a dot.
                if (!string.IsNullOrEmpty(dataValue) && !dataValue.Equals("---"))
                {
                    if (!Double.TryParse(dataValue, out value))
                    {
                        Logging.LogMessages(this, string.Format("Error while converting value : {0} to chart value"
                            , dataValue), Logging.LogMessageType.ErrorType);
                    }
                }
                return value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
                OnPropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Starts as a new instance, so it is not null unless a caller assigns null.
        /// </summary>
        private ChartProperties chrtProperties = new ChartProperties();
        public ChartProperties ChrtProperties
        {
            get
            {
                return chrtProperties;
            }
            set
            {
                chrtProperties = value;
                OnPropertyChanged("ChrtProperties");
            }
        }

        public AlarmLimit AlarmValue
        {
            get
            {
                return alarmvalue;
            }
            set
            {
                alarmvalue = value;
                OnPropertyChanged("AlarmValue");
            }
        }

        public bool Display
        {
            get { return this.displayOnScreen; }
            set
            {
                this.displayOnScreen = value;
                OnPropertyChanged("Display");
            }
        }

        public override bool Equals(object secondObject)
        {
            bool isEqual = false;
            if (secondObject != null)
            {
                ChannelData secondData = (ChannelData)secondObject;
                // Whole seconds of the absolute gap, floored. 10:00:00.2 against 10:00:00.9 gives
                // 0.7, floored to 0, so they can match; 10:00:00.9 against 10:00:01.95 gives 1.05,
                // floored to 1, so they do not.
                var timeDiff = Math.Floor(Math.Abs(secondData.ChannelDateTime.Subtract(this.ChannelDateTime).TotalSeconds));
                // DeviceDateTime, AlarmValue, Display and ChrtProperties play no part in the
                // comparison; Value and Unit compare as exact, case-sensitive strings.
                if (channelID == secondData.channelID && Value == secondData.Value && unit == secondData.Unit
                    && timeDiff.Equals(0))
                {
                    isEqual = true;
                }
            }
            return isEqual;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
