/*
 * Round-trips grid rows through the CSV writer and reader. Rows are keyed the way the grid keys
 * its cells, written by ExportFile, read back by ImportFile and converted row by row with
 * ImportChannel. They are then sorted by time and compared channel by channel. Other tests cover a
 * single combined date-time column and files the reader must refuse by returning null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TormeRio.App.Converter;
using TormeRio.App.Converter.Events;
using TormeRio.App.ExportandImportFile;
using TormeRio.App.Model;
using Xunit;

namespace TormeRio.Tests
{
    /// <summary>
    /// Save (ExportFile) and Import (ImportFile, then ImportChannel per row as DataViewModel runs it).
    /// </summary>
    public class ImportExportTests : IDisposable
    {
        /// <summary>
        /// A unique temp file per test instance; File.Delete in Dispose does nothing if the file
        /// was never written.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "ImportExportTests" + Guid.NewGuid().ToString("N") + ".csv");

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// A grid row as the grid holds it; channels are (id, value, unit).
        /// </summary>
        private static DisplayData Row(int line, DateTime time, string timeFormat, string alarm, params (int id, string value, string unit)[] channels)
        {
            var row = new DisplayData();
            row["Line #"] = line;
            // The date is always month-day-year; the time uses the format under test, e.g.
            // 14:05:09 or 02:05:09 PM.
            row["Date"] = time.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture);
            row["Time"] = time.ToString(timeFormat, CultureInfo.InvariantCulture);
            foreach (var channel in channels)
            {
                // Cell keys put a line break between the channel and the field, e.g. "Ch1\nValue",
                // the same shape as the hand-written headers below.
                row["Ch" + channel.id + "\nValue"] = channel.value;
                row["Ch" + channel.id + "\nUnit"] = channel.unit;
            }
            row["Alarm"] = alarm;
            return row;
        }

        private List<ImportDataProcessed> Import()
        {
            DataTable table = new ImportFile().ReadCsvFile(file);
            Assert.NotNull(table);
            var importChannel = new ImportChannel();
            // Binding to the delegate type makes a change to ConvertColumns' signature break this
            // test when it is compiled.
            ImportChannel.GridImportDataDelegate convert = importChannel.ConvertColumns;
            // Sorted by time because the grid, and so the file, lists the newest row first.
            return table.Rows.Cast<DataRow>().Select(row => convert(row, table.Columns)).OrderBy(row => row.GetDateTime).ToList();
        }

        private static void AssertChannels(ImportDataProcessed row, params (int id, string value, string unit)[] channels)
        {
            // Keys and values are compared in order, so an extra, missing or reordered channel
            // fails.
            Assert.Equal(channels.Select(channel => channel.id), row.GetData.Keys);
            Assert.Equal(channels.Select(channel => (channel.id, channel.value, channel.unit)),
                row.GetData.Values.Select(channel => (channel.ChannelID, channel.Value, channel.Unit)));
        }

        [Theory]
        [InlineData("HH:mm:ss")]
        [InlineData("hh:mm:ss tt")]
        public void SavedGridImportsBackToTheSameReadings(string timeFormat)
        {
            var first = new DateTime(2024, 3, 15, 14, 5, 9);
            var second = first.AddSeconds(30);
            // Newest row first, as the grid holds them; the older row was padded with blank cells
            // for the channel that came later (RuntimeChannelUpdater.AddUpToNewChannel).
            var older = Row(1, first, timeFormat, "", (1, "24.6", "⁰C"), (2, "---", "---"));
            // These empty Ch3 and Ch4 cells produce no channel at all, as the first AssertChannels
            // below shows.
            older["Ch3\nValue"] = "";
            older["Ch3\nUnit"] = "";
            older["Ch4\nValue"] = "";
            older["Ch4\nUnit"] = "";
            // Covers a quoted unit, a negative reading and an empty reading, which the writer must
            // quote or keep blank so that each comes back unchanged.
            var rows = new ObservableCollection<DisplayData>
            {
                Row(2, second, timeFormat, "Ch1 Upper, Ch3 Lower", (1, "105.5", "⁰C"), (2, "1013", "\"hPa\""), (3, "-4.25", "%RH"), (4, "", "Lux")),
                older
            };

            ExportFile.WriteCsvFile(rows, file);
            List<ImportDataProcessed> imported = Import();

            // Both time formats read back to the same two instants.
            Assert.Equal(new[] { first, second }, imported.Select(row => row.GetDateTime));
            AssertChannels(imported[0], (1, "24.6", "⁰C"), (2, "---", "---"));
            // The blank reading (the meter's "????") comes back with its unit and an empty value.
            AssertChannels(imported[1], (1, "105.5", "⁰C"), (2, "1013", "\"hPa\""), (3, "-4.25", "%RH"), (4, "", "Lux"));
        }

        [Fact]
        public void OneDateTimeColumnGivesTheTime()
        {
            // There is no line number and only a combined "Date Time" column; the 12-hour 02:05:09
            // PM must read as 14:05:09.
            File.WriteAllText(file, "\"Date Time\",\"Ch4\nValue\",\"Ch4\nUnit\"\r\n03-15-2024 02:05:09 PM,12.5,Lux\r\n", Encoding.UTF8);

            ImportDataProcessed row = Import().Single();

            Assert.Equal(new DateTime(2024, 3, 15, 14, 5, 9), row.GetDateTime);
            AssertChannels(row, (4, "12.5", "Lux"));
        }

        private const string Header = "Line #,Date,Time,\"Ch1\nValue\",\"Ch1\nUnit\"\r\n";

        /// <summary>
        /// Refused inputs: no file (null writes nothing), an empty file, plain text, a header with
        /// no rows, a row one cell short, an unclosed quote, hour 25, and a row whose reading and
        /// unit are both empty.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("Dear reader, this is a letter.\r\nIt is not data.\r\n")]
        [InlineData(Header)]
        [InlineData(Header + "1,03-15-2024,14:05:09,24.6\r\n")]
        [InlineData(Header + "1,03-15-2024,14:05:09,\"24.6,⁰C\r\n")]
        [InlineData(Header + "1,03-15-2024,25:05:09,24.6,⁰C\r\n")]
        [InlineData(Header + "1,03-15-2024,14:05:09,,\r\n")]
        public void FileThatIsNotTheProgramsIsRefused(string content)
        {
            if (content != null)
            {
                File.WriteAllText(file, content, Encoding.UTF8);
            }

            // A refused file gives a null table, not an exception.
            Assert.Null(new ImportFile().ReadCsvFile(file));
        }
    }
}
