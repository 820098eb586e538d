using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TormeRio.App.Model;
using TormeRio.App.Properties;

namespace TormeRio.App.Converter
{
    /// <summary>
    /// Pads existing grid rows so every row carries Value and Unit members for each channel up to a
    /// given number, and maps grid column names back to channel numbers.
    /// </summary>
    public class RuntimeChannelUpdater 
    {

        /// <summary>
        /// Add channels that has been added to currently available channels
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="newChannelValue"></param>
        public void AddUpToNewChannel(ref ObservableCollection<DisplayData> Data, int newChannelValue)
        {
            //1: Enumeratre to all records
            foreach(DisplayData row in Data)
            {
                List<string> columnNames = row.GetDynamicMemberNames().ToList();
                //2: Populate channels up to the new channel value
                for (int channelCount = 1; channelCount <= newChannelValue; channelCount++)
                {
                    // Both lookups search for the Value column, so a channel counts as present
                    // when its Value column exists; its Unit column is not checked.
                    string availableChannelValues = columnNames.Find(column => column.Equals("Ch" + channelCount + "\nValue"));
                    string availableChannelUnits = columnNames.Find(column => column.Equals("Ch" + channelCount + "\nValue"));
                    //3: Populate new collection row if channel is not available.
                    if (String.IsNullOrEmpty(availableChannelValues) && String.IsNullOrEmpty(availableChannelUnits))
                    {
                        // Empty strings, not null, so the grid shows blank cells for channels that
                        // had no data when the row was made.
                        row["Ch" + channelCount + "\nValue"] = "";
                        row["Ch" + channelCount + "\nUnit"] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Check if data has DateTimeColumn
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public bool IsDateTimeColumn(string ColumnName) => ColumnName.Equals("Date Time");

        /// <summary>
        /// Identify string and convert it into Channel ID
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <param name="ChannelId"></param>
        /// <returns></returns>
        public bool IdentifyChannel(string ColumnName, out int ChannelId) 
        {
            bool result = false;
            ChannelId = 0;
            // Strips the "Ch" prefix and the "\nValue" or "\nUnit" suffix, e.g. "Ch12\nUnit"
            // becomes "12" and gives ChannelId 12.
            ColumnName = ColumnName.Replace("Ch", string.Empty);
            ColumnName = ColumnName.Replace("\nValue", string.Empty);
            ColumnName = ColumnName.Replace("\nUnit", string.Empty);
            try
            {
                // Any leftover text such as "Date Time" fails to convert; the error is logged and
                // false is returned with ChannelId left at 0.
                ChannelId = Convert.ToInt32(ColumnName);
                result = true;
            }
            catch (Exception)
            {
                LoggerApp.Logging.LogMessages(this, Resources.RunTimeChannelIdentifierError1, LoggerApp.Logging.LogMessageType.ErrorType);
            }
            return result;
        }
    }
}
