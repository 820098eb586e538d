/*
 * Fills an AlarmModel with low and high alarm limits and ellipse dimensions from an IAlarm source,
 * and classifies chart values against those limits.
 */
using TormeRio.App.Model;
using TormeRio.App.Network.Alarm;
using TormeRio.Common.Common;
using System;

namespace TormeRio.App.ViewModel
{
    
    public class AlarmViewModel:ViewModelBase
    {
        public AlarmViewModel(IAlarm objAlarms)
        {
            // With a null source, the model keeps its default values.
            if (objAlarms != null)
            {
                objAlarm.HighAlarm = objAlarms.LoadHighAlarmValue();
                objAlarm.LowAlarm = objAlarms.LoadLowAlarmValue();
                objAlarm.ListOfEllipseSize = objAlarms.LoadEllipseDimension();
            }
        }

        AlarmModel objAlarm = new AlarmModel();
        public AlarmModel AlarmDataModel
        {
            get
            {
                return objAlarm;
            }
            set
            {
                objAlarm = value;
                OnPropertyChanged("AlarmDataModel");
            }
        }

        /// <summary>
        /// The limits are exclusive. With low 10 and high 50, 9.9 gives Lower, 10 and 50 give
        /// Normal, and 50.1 gives Upper. Low is tested first, so if low exceeds high, a value below
        /// low reports Lower.
        /// </summary>
        public AlarmLimit GetAlarmLimit(Double chartValue)
        {
            AlarmLimit alarmLimit = AlarmLimit.Normal;
            if (chartValue < objAlarm.LowAlarm)
            {               
                alarmLimit = AlarmLimit.Lower;
            }
            else if (chartValue > objAlarm.HighAlarm)
            {               
                alarmLimit = AlarmLimit.Upper;
            }
            return alarmLimit;
        }
    }
}
