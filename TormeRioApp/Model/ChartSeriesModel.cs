/*
 * Keeps one chart line: a named series with its colour, an observable list of ChannelData points,
 * and the alarm validator and sample-rate retriever it was built with. Update stamps each incoming
 * reading with an alarm state from the current validator, appends it, and trims the list from the
 * front once it exceeds DisplayConstants.ChartMaximumDataPoints. ReplaceValidator swaps the
 * validator used by later updates without touching points already added. Turning IsHighLowchecked
 * on raises AnnotationChangedEvent, which carries the series name as a channel number.
 */
using TormeRio.App.AppThread.Events;
using TormeRio.App.Network.Alarm;
using TormeRio.App.Network.SampleRate;
using LoggerApp;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Telerik.Windows.Data;
using TormeRio.Common.Constants;
namespace TormeRio.App.Model
{
    public class ChartSeriesModel : INotifyPropertyChanged
    {
        public delegate void AnnotationChangeDelegate(object sender, AnnotationChangedEventArgs e);
        public event AnnotationChangeDelegate AnnotationChangedEvent;

        private RadObservableCollection<ChannelData> channel;
        private IAlarmValidator currentalarmValidator;
        private ISampleRateRetriever currentSampler;

        /// <summary>
        /// The series starts with the given reading as its first point; no alarm state is computed
        /// for it here, unlike points added through Update.
        /// </summary>
        public ChartSeriesModel(string name, ChannelData data, ChartLineBrushModel chartLineColor, IAlarmValidator alarmValidator, ISampleRateRetriever samplerRetriever)
        {
            this.name = name;
            channel = new RadObservableCollection<ChannelData>();
            currentalarmValidator = alarmValidator;
            chartlinecolor = chartLineColor;
            currentSampler = samplerRetriever;
            channel.Add(data);
        }

        private string name;
        /// <summary>
        /// Chart channel series name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Chart channel series name
        /// </summary>
        public string ChannelName
        {
            get
            {
                // Display form of the name, for example "Ch-3" for the name "3".
                return "Ch-" + name;
            }
            set
            {
                OnPropertyChanged("Name");
            }
        }

        private ChartLineBrushModel chartlinecolor;
        /// <summary>
        /// Gets or sets channels color
        /// </summary>
        public ChartLineBrushModel ChartLineColor
        {
            get
            {
                return chartlinecolor;
            }
            set
            {
                chartlinecolor = value;
                OnPropertyChanged("ChartLineColor");
            }
        }

        private bool ishighlowchecked;
        public bool IsHighLowchecked
        {
            get
            {
                return ishighlowchecked;
            }
            set
            {
                ishighlowchecked = value;
                OnPropertyChanged("IsHighLowchecked");
                // Raised only when the flag becomes true. Convert.ToInt32 needs the name to be
                // integer text such as "3"; other text throws a FormatException from this setter.
                if (ishighlowchecked)
                    RaiseAnnotationChangedEvent(new AnnotationChangedEventArgs(Convert.ToInt32(this.name)));
            }
        }

        /// <summary>
        /// Channel datas
        /// </summary>
        public RadObservableCollection<ChannelData> Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
                OnPropertyChanged("Channel");
            }
        }

        /// <summary>
        /// Update channel with latest value
        /// </summary>
        /// <param name="data"></param>
        public void Update(ChannelData data)
        {
            try
            {
                DateTime currentChannelDateTime = new DateTime(data.ChannelDateTime.Ticks);
                // Collection notifications are suspended around the add and reported when
                // ResumeNotifications runs.
                channel.SuspendNotifications();
                // With no validator the call yields null and the state falls back to AlarmLimit.Normal.
                // The value is sent as ChartValue text, so an unparseable reading is checked as
                // "0".
                data.ChrtProperties.IsOverLimit = currentalarmValidator?.GetAlarmLimit(data.ChannelID, Convert.ToString(data.ChartValue)) ?? AlarmLimit.Normal;
                channel.Add(data);
                channel.ResumeNotifications();
                //now remove the old data points
                RemoveOldDataPoints(currentChannelDateTime);
            }
            catch (Exception ex)
            {
                // Any exception is logged at information level and swallowed, so the caller is not
                // told.
                Logging.LogMessages("Chart series model", ex.Message, Logging.LogMessageType.InformationType);
            }
        }

        /// <summary>
        /// Affects only readings passed to Update afterwards; IsOverLimit on existing points keeps
        /// its value. Passing null makes later points Normal.
        /// </summary>
        public void ReplaceValidator(IAlarmValidator alarmvalidator)
        {
            currentalarmValidator = alarmvalidator;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        /// <summary>
        /// Raise Annotation changed event if property is changed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void RaiseAnnotationChangedEvent(AnnotationChangedEventArgs e)
        {
            AnnotationChangedEvent?.Invoke(this, e);
        }

        private void RemoveOldDataPoints(DateTime currentChannelDateTime)
        {
            // Removes one point per call. Because Update adds one point before calling this, a
            // series filled only through Update stays at most ChartMaximumDataPoints long.
            if (this.channel.Count > DisplayConstants.ChartMaximumDataPoints)
            {
                this.channel.RemoveAt(0);
            }
        }
    }
}
