using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LoggerApp;
using TormeRio.App.Converter.Events;
using TormeRio.App.Model;
using TormeRio.App.Network.Alarm;
using TormeRio.Common.Constants;

namespace TormeRio.App.Converter
{
    /// <summary>
    /// Turns a timed channel set into a grid row; TimerThread runs it asynchronously through
    /// GridDataDelegate.
    /// </summary>
    public class AsyncDisplayDataProcessor
    {
        public delegate GridDataProcessed GridDataDelegate(SortedDictionary<int, ChannelData> data, DateTime time, IAlarmValidator validator, int rowNumber);

        private readonly RuntimeChannelUpdater channelUpdater = new RuntimeChannelUpdater();

        /// <summary>
        /// Builds the row "Line #", "Date", "Time", then "Ch&lt;n&gt;\nValue" and "Ch&lt;n&gt;\nUnit"
        /// per channel, then "Alarm" listing the channels out of limits (e.g. "Ch2 Upper"). Each
        /// reading's AlarmValue is set from the validator. A set with no channels gives no row.
        /// </summary>
        public GridDataProcessed ConvertData(SortedDictionary<int, ChannelData> data, DateTime time, IAlarmValidator validator, int rowNumber)
        {
            if (data == null || data.Count == 0)
            {
                return new GridDataProcessed(null, data, time);
            }
            var row = new DisplayData();
            row[DisplayConstants.PositionColumnName] = rowNumber;
            row[DisplayConstants.DateColumnName] = time.ToString(DisplayConstants.DateFormat, CultureInfo.InvariantCulture);
            row[DisplayConstants.TimeColumnName] = time.ToString(App.TimeFormat, CultureInfo.InvariantCulture);
            var alarms = new List<string>();
            foreach (KeyValuePair<int, ChannelData> channel in data)
            {
                row[DisplayConstants.ChannelNameStartsWith + channel.Key + DisplayConstants.ChannelValueDisplay] = channel.Value.Value;
                row[DisplayConstants.ChannelNameStartsWith + channel.Key + DisplayConstants.ChannelUnitDisplay] = channel.Value.Unit;
                try
                {
                    channel.Value.AlarmValue = validator.GetAlarmLimit(channel.Key, channel.Value.Value);
                }
                catch (FormatException ex)
                {
                    // A blank reading is no number to check against the limits.
                    Logging.LogMessages(this, ex.Message, Logging.LogMessageType.WarningType);
                    channel.Value.AlarmValue = AlarmLimit.Normal;
                }
                if (channel.Value.AlarmValue != AlarmLimit.Normal)
                {
                    alarms.Add(DisplayConstants.ChannelNameStartsWith + channel.Key + DisplayConstants.spaceChar + channel.Value.AlarmValue);
                }
            }
            row[DisplayConstants.Alarm] = string.Join(", ", alarms);
            return new GridDataProcessed(row, data, time);
        }

        /// <summary>
        /// A "---" reading, unit included, for each channel that the last row has; none when there
        /// is no last row.
        /// </summary>
        public SortedDictionary<int, ChannelData> CreateEmptyData(DisplayData lastRow, DateTime time)
        {
            var emptyData = new SortedDictionary<int, ChannelData>();
            var valueColumns = lastRow?.GetDynamicMemberNames().Where(column => column.StartsWith(DisplayConstants.ChannelNameStartsWith, StringComparison.Ordinal)
                && column.EndsWith(DisplayConstants.ChannelValueDisplay, StringComparison.Ordinal)) ?? Enumerable.Empty<string>();
            foreach (string column in valueColumns)
            {
                if (channelUpdater.IdentifyChannel(column, out int channelId))
                {
                    emptyData[channelId] = new ChannelData
                    {
                        ChannelID = channelId,
                        Value = DisplayConstants.NoDataSymbol,
                        Unit = DisplayConstants.NoDataSymbol,
                        DeviceDateTime = time,
                        AlarmValue = AlarmLimit.Normal
                    };
                }
            }
            return emptyData;
        }
    }
}
