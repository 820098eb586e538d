/*
 * Keeps two per-channel alarm limit sets: a committed set and an editable UI set that the settings
 * window binds to. When the network strategy reports processed data with a different channel
 * count, both sets are rebuilt with the default high and low limits. The save command checks the
 * UI set, copies it into the committed set, raises AlarmSettingsChangedEvent and closes the
 * window. AlarmWindowClose does the reverse and drops unsaved edits. Entries are cloned on each
 * copy so the two sets hold separate limit objects.
 */
using TormeRio.App.AppThread.Events;
using TormeRio.App.Model;
using TormeRio.App.Network.Strategy;
using TormeRio.App.Properties;
using TormeRio.Common.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace TormeRio.App.ViewModel
{
    public class AlarmSettingsViewModel : ViewModelBase
    {
        public event EventHandler AlarmSettingsChangedEvent;
        /// <summary>
        /// Only the count of this snapshot is read, to tell whether the channel set has changed.
        /// </summary>
        private SortedDictionary<int, ChannelData> LastChannelData;
        private AlarmAnnotationsModel AnnotationAlarmModel = new AlarmAnnotationsModel();
        /// <summary>
        /// The user edits this set freely; it reaches AnnotationAlarm only through a successful
        /// save.
        /// </summary>
        private AlarmAnnotationsModel AnnotationAlarmModelUI = new AlarmAnnotationsModel();

        public AlarmAnnotationsModel AnnotationAlarm
        {
            get
            {
                return AnnotationAlarmModel;
            }
            set
            {
                AnnotationAlarmModel = value;
                OnPropertyChanged("AnnotationAlarm");
            }
        }

        public AlarmAnnotationsModel AnnotationAlarmUI
        {
            get
            {
                return AnnotationAlarmModelUI;
            }
            set
            {
                AnnotationAlarmModelUI = value;
                OnPropertyChanged("AnnotationAlarmUI");
            }
        }

        private readonly INetworkStrategy networkStrategy;
        public AlarmSettingsViewModel(INetworkStrategy networkStrategy)
        {
            LastChannelData = new SortedDictionary<int, ChannelData>();
            this.networkStrategy = networkStrategy;
            this.networkStrategy.DataProcessedEvent += new DataProcessDelegate(NetworkStrategy_DataProcessedEvent);
        }

        public void NetworkStrategy_DataProcessedEvent(object sender, DataReceivedEventArgs e)
        {
            // Only counts are compared. Going from 4 channels to 5 rebuilds both sets and resets
            // every limit to its default, which discards saved values. A change to different keys
            // with the same count of 4 leaves the sets untouched.
            if (e.GetData.Count != LastChannelData?.Count)
            {
                LastChannelData = new SortedDictionary<int, ChannelData>(e.GetData);
                AnnotationAlarmModelUI.AlarmSettings = new Dictionary<int, AlarmSettingsModel>();
                AnnotationAlarmModel.AlarmSettings = new Dictionary<int, AlarmSettingsModel>();
                foreach (var item in LastChannelData)
                {
                    AnnotationAlarmModelUI.AlarmSettings.Add(item.Key, new AlarmSettingsModel() { HighAlarm = Settings.Default.DefaultHighAlarm, LowAlarm = Settings.Default.DefaultLowAlarm });
                    AnnotationAlarmModel.AlarmSettings.Add(item.Key, new AlarmSettingsModel() { HighAlarm = Settings.Default.DefaultHighAlarm, LowAlarm = Settings.Default.DefaultLowAlarm });
                }
            }
        }
        private ICommand saveAlarmAnnotationsCommand;
        public ICommand SaveAlarmAnnotations
        {
            get
            {
                // Created on first access so bindings get the same command instance every time.
                if (saveAlarmAnnotationsCommand == null)
                {
                    saveAlarmAnnotationsCommand = new RelayCommand(param => this.SaveAlarmAnnotation(param));
                }
                return saveAlarmAnnotationsCommand;
            }
        }




        private void SaveAlarmAnnotation(object CommandParameters)
        {
            bool allLimitsValid = true;
            // Stops at the first channel whose high limit is below its low limit; equal limits
            // pass. For example, high 10 and low 20 on channel 3 shows a warning naming 3, saves
            // nothing and leaves the window open.
            foreach (var v in AnnotationAlarmModelUI.AlarmSettings)
            {
                if (v.Value.HighAlarm < v.Value.LowAlarm)
                {
                    MessageBox.Show(Resources.AlarmValidationMessage + v.Key, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Warning);
                    allLimitsValid = false;
                    break;
                }
            }
            if (allLimitsValid)
            {
                // A fresh dictionary replaces the old one, so channels missing from the UI set do
                // not linger in the committed set.
                AnnotationAlarmModel.AlarmSettings = new Dictionary<int, AlarmSettingsModel>();
                foreach (var v in AnnotationAlarmModelUI.AlarmSettings)
                {
                    AnnotationAlarmModel.AlarmSettings.Add(v.Key, (AlarmSettingsModel)v.Value.Clone());
                }
                MessageBox.Show(Resources.AnnotationSaveMessage, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                // MessageBox.Show blocks, so listeners are notified only after the user dismisses
                // the confirmation.
                RaiseAlarmSettingsChangedEvent(new EventArgs());
                // A non-null parameter is cast to Window; any other type makes the cast throw
                // after the save has already happened.
                if (CommandParameters != null)
                {
                    ((Window)CommandParameters).Close();
                }
            }

        }

        /// <summary>
        /// The sender is not used. This restores the UI set from the committed values so that
        /// unsaved edits are lost when the window closes.
        /// </summary>
        public void AlarmWindowClose(object sender)
        {
            AnnotationAlarmModelUI.AlarmSettings = new Dictionary<int, AlarmSettingsModel>();
            foreach (var v in AnnotationAlarmModel.AlarmSettings)
            {
                AnnotationAlarmModelUI.AlarmSettings.Add(v.Key, (AlarmSettingsModel)v.Value.Clone());
            }
        }
        private void RaiseAlarmSettingsChangedEvent(EventArgs e)
        {
            AlarmSettingsChangedEvent?.Invoke(this, e);
        }
    }
}
