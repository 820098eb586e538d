/*
 * Checks the alarm view models: how the saved and editable limit sets are rebuilt as channel sets
 * arrive, that closing the dialog drops edits, and how a reading is classed against the limits.
 */
using System.Collections.Generic;
using TormeRio.App.AppThread;
using TormeRio.App.AppThread.Events;
using TormeRio.App.Model;
using TormeRio.App.Network.Alarm;
using TormeRio.App.ViewModel;
using Xunit;

namespace TormeRio.Tests
{
    public class AlarmTests
    {
        /// <summary>
        /// Every channel carries the same reading and unit; the dictionary keys are the channel
        /// numbers, kept sorted.
        /// </summary>
        private static DataReceivedEventArgs SetOf(params int[] channels)
        {
            var set = new SortedDictionary<int, ChannelData>();
            foreach (int channel in channels)
                set.Add(channel, new ChannelData { ChannelID = channel, Value = "1.0", Unit = "⁰C" });
            return new DataReceivedEventArgs(set);
        }

        [Fact]
        public void LimitsAreRebuiltWithDefaultsOnlyWhenTheChannelCountChanges()
        {
            var alarmSettings = new AlarmSettingsViewModel(new ProcessThread());
            alarmSettings.NetworkStrategy_DataProcessedEvent(this, SetOf(1, 2));
            alarmSettings.AnnotationAlarmUI.AlarmSettings[1].HighAlarm = 40;

            // The channel count is still two, so the limits are not rebuilt and the edit of 40 on
            // channel 1 survives.
            alarmSettings.NetworkStrategy_DataProcessedEvent(this, SetOf(1, 3));
            Assert.Equal(40, alarmSettings.AnnotationAlarmUI.AlarmSettings[1].HighAlarm);

            // A third channel changes the count, so both sets are rebuilt for keys 1 to 3 with 100
            // high and 0 low, and the edit is lost.
            alarmSettings.NetworkStrategy_DataProcessedEvent(this, SetOf(1, 2, 3));
            foreach (AlarmAnnotationsModel model in new[] { alarmSettings.AnnotationAlarm, alarmSettings.AnnotationAlarmUI })
            {
                Assert.Equal(new[] { 1, 2, 3 }, model.AlarmSettings.Keys);
                Assert.Equal(100, model.GetHigh(1));
                Assert.Equal(0, model.GetLow(3));
            }
            // The two sets hold separate setting objects, so editing the dialog's copy leaves the
            // saved one untouched.
            Assert.NotSame(alarmSettings.AnnotationAlarm.AlarmSettings[1], alarmSettings.AnnotationAlarmUI.AlarmSettings[1]);
        }

        [Fact]
        public void ClosingTheDialogDiscardsEditsAndUnknownChannelsReadZero()
        {
            var alarmSettings = new AlarmSettingsViewModel(new ProcessThread());
            alarmSettings.NetworkStrategy_DataProcessedEvent(this, SetOf(1));
            alarmSettings.AnnotationAlarmUI.AlarmSettings[1].LowAlarm = 20;

            // Closing drops the unsaved low limit of 20; channel 9 was never received, and its
            // limits read 0.
            alarmSettings.AlarmWindowClose(this);

            Assert.Equal(0, alarmSettings.AnnotationAlarmUI.GetLow(1));
            Assert.Equal(0, alarmSettings.AnnotationAlarm.GetHigh(9));
        }

        /// <summary>
        /// With limits of 0 and 100, both bounds count as Normal, and only a reading beyond either
        /// bound is flagged.
        /// </summary>
        [Theory]
        [InlineData(-0.5, AlarmLimit.Lower)]
        [InlineData(0, AlarmLimit.Normal)]
        [InlineData(100, AlarmLimit.Normal)]
        [InlineData(100.5, AlarmLimit.Upper)]
        public void ReadingsAreMarkedAgainstTheSavedLimits(double reading, AlarmLimit expected)
        {
            var alarmViewModel = new AlarmViewModel(new Alarm());

            Assert.Equal(expected, alarmViewModel.GetAlarmLimit(reading));
        }
    }
}
