/*
 * Turns the channel readings gathered by the base ProcessThread into grid rows, chart points, log
 * records and alarm notifications on a fixed sample-rate tick. On each System.Timers.Timer tick
 * OnTimer pops one reading, stamps it with the tick time rounded to seconds and pushes it onto
 * DisplayDataQueue. A background display thread drains that queue with one task per processor
 * core, and each task hands its entry to an asynchronous converter. The converter's callback shows
 * the row at once when live, or buffers import results until ImportCount arrive and replays them
 * in time order. Start, stop and pause events set CurrentStatus and the timer, and later stages
 * read CurrentStatus to choose their path.
 */
using TormeRio.App.AppThread.Events;
using TormeRio.App.Converter;
using TormeRio.App.Converter.Events;
using TormeRio.App.Data;
using TormeRio.App.DataLoggerApp;
using TormeRio.App.EmailNotification;
using TormeRio.App.Interface;
using TormeRio.App.Model;
using TormeRio.App.Network;
using TormeRio.App.Network.Alarm;
using TormeRio.App.Network.SampleRate;
using TormeRio.App.Properties;
using TormeRio.App.ViewModel;
using LoggerApp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Timer = System.Timers.Timer;
using TormeRio.Common.Constants;

namespace TormeRio.App.AppThread
{
    public class TimerThread : ProcessThread, ITimer, IDataLogger
    {
        private const int DelayTimerConstant = 0;
        /// <summary>
        /// Seconds without new data, while status is NONE, before a placeholder row is queued;
        /// taken from Settings.MaxWaitCount, or a default when that setting is 0.
        /// </summary>
        private readonly int maximumWaitTime;
        public delegate void ImportDataDelegate(object sender, ImportProgressEventArgs e);
        public event EventHandler WaitTimeHandler;
        private readonly Timer timer;
        private double sampleRateValue;
        private readonly Thread displayThread;
        private readonly DataLogger objDataLogger;
        /// <summary>
        /// Volatile because the display thread loops on it while the finalizer clears it from
        /// another thread.
        /// </summary>
        private volatile bool canContinue = true;
        /// <summary>
        /// Serializes the import callbacks in UpdateImportData, which complete on separate threads.
        /// </summary>
        private readonly Object clearLock = new Object();
        public event DataLoggerDelegate DataLoggerEvent;
        protected virtual void RaiseWaitEvent(EventArgs e)
        {
            WaitTimeHandler?.Invoke(this, e);
        }
        private IAlarmValidator currentAlarmValidator;
        private readonly AsyncDisplayDataProcessor dataProcessor;
        private AsyncDisplayDataProcessor.GridDataDelegate gridDataDelegate;
        protected DateTime alignmentDate;
        protected DeviceStatus CurrentStatus;
        /// <summary>
        /// Grid rows, newest first, since UpdateLiveData inserts each new row at index 0.
        /// </summary>
        protected ObservableCollection<DisplayData> requiredChannelData;
        protected RealTimeChannelData realTimeChartData;
        protected DataChangeIdentifier ChannelDataChangeIdentifier;
        protected DataIgnoreFinder CurrentDataIgnoreFinder;
        protected ProcessedDataQueue DisplayDataQueue;
        /// <summary>
        /// Number of converted import results UpdateImportData waits for before replaying them;
        /// CurrentImportDataProcessed collects those results until then.
        /// </summary>
        protected int ImportCount;
        protected ConcurrentStack<GridDataProcessed> CurrentImportDataProcessed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="alarmValidator"></param>
        public TimerThread(IAlarmValidator alarmValidator)
        {
            requiredChannelData = new ObservableCollection<DisplayData>();
            realTimeChartData = new RealTimeChannelData();
            alignmentDate = DateTime.Now;
            CurrentStatus = DeviceStatus.NONE;
            ChannelDataChangeIdentifier = new DataChangeIdentifier();
            CurrentDataIgnoreFinder = new DataIgnoreFinder();
            DisplayDataQueue = new ProcessedDataQueue();
            maximumWaitTime = Settings.Default.MaxWaitCount != 0
                ? Settings.Default.MaxWaitCount
                : SampleRateConstants.DefaultMaxWaitTime;
            objDataLogger = new DataLogger(this);
            timer = new Timer();
            // Background thread so it does not keep the process alive on exit; it starts at once
            // and loops in UpdateDisplays until canContinue is false.
            displayThread = new Thread(UpdateDisplays)
            {
                IsBackground = true
            };
            displayThread.Start();
            // The start, stop and pause events drive CurrentStatus and the timer through the
            // handlers below.
            StopsignalReceived += StopSignal;
            StartsignalReceived += StartSignal;
            PausesignalReceived += PauseSignal;
            currentAlarmValidator = alarmValidator;
            dataProcessor = new AsyncDisplayDataProcessor();
            // Kept as a field so DataProcessed can call EndInvoke on the same delegate that
            // BeginInvoke used.
            gridDataDelegate = new AsyncDisplayDataProcessor.GridDataDelegate(dataProcessor.ConvertData);
        }

