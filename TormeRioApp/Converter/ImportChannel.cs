using LoggerApp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using TormeRio.App.Converter.Events;
using TormeRio.App.Model;
using TormeRio.Common.Constants;

namespace TormeRio.App.Converter
{
    /// <summary>
    /// Turns one imported row back into its channel set and time. DataViewModel runs ConvertColumns
    /// on the thread pool through GridImportDataDelegate, one call per row.
    /// </summary>
    public class ImportChannel
    {
        public delegate ImportDataProcessed GridImportDataDelegate(DataRow row, DataColumnCollection columns);

        private readonly RuntimeChannelUpdater channelUpdater = new RuntimeChannelUpdater();

        /// <summary>
        /// "Ch&lt;n&gt;\nValue" and "Ch&lt;n&gt;\nUnit" cells go to channel n; blank cells (the padding of
        /// channels that appeared later) give no reading, but a unit beside an empty value cell gives the
        /// blank reading. The time comes from the "Date" and "Time" columns or from one "Date Time"
        /// column, in the 12- or 24-hour clock. A row whose time cannot be read is logged and gives an
        /// empty channel set.
        /// </summary>
        public ImportDataProcessed ConvertColumns(DataRow row, DataColumnCollection columns)
        {
            SortedDictionary<int, ChannelData> channels = new SortedDictionary<int, ChannelData>();
            DisplayData gridData = new DisplayData();
            string dateText = null;
            string timeText = null;
            try
            {
                foreach (DataColumn column in columns)
                {
                    string name = column.ColumnName;
                    string cell = Convert.ToString(row[column]);
                    gridData[name] = cell;
                    if (channelUpdater.IsDateTimeColumn(name))
                    {
                        int split = cell.IndexOf(' ');
                        dateText = cell.Substring(0, split);
                        timeText = cell.Substring(split + 1);
                    }
                    else if (name == DisplayConstants.DateColumnName)
                        dateText = cell;
                    else if (name == DisplayConstants.TimeColumnName)
                        timeText = cell;
                    else if (name.StartsWith(DisplayConstants.ChannelNameStartsWith, StringComparison.Ordinal) && cell.Length > 0
                        && channelUpdater.IdentifyChannel(name, out int channelId))
                    {
                        if (!channels.TryGetValue(channelId, out ChannelData channel))
                            channels.Add(channelId, channel = new ChannelData { ChannelID = channelId, Value = ParserConstants.BlankValue });
                        if (name.EndsWith(DisplayConstants.ChannelUnitDisplay, StringComparison.Ordinal))
                            channel.Unit = cell;
                        else
                            channel.Value = cell;
                    }
                }
                DateTime dateTime = DateTime.ParseExact(dateText, DisplayConstants.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces)
                    .Add(DateTime.ParseExact(timeText, ChannelConvertor.DetectTimeFormat(timeText), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces).TimeOfDay);
                foreach (ChannelData channel in channels.Values)
                    channel.DeviceDateTime = dateTime;
                return new ImportDataProcessed(gridData, channels, dateTime);
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                return new ImportDataProcessed(gridData, new SortedDictionary<int, ChannelData>(), DateTime.MinValue);
            }
        }
    }
}
