using System;
using System.Collections.Generic;
using TormeRio.App.Model;

namespace TormeRio.App.Data
{
    /// <summary>
    /// Watches the channel sets for a channel that was not there before and for a channel whose
    /// unit changes. The units are kept as text, since a set's readings can later be overwritten
    /// with "---".
    /// </summary>
    public class DataChangeIdentifier
    {
        public event EventHandler NewChannelIdentifiedEvent;

        public event EventHandler UnitChangeIdentifiedEvent;

        private readonly Dictionary<int, string> knownUnits = new Dictionary<int, string>();
        private readonly object knownUnitsLock = new object();

        /// <summary>
        /// Compares the set with the channels and units seen so far, then takes it as the new
        /// reference. The first set after Reinitialize only sets the reference. Each event is raised
        /// at most once per set.
        /// </summary>
        public void Compare(SortedDictionary<int, ChannelData> channelSet)
        {
            bool newChannel = false;
            bool unitChanged = false;
            lock (knownUnitsLock)
            {
                bool firstSet = knownUnits.Count == 0;
                foreach (KeyValuePair<int, ChannelData> channel in channelSet)
                {
                    if (!knownUnits.TryGetValue(channel.Key, out string unit))
                    {
                        newChannel = !firstSet;
                    }
                    else if (unit != channel.Value.Unit)
                    {
                        unitChanged = true;
                    }
                    knownUnits[channel.Key] = channel.Value.Unit;
                }
            }
            if (newChannel)
            {
                NewChannelIdentifiedEvent?.Invoke(this, EventArgs.Empty);
            }
            if (unitChanged)
            {
                UnitChangeIdentifiedEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Forgets every channel and unit seen.
        /// </summary>
        public void Reinitialize()
        {
            lock (knownUnitsLock)
            {
                knownUnits.Clear();
            }
        }
    }
}