        /// <summary>
        /// Ends the display loop, detaches the signal handlers and aborts the thread if still
        /// alive; a ThreadStateException from Abort is only logged.
        /// </summary>
        ~TimerThread()
        {
            canContinue = false;
            StopsignalReceived -= StopSignal;
            StartsignalReceived -= StartSignal;
            PausesignalReceived -= PauseSignal;
            if (displayThread.IsAlive)
            {
                try
                {
                    displayThread.Abort();
                }
                catch (ThreadStateException ex)
                {
                    Logging.LogMessages(this, Resources.ThreadAbort + ex.Message, Logging.LogMessageType.ErrorType);
                }
            }
        }

        /// <summary>
        /// Event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimer(object sender, EventArgs e)
        {
            // Elapsed is raised on a thread-pool thread, so this runs off the UI thread; the tick
            // time rounded to whole seconds is the timestamp both the queued reading and the
            // no-data check use.
            DateTime timerDateTime = DateTimeExtension.RoundToSeconds(DateTime.Now);
            alignmentDate = timerDateTime;
            ProcessChannelQueue(timerDateTime);
            // True means a placeholder row was queued, which is logged as information rather than
            // as an error.
            if (IdentifyNoDataAndPromptUser(timerDateTime))
            {
                Logging.LogMessages(this, Resources.WaitTimeErrorMessage, Logging.LogMessageType.InformationType);
            }
        }

        /// <summary>
        /// Stop signal received by the thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopSignal(object sender, EventArgs e)
        {
            // The timer stops before the status changes, so no further tick queues data under
            // STOP; the base export event is raised last.
            StopTimer();
            CurrentStatus = DeviceStatus.STOP;
            base.RaiseExportEvent(new EventArgs());
        }

        /// <summary>
        /// Start signal received by the thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartSignal(object sender, EventArgs e)
        {
            // Resuming from PAUSE keeps writing to the current log file; any other start opens a
            // new one.
            if (CurrentStatus != DeviceStatus.PAUSE)
            {
                objDataLogger.CreateNewFilename();
            }
            base.ClearChannelObjects();
            // Resetting LastDataReceivedTime keeps the no-data check from firing on the first tick
            // after a long idle period.
            LastDataReceivedTime = DateTime.Now;
            // Leaving IMPORT also runs the full override, which clears grid rows, chart and
            // display queue and starts a new log file, so imported rows don't mix with live ones.
            if (CurrentStatus == DeviceStatus.IMPORT)
            {
                ClearChannelObjects();
            }
            CurrentStatus = DeviceStatus.START;
            // StartTimer does nothing while the timer already runs, so a repeated start signal
            // adds no second OnTimer subscription.
            StartTimer();
            FirstDataProcess();
        }

        /// <summary>
        /// Pause signal received by the thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PauseSignal(object sender, EventArgs e)
        {
            // Entries already on DisplayDataQueue are still drained by the display thread after
            // the pause.
            CurrentStatus = DeviceStatus.PAUSE;
            StopTimer();
        }

