/*
 * Event data for a completed channel frame, keyed by channel id in sorted order; ProcessThread
 * passes its own frame dictionary, not a copy, when raising DataProcessedEvent.
 */
#region Namespace

using TormeRio.App.Model;
using System;
using System.Collections.Generic;

#endregion Namespace

namespace TormeRio.App.AppThread.Events
{
    public class DataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="SetOfData">Set of data</param>
        public DataReceivedEventArgs(SortedDictionary<Int32, ChannelData> SetOfData)
        {
            GetData = SetOfData;
        }

        public SortedDictionary<Int32, ChannelData> GetData { get; }
    }
}
