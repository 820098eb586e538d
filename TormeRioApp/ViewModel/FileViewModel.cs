using TormeRio.App.Data_Validation;
using TormeRio.App.ExportandImportFile;
using TormeRio.App.Model;
using TormeRio.App.Network.Alarm;
using TormeRio.App.Network.COMPort;
using TormeRio.App.Network.RS232;
using TormeRio.App.Network.SampleRate;
using TormeRio.App.Print.Chart;
using TormeRio.App.Properties;
using TormeRio.App.Usercontrol;
using TormeRio.Common.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows;

namespace TormeRio.App.ViewModel
{
    /// <summary>
    /// File model which has references to all the major components.
    /// </summary>
    /// <seealso cref="TormeRio.Common.Common.ViewModelBase" />
    public class FileViewModel : ViewModelBase, IAlarmValidator
    {
        #region Fields

        /// <summary>
        /// The import mode
        /// </summary>
        private bool importMode;

        #endregion Fields
               
        #region Properties

        /// <summary>
        /// Gets or sets the combo PortModel view model.
        /// </summary>
        /// <value>
        /// The combo PortModel view model.
        /// </value>
        public ComPortViewModel ComPortVM { get; private set; }

        /// <summary>
        /// Gets or sets the data view model.
        /// </summary>
        /// <value>
        /// The data view model.
        /// </value>
        public DataViewModel DataVM { get; private set; }

        /// <summary>
        /// Gets or sets the combo SampleRate view model.
        /// </summary>
        /// <value>
        /// The combo SampleRate view model.
        /// </value>
        public SampleRateViewModel SampleRateVM { get; private set; }

        /// <summary>
        /// Gets or sets the export file view model.
        /// </summary>
        /// <value>
        /// The export file view model.
        /// </value>
        public ExportViewModel ExportVM { get; private set; }

        /// <summary>
        /// Gets or sets the chart y axis custom view model.
        /// </summary>
        /// <value>
        /// The chart y axis custom view model.
        /// </value>
        public ChartAxisViewModel ChartYAxisVM { get; private set; }

        /// <summary>
        /// Gets or sets the alarm setting VM.
        /// </summary>
        /// <value>
        /// The alarm setting VM.
        /// </value>
        public AlarmSettingsViewModel AlarmSettingVM { get; private set; }

        public DataStreamViewModel DataStreamVM { get; private set; }
        
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FileViewModel" /> class.
        /// </summary>
        public FileViewModel()
        {
            // DataVM is created first and given this object as its alarm validator. The view
            // models below all take DataVM, so it must exist before them.
            DataVM = new DataViewModel(this);
            DataStreamVM = new DataStreamViewModel(DataVM,this);

            ComPortVM = new ComPortViewModel(new RS232NetworkCommunication(string.Empty, DataVM), new COMPort());
            SampleRateVM = new SampleRateViewModel(new SampleRate(), DataVM);
            AlarmSettingVM = new AlarmSettingsViewModel(DataVM);
            ChartYAxisVM = new ChartAxisViewModel(new ChartYAxis());
            ExportVM = new ExportViewModel(DataVM);

            //Set the import mode variable
            importMode = false;
            // Dispose removes these four subscriptions. The AlarmSettingsChangedEvent subscription
            // is removed only in the finalizer.
            ComPortVM.Import += new ComPortViewModel.ImportEventHandler(ImportToUI);
            ComPortVM.Clear += new EventHandler(ClearContent);
            ComPortVM.ClearImportData += new EventHandler(ClearImportContent);
            ComPortVM.Save += new EventHandler(SaveData);
            AlarmSettingVM.AlarmSettingsChangedEvent += AlarmSettingVM_AlarmSettingsChangedEvent;
        }
        #endregion Constructor

        #region Member Methods
        /// <summary>
        /// To open the dialog to read the Annotation Alarm data
        /// </summary>
        /// <param name="obj"></param>
        public void AlarmAnnotationDisplay(object obj)
        {
            AlarmAnnotationsConfiguration alarmSettingsDialog = new AlarmAnnotationsConfiguration();
            // The dialog edits AlarmSettingVM directly, the same settings that GetAlarmLimit and
            // GetHigh/GetLow read.
            alarmSettingsDialog.DataContext = AlarmSettingVM;
            alarmSettingsDialog.ShowDialog();
        }

