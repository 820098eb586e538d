/*
 * Immutable result of converting one reading: the grid row, the channel dictionary it came from
 * and its timestamp. TimerThread sorts import results by GetDateTime and feeds GetData to the
 * chart and to alarm notifications.
 */
using TormeRio.App.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeRio.App.Converter.Events
{
    /// <summary>
    /// Event to send processed grid data from the event source
    /// </summary>
    public class GridDataProcessed
    {
        public GridDataProcessed(DisplayData data, SortedDictionary<int, ChannelData> completeData, DateTime timerDateTime)
        {
            GetDisplayData = data;
            GetData = completeData;
            GetDateTime = timerDateTime;
        }

        public DisplayData GetDisplayData { get; }
        public SortedDictionary<int, ChannelData> GetData { get; }
        public DateTime GetDateTime { get; }
    }
}
