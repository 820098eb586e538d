using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using TormeRio.App.Network.Alarm;
using TormeRio.App.Network.SampleRate;

namespace TormeRio.App.Model
{
    /// <summary>
    /// The live chart's data: one ChartSeriesModel per channel, each with its own line colour, and
    /// the time of the newest points. Series are changed on the UI thread.
    /// </summary>
    public class RealTimeChannelData : INotifyPropertyChanged
    {
        /// <summary>
        /// Line colours by channel: channel 1 takes the first, channel 13 would take the first
        /// again.
        /// </summary>
        private static readonly Color[] LineColors =
        {
            Colors.Blue, Colors.Red, Colors.Green, Colors.DarkOrange, Colors.Purple, Colors.Brown,
            Colors.Magenta, Colors.Teal, Colors.Olive, Colors.Navy, Colors.Maroon, Colors.DeepSkyBlue
        };

        private IAlarmValidator alarmValidator;
        private ISampleRateRetriever sampler;
        private DateTime xAxisDateTime;

        public ObservableCollection<ChartSeriesModel> ChartSeries { get; } = new ObservableCollection<ChartSeriesModel>();

        /// <summary>
        /// Time of the newest points on the X axis.
        /// </summary>
        public DateTime XAxisDateTime
        {
            get { return xAxisDateTime; }
            set
            {
                xAxisDateTime = value;
                OnPropertyChanged("XAxisDateTime");
            }
        }

        /// <summary>
        /// Adds the reading to its channel's series, making the series on the channel's first
        /// reading.
        /// </summary>
        public void UpdateChannel(ChannelData data, int channelId)
        {
            string name = channelId.ToString();
            ChartSeriesModel series = ChartSeries.FirstOrDefault(item => item.Name == name);
            if (series == null)
            {
                var lineColor = new ChartLineBrushModel(LineColors[(Math.Max(channelId, 1) - 1) % LineColors.Length]);
                ChartSeries.Add(new ChartSeriesModel(name, data, lineColor, alarmValidator, sampler));
            }
            else
            {
                series.Update(data);
            }
        }

        /// <summary>
        /// The sample rate that series made from now on are given.
        /// </summary>
        public void ReplaceSampler(ISampleRateRetriever sampleRateRetriever)
        {
            sampler = sampleRateRetriever;
        }

        /// <summary>
        /// The alarm validator for every series, present and to come.
        /// </summary>
        public void ReplaceValidator(IAlarmValidator validator)
        {
            alarmValidator = validator;
            foreach (ChartSeriesModel series in ChartSeries)
            {
                series.ReplaceValidator(validator);
            }
        }

        /// <summary>
        /// Removes every series.
        /// </summary>
        public void Clear()
        {
            ChartSeries.Clear();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
