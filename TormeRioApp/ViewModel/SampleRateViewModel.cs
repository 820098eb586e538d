using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TormeRio.App.Interface;
using TormeRio.App.Model;
using TormeRio.App.Network.SampleRate;
using TormeRio.Common.Common;
using TormeRio.Common.Constants;

namespace TormeRio.App.ViewModel
{
    /// <summary>
    /// Backs the main window's two sample-rate lists: the types (hours, minutes, seconds) and the
    /// values of the selected type. The choice starts from the user configuration, is kept there
    /// on every change, and the timer is reset to it at start and on every change.
    /// </summary>
    public class SampleRateViewModel : ViewModelBase, ISampleRateRetriever
    {
        #region Fields

        private readonly ITimer timer;
        private readonly Dictionary<string, ObservableCollection<int>> sampleRateValues;
        private ObservableCollection<int> sampleRates;
        private int selectedSampleRateTypeIndex;
        private int selectedSampleRateIndex;
        private bool replacingSampleRates;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// A saved index outside its list falls back to SampleRateConstants' default index.
        /// </summary>
        public SampleRateViewModel(ISampleRate sampleRate, ITimer timer)
        {
            this.timer = timer;
            SampleRateTypes = sampleRate.LoadSampleRateType();
            sampleRateValues = sampleRate.LoadSampleRates();
            UserConfiguration configuration = App.UserConfigurator.GetConfiguration();
            selectedSampleRateTypeIndex = configuration.LastIndexSRType >= 0 && configuration.LastIndexSRType < SampleRateTypes.Count
                ? configuration.LastIndexSRType
                : SampleRateConstants.selectedIndexSRType;
            sampleRates = ValuesOfSelectedType();
            selectedSampleRateIndex = configuration.LastIndexedSR >= 0 && configuration.LastIndexedSR < sampleRates.Count
                ? configuration.LastIndexedSR
                : SampleRateConstants.selectedIndexSR;
            timer.ResetTimer(this);
        }

        #endregion Constructor

        #region Properties

        public ObservableCollection<string> SampleRateTypes { get; }

        /// <summary>
        /// Choosing another type shows its values and keeps the selected value's index when the
        /// new list has it, else the default index. What the value list writes back while its
        /// items are replaced is ignored; the index is then sent to it again.
        /// </summary>
        public int SelectedSampleRateTypeIndex
        {
            get
            {
                return selectedSampleRateTypeIndex;
            }
            set
            {
                if (value < 0 || value >= SampleRateTypes.Count || value == selectedSampleRateTypeIndex)
                    return;
                selectedSampleRateTypeIndex = value;
                App.UserConfigurator.UpdateSelectedIndexSRType(value);
                OnPropertyChanged("SelectedSampleRateTypeIndex");
                replacingSampleRates = true;
                SampleRates = ValuesOfSelectedType();
                replacingSampleRates = false;
                if (selectedSampleRateIndex >= sampleRates.Count)
                {
                    selectedSampleRateIndex = SampleRateConstants.selectedIndexSR;
                    App.UserConfigurator.UpdateSelectedIndexSR(selectedSampleRateIndex);
                }
                OnPropertyChanged("SelectedSampleRateIndex");
                timer.ResetTimer(this);
            }
        }

        public ObservableCollection<int> SampleRates
        {
            get
            {
                return sampleRates;
            }
            private set
            {
                sampleRates = value;
                OnPropertyChanged("SampleRates");
            }
        }

        public int SelectedSampleRateIndex
        {
            get
            {
                return selectedSampleRateIndex;
            }
            set
            {
                if (replacingSampleRates || value < 0 || value >= sampleRates.Count || value == selectedSampleRateIndex)
                    return;
                selectedSampleRateIndex = value;
                App.UserConfigurator.UpdateSelectedIndexSR(value);
                OnPropertyChanged("SelectedSampleRateIndex");
                timer.ResetTimer(this);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The selected value in the selected type's unit; seconds for a type that is neither
        /// hours nor minutes. With no value to select (a malformed list in App.config) the
        /// default sample rate is used.
        /// </summary>
        public TimeSpan GetSampleRateTime()
        {
            int value = selectedSampleRateIndex < sampleRates.Count ? sampleRates[selectedSampleRateIndex] : SampleRateConstants.defaultSampleRate;
            switch (SampleRateTypes[selectedSampleRateTypeIndex])
            {
                case SampleRateConstants.Hour:
                    return TimeSpan.FromHours(value);
                case SampleRateConstants.Mins:
                    return TimeSpan.FromMinutes(value);
                default:
                    return TimeSpan.FromSeconds(value);
            }
        }

        /// <summary>
        /// An empty list when App.config gave no values for the type.
        /// </summary>
        private ObservableCollection<int> ValuesOfSelectedType()
        {
            return sampleRateValues.TryGetValue(SampleRateTypes[selectedSampleRateTypeIndex], out ObservableCollection<int> values)
                ? values
                : new ObservableCollection<int>();
        }

        #endregion Methods
    }
}
