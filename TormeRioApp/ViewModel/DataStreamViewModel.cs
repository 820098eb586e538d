/*
 * Keeps the newest reading of each channel, ordered by channel key and tagged with an alarm value,
 * and exposes it as a list for binding. Each processed-data event from the network strategy
 * empties the snapshot, refills it through the alarm validator, then raises the change for
 * LastDataDisplay. Clear empties it on demand. The finalizer removes the subscription made in the
 * constructor.
 */
using TormeRio.App.Model;
using TormeRio.App.Network.Alarm;
using TormeRio.App.Network.Strategy;
using TormeRio.App.Properties;
using LoggerApp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using TormeRio.App.AppThread.Events;

namespace TormeRio.App.ViewModel
{
    public class DataStreamViewModel : Common.Common.ViewModelBase
    {
        public DataStreamViewModel(INetworkStrategy networkStrategy, IAlarmValidator AlarmValidator)
        {
            alarmValidator = AlarmValidator;
            LastChannelData = new SortedDictionary<int, ChannelData>();
            this.networkStrategy = networkStrategy;
            this.networkStrategy.DataProcessedEvent += NetworkStrategy_DataProcessedEvent;
        }

        private void NetworkStrategy_DataProcessedEvent(object sender, DataReceivedEventArgs e)
        {
            // Clearing before the refill is needed because Add throws on a key that is already
            // present, so a second event would otherwise fail.
            LastChannelData.Clear();
            UpdateAlarmLimit(e);
            
            OnPropertyChanged("LastDataDisplay"); //force OnPropertyChanged
        }
        /// <summary>
        /// Data for the last channel updated.
        /// </summary>
        public List<ChannelData> LastDataDisplay
        {
            get
            {
                // Builds a new list on each read, in ascending key order.
                return LastChannelData.Values.ToList();
            }
        }
        /// <summary>
        /// Internal method to clear alarm
        /// </summary>
        public void Clear()
        {
            LastChannelData.Clear();
            OnPropertyChanged("LastDataDisplay");
        }
        #region Private Method
        /// <summary>
        /// Update alarm based on the user low limit and high limit for all the channels
        /// </summary>
        /// <param name="data"></param>
        private void UpdateAlarmLimit(DataReceivedEventArgs data)
        {
            try
            {
                foreach (KeyValuePair<int, ChannelData> val in data.GetData)
                {
                    ChannelData channelData = val.Value;
                    channelData.AlarmValue = alarmValidator.GetAlarmLimit(channelData.ChannelID, val.Value.Value);
                    // A repeated key in one event throws here; the catch stops the loop, keeping
                    // only the entries added before it.
                    LastChannelData.Add(val.Key, channelData);
                }
            }
            catch (Exception ex)
            {
                // The count of stored entries is appended straight after the message, with no
                // separator.
                Logging.LogMessages("UpdateAlarmLimit", ex.Message + LastChannelData.Count(), Logging.LogMessageType.Debug);
            }
        }

        #endregion
        #region Data Member
        // For quick retreival for the last data for each channel
        private SortedDictionary<int, ChannelData> LastChannelData;
        private readonly INetworkStrategy networkStrategy;
        private IAlarmValidator alarmValidator = null;
        #endregion

        ~DataStreamViewModel()
        {
            networkStrategy.DataProcessedEvent -= NetworkStrategy_DataProcessedEvent;
        }
    }
}
