/*
 * Drives the chart data screen on top of TimerThread. Its base-class fields (requiredChannelData,
 * realTimeChartData, ImportCount, DisplayDataQueue) hold the data it works on. Import reads a CSV
 * into a DataTable, sets ImportCount to its row count and converts each row on a worker thread
 * through ImportChannel.ConvertColumns. ImportDataProcessed queues each converted row or lowers
 * the count, and the import progress handler restores the cursor once processed rows reach that
 * count. New-channel, unit-change, wait-time and exit events show modal prompts on the UI
 * dispatcher. The shared promptMode flag keeps these prompts from stacking, and every export ends
 * in showDialogForExport writing requiredChannelData to the chosen file.
 */
using TormeRio.App.AppThread;
using TormeRio.App.Converter;
using TormeRio.App.ExportandImportFile;
using TormeRio.App.Model;
using TormeRio.App.Network;
using TormeRio.App.Network.Alarm;
using TormeRio.App.Properties;
using LoggerApp;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace TormeRio.App.ViewModel
{
    public class DataViewModel : TimerThread, IExport
    {
        #region Event

        /// <summary>
        /// Built in the constructor over a new Alarm and never replaced, since the setter is
        /// private.
        /// </summary>
        public AlarmViewModel AlarmVM { get; private set; }
        #endregion Event
        #region Private Members

        /// <summary>
        /// True while a prompt or export dialog is open. The channel, unit, wait-time, download and
        /// exit handlers test it and skip their own dialog, so only one prompt is shown at a time.
        /// </summary>
        private bool promptMode;
        private IAlarmValidator alarmValidator;
        private ImportChannel importChannel;
        /// <summary>
        /// Bound to importChannel.ConvertColumns. ImportDataProcessed casts the finished call back
        /// to this type to call EndInvoke.
        /// </summary>
        private ImportChannel.GridImportDataDelegate importDataDelegate;
        #endregion Private Members

        #region Constructor

        public DataViewModel(IAlarmValidator alarmValidator) : base(alarmValidator)
        {
            promptMode = false;
            this.alarmValidator = alarmValidator;
            AlarmVM = new AlarmViewModel(new Network.Alarm.Alarm());
            Export += new EventHandler(ExportToGUI);
            WaitTimeHandler += WaitTimeOver;
            // The chart data checks alarms through the same validator that is passed to the base
            // class.
            realTimeChartData.ReplaceValidator(this.alarmValidator);
            ChannelDataChangeIdentifier.NewChannelIdentifiedEvent += NewChannelAdded;
            ChannelDataChangeIdentifier.UnitChangeIdentifiedEvent += NewUnitIdentified;
            // Application.Current must already exist, so this view model can only be built inside
            // a running WPF application.
            Application.Current.Exit += new ExitEventHandler(Application_Exit);

            importChannel = new ImportChannel();
            importDataDelegate = importChannel.ConvertColumns;
            // The import progress handler, which restores the cursor when all queued rows are
            // processed.
            GridDataImportChartEvent += new ImportDataDelegate(dataProcessor_GridDataImportChartEvent);
        }
        #endregion Constructor

        #region Destructor

        ~DataViewModel()
        {
            // Detaches the export, channel, unit and wait-time handlers attached in the
            // constructor.
            Export -= new EventHandler(ExportToGUI);
            ChannelDataChangeIdentifier.NewChannelIdentifiedEvent -= NewChannelAdded;
            ChannelDataChangeIdentifier.UnitChangeIdentifiedEvent -= NewUnitIdentified;
            WaitTimeHandler -= WaitTimeOver;
        }
        #endregion Destructor

        #region Methods

        private void ExportToGUI(object sender, EventArgs e)
        {
            // Holding promptMode across ExportData makes channel, unit and wait-time events that
            // arrive during the export prompt skip their dialogs.
            promptMode = true;
            ExportData();
            promptMode = false;
        }
        /// <summary>
        /// File import process async completed event
        /// </summary>
        /// <param name="async"></param>
        private void ImportDataProcessed(IAsyncResult async)
        {
            try
            {
                // For a delegate BeginInvoke the IAsyncResult is a remoting AsyncResult, and its
                // AsyncDelegate gives back the delegate. EndInvoke then returns the converted row
                // or rethrows an exception thrown by ConvertColumns.
                var convertColumnsDelegate = ((AsyncResult)async).AsyncDelegate as ImportChannel.GridImportDataDelegate;
                var importedRow = convertColumnsDelegate.EndInvoke(async);
                SortedDictionary<int, ChannelData> channel = importedRow.GetData;
                DateTime channelDateTime = importedRow.GetDateTime;
                //No data to plot then ignore; a row that is not queued is taken off the import count
                if (channel == null || channel.Count == 0 || !DisplayDataQueue.Push(channelDateTime, channel))
                    Interlocked.Decrement(ref ImportCount);
            }
            catch (Exception ex)
            {
                // A failed row also lowers ImportCount, so the count keeps matching the rows that
                // actually reached the queue.
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                Interlocked.Decrement(ref ImportCount);
            }
        }
        /// <summary>
        /// File import completed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataProcessor_GridDataImportChartEvent(object sender, AppThread.Events.ImportProgressEventArgs e)
        {
            //It's time to update UI once the file import completed to plot the chart.
            if (e.ProcessedRowCount >= ImportCount)
            {
                // Reached once the reported processed count catches up with ImportCount. With 100
                // rows of which 3 were empty or failed, ImportCount falls to 97 and this runs when
                // 97 rows are reported processed.
                MainViewModel.Instance.UpdateStatus(string.Format(Properties.Resources.ImportCompleted, ImportCount));
                // The Wait cursor set in ImportData is restored on the UI dispatcher.
                App.Current.Dispatcher.Invoke(delegate
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                });

                // Resetting the count marks the import as finished.
                ImportCount = 0;
            }
        }
        /// <summary>
        /// Event to be raised on Identifying New Channel Number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewChannelAdded(object sender, EventArgs e)
        {
            // Invoke is synchronous, so the thread raising the event waits until the user answers.
            // The prompt appears only if data is shown and no other prompt is open.
            App.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (null != requiredChannelData && requiredChannelData.Count > 0 && !promptMode)
                {
                    promptMode = true;
                    // The timer stays stopped while the dialog is open and is restarted only after
                    // the data is cleared.
                    StopTimer();
                    if (MessageBox.Show(Properties.Resources.NewChannelMsg, Resources.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        showDialogForExport();
                    }
                    // The channel data is cleared whether or not the user chose to export.
                    ClearChannelObjects();
                    StartTimer();
                    promptMode = false;
                }
            }));
        }
        /// <summary>
        /// Event to be raised on Identifying New Unit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewUnitIdentified(object sender, EventArgs e)
        {
            // Same sequence as NewChannelAdded, shown with the unit-change message.
            App.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (null != requiredChannelData && requiredChannelData.Count > 0 && !promptMode)
                {
                    promptMode = true;
                    StopTimer();
                    if (MessageBox.Show(Properties.Resources.UnitChangeNotification, Resources.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        showDialogForExport();
                    }
                    ClearChannelObjects();
                    StartTimer();
                    promptMode = false;
                }
            }));
        }
        /// <summary>
        /// Event to ber raised, when device is not responding.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WaitTimeOver(object sender, EventArgs e)
        {
            // Only informs the user and does not stop the timer. It is dropped if another prompt
            // is already open.
            App.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (!promptMode)
                {
                    promptMode = true;
                    MessageBox.Show(Properties.Resources.WaitTimeErrorMessage, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Warning);
                    promptMode = false;
                }
            }));
        }

        /// <summary>
        /// export button click event
        /// </summary>
        private void ExportData()
        {
            // CurrentDispatcher is the dispatcher of the calling thread. Invoke runs the prompt
            // synchronously, so ExportToGUI clears promptMode only after the dialog closes.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
            {
                if (null != requiredChannelData && requiredChannelData.Count > 0 && MessageBoxResult.Yes == MessageBox.Show(Properties.Resources.ExportMsg, Resources.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                {
                    showDialogForExport();
                }
            }));
        }
        private void showDialogForExport()
        {
            //download the datatable object
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV Comma delimited|*.csv|Plain Text|*.txt";
            //initially display the current timestamp file name
            saveFileDialog.FileName = System.DateTime.Now.ToString("MM-dd-yyyy " + App.TimeFormat);
            // The time format contains colons, which Windows file names cannot hold. A time part
            // of "13:05:09" becomes "13_05_09".
            saveFileDialog.FileName = saveFileDialog.FileName.Replace(":", "_");
            //By default save to documents
            string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Properties.Resources.ApplicationName);
            // The dialog opens in the Documents subfolder named after the application, and that
            // folder is created if it does not exist.
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            saveFileDialog.InitialDirectory = directory;

            // ShowDialog returns a nullable bool, and only an explicit true (Save) writes the
            // file.
            if (saveFileDialog.ShowDialog() == true)
            {
                ExportFile.WriteCsvFile(requiredChannelData, saveFileDialog.FileName);
            }
        }

        #endregion Methods

        #region Properties

        public ObservableCollection<DisplayData> RequiredChannelData
        {
            get
            {
                return requiredChannelData;
            }
            set
            {
                requiredChannelData = value;
                OnPropertyChanged("RequiredChannelData");
            }
        }
        public RealTimeChannelData RealTimeChartData
        {
            get
            {
                return realTimeChartData;
            }
            set
            {
                realTimeChartData = value;
                OnPropertyChanged("RealTimeChartData");
            }
        }
        public DateTime AlignmentDate
        {
            get
            {
                return alignmentDate;
            }
            set
            {
                alignmentDate = value;
                OnPropertyChanged("AlignmentDate");
            }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Returns true as soon as every row has been dispatched, not when the conversion finishes.
        /// Returns false when the dialog is cancelled or ReadCsvFile returns null.
        /// </summary>
        public bool ImportData()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CSV Comma delimited|*.csv|Plain Text|*.txt";
            if (openFileDialog.ShowDialog() == true)
            {
                StopTimer();
                ImportFile importFile = new ImportFile();
                DataTable dt = importFile.ReadCsvFile(openFileDialog.FileName);
                if (dt != null)
                {
                    CurrentStatus = DeviceStatus.IMPORT;
                    // Previous live and chart data is cleared before any imported row can arrive.
                    requiredChannelData.Clear();
                    realTimeChartData.Clear();
                    MainViewModel.Instance.UpdateStatus(Resources.ImportInProgress);
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Set before the first BeginInvoke so every callback decrements from the full
                    // row count.
                    ImportCount = dt.Rows.Count;
                    CurrentImportDataProcessed = new ConcurrentStack<Converter.Events.GridDataProcessed>();
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each row is converted on a thread-pool thread and rows may complete in
                        // any order. Each one is pushed with its own timestamp.
                        importDataDelegate.BeginInvoke(row, dt.Columns, new AsyncCallback(ImportDataProcessed), "");
                    }
                    return true;
                }
                else
                {
                    MessageBox.Show(Resources.ImportErrorFileInvalid, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// clear button click event
        /// </summary>
        public void clearChannelData()
        {
            // Reads RequiredChannelData without a null check. promptMode blocks other prompts
            // while the export question is open, and the data is cleared whatever the answer.
            if (RequiredChannelData.Count > 0)
            {
                promptMode = true;
                if (MessageBox.Show(Properties.Resources.ExportMsg, Resources.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    showDialogForExport();
                }
                ClearChannelObjects();
                promptMode = false;
            }
        }
        /// <summary>
        /// Clear the opened file contents.
        /// </summary>
        public void clearImportData()
        {
            // Clears imported data without offering an export.
            if (RequiredChannelData.Count > 0)
            {
                ClearChannelObjects();
            }
        }
        /// <summary>
        /// Download channel data to file.
        /// </summary>
        public void Download()
        {
            // Opens the save dialog directly with no confirmation. It does nothing when there is
            // no data or another prompt is open.
            App.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (null != requiredChannelData && requiredChannelData.Count > 0 && !promptMode)
                {
                    showDialogForExport();
                }
            }));
        }
        #endregion

        #region View Reference in ViewModel

        /// <summary>
        /// This fuction is to check if user wants to close the application before ending the application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Exit(object sender, EventArgs e)
        {
            // The user configuration is saved before the export prompt, so it is stored even if
            // the export dialog fails.
            App.UserConfigurator?.Save();
            // Invoke blocks until the prompt and any export dialog finish, so Shutdown runs only
            // after the file is written.
            App.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (null != requiredChannelData && requiredChannelData.Count > 0 && !promptMode)
                {
                    if (MessageBox.Show(Properties.Resources.ApplicationClosingMSG, Resources.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        showDialogForExport();
                    }
                }
            }));
            App.Current.Shutdown();
        }

        #endregion View Reference in ViewModel
    }
}