        /// <summary>
        /// To handle the clear button click event from the device setting control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearContent(object sender, EventArgs e)
        {
            DataVM.clearChannelData();
            DataStreamVM.Clear();
        }
        /// <summary>
        /// Event raised during import data view clear button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearImportContent(object sender, EventArgs e)
        {
            DataVM.clearImportData();
        }
        /// <summary>
        /// To handle the Import button click event from the device setting control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private bool? ImportToUI(object sender, EventArgs e)
        {
            // DataVM.ImportData returns a plain bool, so this is never null. It is false when the
            // dialog is cancelled or the file is invalid.
            return DataVM.ImportData();
        }
        /// <summary>
        /// To handle the save button click event from the device setting control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveData(object sender, EventArgs e)
        {
            DataVM.Download();
        }
        /// <summary>
        /// Gets or sets the import mode.
        /// </summary>
        /// <value>
        /// The import mode.
        /// </value>
        public bool ImportMode
        {
            set
            {
                importMode = value;
                OnPropertyChanged("ImportMode");
            }
            get
            {
                return importMode;
            }
        }
        #endregion Member Methods

        #region Public Interface

        /// <summary>
        /// Method to dispose this class
        /// </summary>
        public void Dispose()
        {
            ComPortVM.Import -= new ComPortViewModel.ImportEventHandler(ImportToUI);
            ComPortVM.Clear -= new EventHandler(ClearContent);
            ComPortVM.ClearImportData -= new EventHandler(ClearImportContent);
            ComPortVM.Save -= new EventHandler(SaveData);
            // After this call, ~FileViewModel does not run for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// To return the alarm settings
        /// </summary>
        /// <param name="channelId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public AlarmLimit GetAlarmLimit(int channelId, string value)
        {
            // Returns Lower below the low limit, Upper above the high limit, and Normal otherwise.
            // The comparisons are strict, so a value equal to a limit is Normal. For example, with
            // low 10 and high 50: 9.5 gives Lower, 50 gives Normal, 50.1 gives Upper.
            AlarmLimit alarmLimit = AlarmLimit.Normal;
            AlarmSettingsModel settingsModel;
            
            //Check for special cases, the blank reading first
            if(string.IsNullOrEmpty(value) || value.Contains("S") || value.Contains("L") || value.Contains("F") || value.Contains("C") || value.Contains("---"))
            {
                alarmLimit = AlarmLimit.Normal;
            }
            else   //Valid data or count
            {
                // A channel with its own entry uses those limits. Every other channel falls back
                // to App.LowAlarm and App.HighAlarm.
                if (AlarmSettingVM.AnnotationAlarm.AlarmSettings.Count > 0 && AlarmSettingVM.AnnotationAlarm.AlarmSettings.TryGetValue(channelId, out settingsModel))
                {
                    double lowLimit = settingsModel.LowAlarm;
                    double highLimit = settingsModel.HighAlarm;
                
                    //Check for lower limit cross over
                    if (Convert.ToDouble(value) < lowLimit)
                    {
                        {
                            alarmLimit = AlarmLimit.Lower;
                        }
                    }
                    //check for upper limit cross over
                    else if ( Convert.ToDouble(value) > highLimit)
                    {
                        {
                            alarmLimit = AlarmLimit.Upper;
                        }
                    }
                }
                else
                {
                    //Check for lower limit cross over
                    if (Convert.ToDouble(value) < (App.LowAlarm))
                    {
                        {
                            alarmLimit = AlarmLimit.Lower;
                        }
                    }
                    //check for upper limit cross over
                    else if (Convert.ToDouble(value) > (App.HighAlarm))
                    {
                        {
                            alarmLimit = AlarmLimit.Upper;
                        }
                    }
                }
            }
            return alarmLimit;
        }
        /// <summary>
        /// To get the alarm high limit
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public double GetHigh(int channelId)
        {
            return AlarmSettingVM.AnnotationAlarm.GetHigh(channelId);
        }
        /// <summary>
        /// To get the alarm low limit
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public double GetLow(int channelId)
        {
            return AlarmSettingVM.AnnotationAlarm.GetLow(channelId);
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// To handle the annotation alarm settings changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlarmSettingVM_AlarmSettingsChangedEvent(object sender, EventArgs e)
        {          
             // Assigning the property to itself runs its setter again for every series, so each
             // series can react to the changed limits.
             foreach (ChartSeriesModel series in DataVM.RealTimeChartData.ChartSeries)
            {
                //Check Series is enabled to show the Alarm
                series.IsHighLowchecked = series.IsHighLowchecked;
            }
           
        }
        #endregion Event Handlers
        #region Destructor
        ~FileViewModel()
        {
            AlarmSettingVM.AlarmSettingsChangedEvent -= AlarmSettingVM_AlarmSettingsChangedEvent;
        }
        #endregion Destructor
    }
}
