/*
 * These tests follow serial readings from raw text to channel sets, and then check the rules that
 * decide what becomes a row. ProcessThread raises DataProcessedEvent with each set built from
 * simulator output. DataFormatter cuts raw text into frames, and a parser from Parserfactory turns
 * each frame into ChannelData. DataChangeIdentifier and DataIgnoreFinder judge each set against
 * the ones seen before it. AsyncDisplayDataProcessor builds placeholder sets from the last row.
 * The Set helper builds the inputs that the identifier and ignore-finder tests share.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TormeRio.App.AppThread;
using TormeRio.App.Converter;
using TormeRio.App.Data;
using TormeRio.App.Model;
using TormeRio.App.Network;
using TormeRio.App.Network.RS232;
using TormeRio.App.Parser;
using TormeRio.App.Parser.Formatter;
using Xunit;

namespace TormeRio.Tests
{
    /// <summary>
    /// Recording: serial text -> frames -> channel sets, and the rules that decide which sets
    /// become rows.
    /// </summary>
    public class RecordingTests
    {
        [Fact]
        public void SimulatorTextBecomesTheTwelveChannelSet()
        {
            var process = new ProcessThread();
            var simulator = new Rs232Simulator(TimeSpan.FromMilliseconds(50), process);
            var sets = new BlockingCollection<SortedDictionary<int, ChannelData>>();
            // The handler is attached before Start so that the first set raised on the simulator's
            // side cannot be missed. The BlockingCollection hands that set over to the test
            // thread.
            process.DataProcessedEvent += (sender, e) => sets.Add(e.GetData);
            simulator.Start();
            try
            {
                // TryTake waits at most ten seconds, so a silent simulator fails the test instead
                // of hanging it.
                Assert.True(sets.TryTake(out var set, TimeSpan.FromSeconds(10)));
                // SortedDictionary keys come out in ascending order, so this checks both that
                // channels 1 to 12 are present and their order.
                Assert.Equal(Enumerable.Range(1, 12), set.Keys);
                Assert.All(set, channel =>
                {
                    Assert.Equal(channel.Key, channel.Value.ChannelID);
                    Assert.Equal("24.6", channel.Value.Value);
                    Assert.Equal("⁰C", channel.Value.Unit);
                });
            }
            finally
            {
                // The simulator is stopped even when an assertion fails, so it stops feeding sets
                // to the process thread.
                simulator.Stop();
            }
        }

        [Fact]
        public void MissingPortIsNeitherConnectedNorStarted()
        {
            var process = new ProcessThread();
            bool started = false;
            process.StartsignalReceived += (sender, e) => started = true;
            var port = new RS232NetworkCommunication(string.Empty, process);

            // Connect throws for a port that cannot be opened. Start is still called afterwards,
            // and it must neither change the status from NONE nor raise StartsignalReceived.
            Assert.Throws<IOException>(() => port.Connect("COM 99"));
            port.Start();

            Assert.Equal(DeviceStatus.NONE, port.GetDeviceStatus());
            Assert.False(started);
        }

        [Fact]
        public void NewLineColorIsAnnouncedUnderItsPropertyName()
        {
            var series = new ChartSeriesModel("1", new ChannelData(), null, null, null);
            var changed = new List<string>();
            series.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Even a null colour must raise exactly one notification, under the property's own
            // name; comparing the whole list also rules out any extra names.
            series.ChartLineColor = null;

            Assert.Equal(new[] { "ChartLineColor" }, changed);
        }

        [Theory]
        // A frame split across chunks waits in the remainder; the rest completes it.
        [InlineData("\u000242010100000246\r\u000246010", "42010100000246", "\u000246010")]
        [InlineData("\u000246010" + "100000246\r", "46010100000246", "")]
        // Text before STX, and a frame cut short by the next STX, are dropped.
        [InlineData("xx\u00024201\u000241010100000246\r", "41010100000246", "")]
        // Rejects: other kind, channel 0 and D, polarity 2, a letter in the reading, too short, too long.
        [InlineData("\u000252010100000246\r\u000240010100000246\r\u00024D010100000246\r", "", "")]
        [InlineData("\u000242012100000246\r\u00024201010000X246\r\u0002420101000246\r", "", "")]
        [InlineData("\u0002420101000002460\r\u0002420101000002460", "", "")]
        public void FormatterKeepsValidFramesAndTheUnfinishedTail(string text, string frames, string remainder)
        {
            List<string> found = new DataFormatter().ValidateAndFormat(ref text);

            Assert.Equal(frames, string.Join("|", found));
            Assert.Equal(remainder, text);
        }

        [Theory]
        [InlineData("42010100000246", 2, "24.6", "⁰C")]
        [InlineData("4B031200012345", 11, "-123.45", "%")]
        [InlineData("4C150700000012", 12, "120", "LUX")]
        public void ParserScalesSignsAndNamesTheUnit(string frame, int channel, string value, string unit)
        {
            // Single fails unless the chosen parser turns one frame into exactly one channel pair.
            var pair = Parserfactory.getParser(frame).processData(frame).Single();

            Assert.Equal(channel, pair.Key);
            Assert.Equal(channel, pair.Value.ChannelID);
            Assert.Equal(value, pair.Value.Value);
            Assert.Equal(unit, pair.Value.Unit);
        }

        [Theory]
        [InlineData("00008???", "L")]
        [InlineData("00001???", "S")]
        [InlineData("00009???", "F")]
        [InlineData("00004???", "C")]
        [InlineData("0000????", "")]
        [InlineData("0000↑↑↑↑", "0.00")]
        [InlineData("0000↓↓↓↓", "0.00")]
        public void SpecialReadingsPassTheFormatterAndBecomeTheirTexts(string reading, string value)
        {
            // The reading is wrapped as a full frame, so it must first be accepted by the
            // formatter. Single fails if the formatter drops it.
            string text = "\u0002411601" + reading + "\r";
            string frame = new DataFormatter().ValidateAndFormat(ref text).Single();

            Assert.Equal(value, Parserfactory.getParser(frame).processData(frame).Single().Value.Value);
        }

        [Theory]
        [InlineData("1C 2C", "1C 2C 3C", false, true, false)]
        [InlineData("1C 2C", "1F 2C", false, false, true)]
        [InlineData("1C 2C", "1C", false, false, false)]
        [InlineData("1C 2C", "3F", true, false, false)]
        public void ChangeIdentifierRaisesOnNewChannelAndUnitChange(string first, string second, bool reinitialize, bool newChannel, bool unitChange)
        {
            var identifier = new DataChangeIdentifier();
            // The baseline set is compared before any handler is attached, so only events from the
            // second Compare are counted.
            identifier.Compare(Set(first));
            if (reinitialize)
            {
                // After Reinitialize, "3F" raises neither event, so the next Compare acts as a
                // fresh baseline.
                identifier.Reinitialize();
            }
            int newChannels = 0, unitChanges = 0;
            identifier.NewChannelIdentifiedEvent += (sender, e) => newChannels++;
            identifier.UnitChangeIdentifiedEvent += (sender, e) => unitChanges++;

            identifier.Compare(Set(second));

            Assert.Equal(newChannel ? 1 : 0, newChannels);
            Assert.Equal(unitChange ? 1 : 0, unitChanges);
        }

        [Theory]
        [InlineData(new[] { 12, 11 }, false, true)]
        [InlineData(new[] { 12, 12 }, false, false)]
        [InlineData(new[] { 12, 11, 11 }, false, false)]
        [InlineData(new[] { 12, 3 }, true, false)]
        public void IgnoreFinderSkipsPartialSets(int[] channelCounts, bool reinitializeBeforeLast, bool lastIgnored)
        {
            var finder = new DataIgnoreFinder();
            // Every count except the last is fed only to build up history, and their answers are
            // not checked. By the rows, 11 channels after 12 is ignored, but a second 11 in a row
            // is kept, and after Reinitialize even 3 channels are kept.
            foreach (int count in channelCounts.Take(channelCounts.Length - 1))
            {
                finder.CanBeIgnored(Set(string.Join(" ", Enumerable.Range(1, count).Select(id => id + "C"))));
            }
            if (reinitializeBeforeLast)
            {
                finder.Reinitialize();
            }

            Assert.Equal(lastIgnored, finder.CanBeIgnored(Set(string.Join(" ", Enumerable.Range(1, channelCounts.Last()).Select(id => id + "C")))));
        }

        [Fact]
        public void QuietInstrumentGivesNoDataForTheLastRowsChannels()
        {
            var lastRow = new DisplayData();
            lastRow["Line #"] = 4;
            lastRow["Ch1\nValue"] = "24.6";
            lastRow["Ch1\nUnit"] = "⁰C";
            lastRow["Ch3\nValue"] = "-1.5";
            lastRow["Ch3\nUnit"] = "%";
            lastRow["Alarm"] = "";

            // Channel numbers come from the "ChN\nValue" and "ChN\nUnit" keys, so channels 1 and 3
            // appear once each. "Line #" and "Alarm" add no entry.
            var empty = new AsyncDisplayDataProcessor().CreateEmptyData(lastRow, DateTime.Now);

            Assert.Equal(new[] { 1, 3 }, empty.Keys);
            Assert.All(empty.Values, reading =>
            {
                Assert.Equal("---", reading.Value);
                Assert.Equal("---", reading.Unit);
            });
            // With no last row there are no channels to fill, so the result is empty.
            Assert.Empty(new AsyncDisplayDataProcessor().CreateEmptyData(null, DateTime.Now));
        }

        /// <summary>
        /// "1C 2F" is channel 1 in C and channel 2 in F.
        /// </summary>
        private static SortedDictionary<int, ChannelData> Set(string channels)
        {
            // The last character of each token is the unit and the rest is the channel number.
            // ToDictionary throws if a channel is repeated.
            return new SortedDictionary<int, ChannelData>(channels.Split(' ').ToDictionary(
                channel => int.Parse(channel.Substring(0, channel.Length - 1)),
                channel => new ChannelData { ChannelID = int.Parse(channel.Substring(0, channel.Length - 1)), Unit = channel.Substring(channel.Length - 1) }));
        }
    }
}