        /// <summary>
        /// Stops the timer if it is enabled
        /// </summary>
        protected void StopTimer()
        {
            // The Enabled check pairs each subscription made in StartTimer with one removal here;
            // without the removal every restart would add another OnTimer call per tick.
            if (timer.Enabled)
            {
                timer.Elapsed -= OnTimer;
                timer.Stop();
            }
        }

        /// <summary>
        /// Starts the timer if it is not enabled
        /// </summary>
        protected void StartTimer()
        {
            if (timer.Enabled == false)
            {
                alignmentDate = DateTime.Now;
                // Interval is in milliseconds and sampleRateValue in seconds, set by ResetTimer; a
                // 5 s rate gives an Interval of 5000.
                timer.Interval = TimeSpan.FromSeconds(sampleRateValue).TotalMilliseconds;
                timer.Elapsed += OnTimer;
                timer.Start();
            }
        }

        /// <summary>
        /// Resets the timer
        /// </summary>
        /// <param name="currentSampleRate"></param>
        public void ResetTimer(ISampleRateRetriever currentSampleRate)
        {
            // Both the sampler and the timer must exist; otherwise only an error is logged and the
            // old rate stays.
            if (currentSampleRate != null && timer != null)
            {
                // Order is export, stop, apply the new rate to the timer and the chart sampler,
                // then restart; a one-minute rate becomes sampleRateValue 60 and a 60000 ms
                // interval.
                RaiseExportEvent(new EventArgs());
                StopTimer();
                sampleRateValue = currentSampleRate.GetSampleRateTime().TotalSeconds;
                realTimeChartData.ReplaceSampler(currentSampleRate);
                StartTimer();
                FirstDataProcess();
            }
            else
            {
                Logging.LogMessages(this, Resources.TimerError1, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Process the complete data and obtain display data
        /// </summary>
        /// <param name="timerDateTime"></param>
        private void ProcessChannelQueue(DateTime timerDateTime)
        {
            try
            {
                SortedDictionary<int, ChannelData> dictionaryInQueue;
                // IsEmpty is checked before TryPop; when nothing is popped no reading is queued
                // this tick, but CheckForMaxRecords still runs.
                if (!(CompleteChannelData.IsEmpty) && CompleteChannelData.TryPop(out dictionaryInQueue))
                {
                    // The change comparison runs on a pool task so the tick is not held up by it;
                    // it sees the same dictionary that may be queued below.
                    Task.Run(() => { ChannelDataChangeIdentifier.Compare(dictionaryInQueue); });
                    // When the reading can be ignored nothing is queued and CompleteChannelData is
                    // kept; otherwise it is queued with the tick time and the rest of the stack is
                    // cleared, so at most one reading per tick reaches the display.
                    if (!CurrentDataIgnoreFinder.CanBeIgnored(dictionaryInQueue))
                    {
                        DisplayDataQueue.Push(timerDateTime, dictionaryInQueue);
                        CompleteChannelData.Clear();
                    }
                }
                CheckForMaxRecords();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so the handler returns normally.
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Check for maximum records and limit the number of records
        /// </summary>
        private void CheckForMaxRecords()
        {
            // Only live recording is trimmed: PAUSE, STOP and IMPORT keep all rows. With
            // MaxFileRecords 1000, the tick that sees 1000 or more rows clears grid, chart and
            // queue and starts a new log file.
            if (requiredChannelData.Count >= Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileRecords"])
                          && CurrentStatus != DeviceStatus.PAUSE
                          && CurrentStatus != DeviceStatus.STOP
                          && CurrentStatus != DeviceStatus.IMPORT)
            {
                // The clear changes the UI-facing collection, so it is marshalled to the UI thread
                // with Invoke, which blocks this timer thread until it finishes.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ClearChannelObjects();
                }));
                GC.Collect();
            }
        }

        /// <summary>
        /// Get the first ready data if it is available
        /// </summary>
        private void FirstDataProcess()
        {
            // Acts only while status is NONE and pops at most one entry, stamped with the current
            // time instead of a tick time; both branches end the loop after a single pass.
            bool result = true;
            while(result && CurrentStatus == DeviceStatus.NONE)
            {
                if (!CompleteChannelData.IsEmpty)
                {
                    CompleteChannelData.TryPop(out SortedDictionary<int, ChannelData> firstDataInQueue);
                    DisplayDataQueue.Push(DateTime.Now, firstDataInQueue);
                    result = false;
                }
                else
                { result = false; }
            }
        }

        /// <summary>
        /// Generate the display data from complete data
        /// </summary>
        private void UpdateDisplays()
        {
            // Loops while canContinue; each pass with a non-empty queue starts one task per
            // processor core and waits for all of them before the next pass.
            while (canContinue)
            {
                if (!DisplayDataQueue.Count.Equals(0))
                {
                    int coreCount = Environment.ProcessorCount;
                    var processingTasks = new Task[coreCount];
                    var taskFactory = new TaskFactory(TaskCreationOptions.PreferFairness, TaskContinuationOptions.None);
                    try
                    {
                        for (int i = 0; i < coreCount; i++)
                        {
                            // Each slot pops an entry and peeks the next, Item1 being the success
                            // flag. An entry whose Item2 equals the next entry's Item2 gets an
                            // empty task, so of a run with equal Item2 only the last is shown.
                            // With 4 cores and two distinct entries A and B, slots 0 and 1 show A
                            // and B and slots 2 and 3 get empty tasks, so every slot holds a task.
                            var currentEntry = DisplayDataQueue.TryPop();
                            var nextEntry = DisplayDataQueue.TryPeek();
                            if (currentEntry.Item1) {
                                if (nextEntry.Item1)
                                {
                                    if (currentEntry.Item2 != nextEntry.Item2) {
                                        processingTasks[i] = taskFactory.StartNew(() =>
                                        {
                                            // The task only starts the asynchronous conversion, so
                                            // it can finish before the row is built; waiting on it
                                            // does not wait for the display update.
                                            AddDataToApplication(new ProcessedDisplayData(currentEntry.Item2, currentEntry.Item3));
                                        });
                                    }
                                    else {
                                        processingTasks[i] = taskFactory.StartNew(() => { });
                                    }
                                }
                                else
                                {
                                    processingTasks[i] = taskFactory.StartNew(() =>
                                    {
                                        AddDataToApplication(new ProcessedDisplayData(currentEntry.Item2, currentEntry.Item3));
                                    });
                                }
                            }
                            else
                            {
                                processingTasks[i] = taskFactory.StartNew(() => { });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                    }
                    // Waits coreCount times, each time dropping the finished task by reference;
                    // with 4 cores the array shrinks 4, 3, 2, 1, 0. An ArgumentException from
                    // WaitAny is logged and the loop goes on.
                    for (int i = 0; i < coreCount; i++)
                    {
                        try
                        {

                            int tid = Task.WaitAny(processingTasks);
                            processingTasks = processingTasks.Where(t => t != processingTasks[tid]).ToArray();
                        }
                        catch (ArgumentException ex)
                        {
                            Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                        }
                        catch (Exception ex)
                        {
                            Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add Display Data to the application by Running threads with the help of complete channel data.
        /// </summary>
        private void AddDataToApplication(ProcessedDisplayData displayData)
        {
            try
            {
                if (displayData != null)
                {
                    // BeginInvoke runs ConvertData on a pool thread and calls DataProcessed with
                    // the result; the line number passed is Count + 1 at dispatch time, while
                    // UpdateLiveData assigns the final one.
                    gridDataDelegate.BeginInvoke(displayData.GetData,
                        displayData.GetSampleRateDateTime,
                        currentAlarmValidator,
                        requiredChannelData.Count + 1,
                        DataProcessed,
                        "");
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        private void DataProcessed(IAsyncResult async)
        {
            // EndInvoke returns ConvertData's result for this call; the path is chosen by
            // CurrentStatus when the conversion finishes, not when it started.
            var dataProcessed = gridDataDelegate.EndInvoke(async);
            if (DeviceStatus.IMPORT == CurrentStatus)
            {
                UpdateImportData(dataProcessed);
            }
            else
            {
                UpdateLiveData(dataProcessed);
            }
        }

        /// <summary>
        /// Application main display and rendering for live data.
        /// </summary>
        /// <param name="dataProcessed"></param>
        private void UpdateLiveData(GridDataProcessed dataProcessed, int dataCount = 0)
        {
            DisplayData dataGridData = dataProcessed.GetDisplayData;
            try
            {
                if (dataGridData != null && requiredChannelData != null)
                {
                    // Rows are inserted at index 0, so First() is the newest; a result equal to it
                    // is logged and dropped instead of being shown twice.
                    if (requiredChannelData.Count > 0
                        && requiredChannelData.First() != null
                        && requiredChannelData.First().Equals(dataGridData))
                    {
                        Logging.LogMessages(this, Resources.IgnoreData + dataGridData.ToString(), Logging.LogMessageType.ErrorType);
                    }
                    else
                    {
                        // Numbering, insertion and the chart update run together on the UI thread,
                        // so the line number matches the count at insert time: with 5 rows the new
                        // row gets Line # 6, goes to the top, and the chart gets rowCount 6.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            dataGridData["Line #"] = requiredChannelData.Count + 1;
                            requiredChannelData.Insert(0, dataGridData);
                            ConvertToChart(dataProcessed.GetData, dataProcessed.GetDateTime, requiredChannelData.Count);
                        }));
                        // Raised after Invoke returns, so listeners see the row already in the
                        // collection.
                        OnPropertyChanged("RequiredChannelData");
                        OnPropertyChanged("RealTimeChartData");
                        // Live rows go to the data logger and to alarm notifications; imported
                        // rows only report progress, with dataCount as the row's position in the
                        // replay.
                        if (DeviceStatus.IMPORT != CurrentStatus)
                        {
                            RaiseDataLoggerEvent(new Events.DataLoggerEventArgs(dataGridData));
                            // Each reading recorded beyond its limits is handed on as an e-mail alert.
                            foreach (ChannelData channel in dataProcessed.GetData.Values.Where(c => c.AlarmValue != AlarmLimit.Normal))
                            {
                                // AlarmLimit.Upper maps to a high alarm; any other non-Normal
                                // value maps to a low alarm.
                                MainViewModel.Instance.SendNotification(new AlarmNotificationMessage(channel.ChannelID, channel.Value, channel.Unit, dataProcessed.GetDateTime,
                                    channel.AlarmValue == AlarmLimit.Upper ? NotificationType.HighAlarm : NotificationType.LowAlarm));
                            }
                        }
                        else
                        {
                            RaiseProgressEvent(new Events.ImportProgressEventArgs(dataCount));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }


        /// <summary>
        /// Push the import data to Concurrant Stacks
        /// </summary>
        /// <param name="dataProcessed"></param>
        private void UpdateImportData(GridDataProcessed dataProcessed)
        {
            try
            {
                // Callbacks finish concurrently, so the push, the check and the hand-over run under
                // one lock: the rows are added once and no result is cleared unseen.
                lock (clearLock)
                {
                    CurrentImportDataProcessed?.Push(dataProcessed);
                    // Nothing is shown until ImportCount results have arrived; with ImportCount 3
                    // the first two callbacks only push. The third sorts all results by timestamp,
                    // since conversions finish in any order, replays them through UpdateLiveData
                    // with positions 1 to 3 as progress, then empties the stack for the next
                    // import.
                    if (CurrentImportDataProcessed.Count >= ImportCount)
                    {
                        var orderedResults = CurrentImportDataProcessed.OrderBy(a => a.GetDateTime);
                        int currentRowCount = 0;

                        foreach (GridDataProcessed processedData in orderedResults)
                        {
                            currentRowCount += 1;
                            UpdateLiveData(processedData, currentRowCount);
                        }
                        CurrentImportDataProcessed.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Converter from display data to datetime graph data to represent the live feed
        /// </summary>
        /// <param name="dataToConvert"></param>
        /// <param name="alignmentDateCopy"></param>
        /// <param name="rowCount"></param>
        private void ConvertToChart(SortedDictionary<int, ChannelData> dataToConvert, DateTime alignmentDateCopy, int rowCount)
        {
            try
            {
                if (dataToConvert != null)
                {
                    // Formatting with App.TimeFormat and parsing back cuts the timestamp to the
                    // precision that format keeps, so the axis and every channel point share one
                    // value.
                    realTimeChartData.XAxisDateTime = DateTime.Parse(alignmentDateCopy.ToString(App.TimeFormat));
                    foreach (KeyValuePair<int, ChannelData> Channel in dataToConvert)
                    {
                        // Every channel of the row is marked for display and stamped with that
                        // time before it goes to the chart under its dictionary key.
                        Channel.Value.Display = true;
                        Channel.Value.ChannelDateTime = DateTime.Parse(alignmentDateCopy.ToString(App.TimeFormat));
                        realTimeChartData.UpdateChannel(Channel.Value, Channel.Key);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Raise the event for firing deleegate for import data
        /// </summary>
        /// <param name="e"></param>
        public virtual void RaiseProgressEvent(ImportProgressEventArgs e)
        {
            // Fired by UpdateLiveData once per replayed import row.
            GridDataImportChartEvent?.Invoke(this, e);
        }
        public event ImportDataDelegate GridDataImportChartEvent;

        /// <summary>
        /// Identify if the device is not recieving data
        /// </summary>
        /// <param name="alignmentDateCopy"></param>
        /// <returns></returns>
        private bool IdentifyNoDataAndPromptUser(DateTime alignmentDateCopy)
        {
            bool result = false;
            // Seconds between this tick and the last received data. With maximumWaitTime 10, data
            // last at 12:00:00 and a tick at 12:00:10, the gap is 10 and a placeholder is queued,
            // but only while status is NONE.
            double currTotalInterval = (alignmentDateCopy - LastDataReceivedTime).TotalSeconds;
            if (CurrentStatus == DeviceStatus.NONE
                 && currTotalInterval >= maximumWaitTime)
            {
                // Resetting the time makes the next placeholder wait another full period, so one
                // is not queued on every tick.
                LastDataReceivedTime = DateTime.Now;
                // CreateEmptyData is given the newest row, or null when the grid is empty.
                DisplayDataQueue.Push(alignmentDateCopy, dataProcessor.CreateEmptyData(requiredChannelData.FirstOrDefault(), alignmentDateCopy));
                // Each last-known value and unit is overwritten with "---" and each alarm reset to
                // Normal before publishing, so listeners show no stale readings or alarms.
                foreach (KeyValuePair<int, ChannelData> Channel in LastChannelData)
                {
                    Channel.Value.Value = "---";
                    Channel.Value.Unit = "---";
                    Channel.Value.AlarmValue = AlarmLimit.Normal;
                }
                RaiseDataProcessedEvent(new DataReceivedEventArgs(LastChannelData));
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Clear UI Grid and required components
        /// </summary>
        protected override void ClearChannelObjects()
        {
            try
            {
                // The timer stops first so no tick queues data while rows, log file, change and
                // ignore trackers, base state, queue and chart are reset, and it restarts once
                // they are.
                StopTimer();
                requiredChannelData.Clear();
                // Rows after a clear may have other columns, so they go to a new log file with
                // its own header.
                objDataLogger.CreateNewFilename();
                ChannelDataChangeIdentifier.Reinitialize();
                CurrentDataIgnoreFinder.Reinitialize();
                base.ClearChannelObjects();
                ClearQueue();
                clearGraph();
                StartTimer();
                GC.Collect();
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        private void clearGraph()
        {
           realTimeChartData.Clear();
        }

        private void ClearQueue()
        {
            DisplayDataQueue.Clear();
        }

        /// <summary>
        /// Expose Channel Information to the logger
        /// </summary>
        /// <param name="e"></param>
        protected virtual void RaiseDataLoggerEvent(DataLoggerEventArgs e)
        {
            DataLoggerEvent?.Invoke(this, e);
        }
    }
}
