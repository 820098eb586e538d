/*
 * Read-only bundle of a grid row, its channel dictionary and its timestamp, set once in the
 * constructor; it has the same shape as GridDataProcessed and no behavior of its own.
 */
using TormeRio.App.Model;
using System;
using System.Collections.Generic;

namespace TormeRio.App.Converter.Events
{
    /// <summary>
    /// Event to send Processed Import Data to the event source
    /// </summary>
    public class ImportDataProcessed
    {
        public ImportDataProcessed(DisplayData gridData, SortedDictionary<int, ChannelData> completeData, DateTime timerDateTime)
        {
            GetData = completeData;
            GetDateTime = timerDateTime;
            GetDisplayData = gridData;
        }
        public SortedDictionary<int, ChannelData> GetData { get; }
        public DateTime GetDateTime { get; }
        public DisplayData GetDisplayData { get; }
    }
}
