/*
 * Turns raw text chunks from the network side into complete channel frames on a dedicated
 * background thread. ReceivedData, from the INetworkStrategy contract, only enqueues; the worker
 * started by the constructor dequeues, joins each chunk with leftover text, splits the result into
 * records via DataFormatter, and parses each record into channel values. Values accumulate in
 * CurrentChannelData until a frame is judged complete. The frame is then copied to
 * LastChannelData, pushed to CompleteChannelData while the device state is START, and announced
 * through DataProcessedEvent. Started, Stopped and Paused set that state and raise the matching
 * signal events.
 */
#region Namespace

using TormeRio.App.AppThread.Events;
using TormeRio.App.Network;
using TormeRio.App.Network.Strategy;
using TormeRio.App.Parser.Formatter;
using LoggerApp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;

using TormeRio.App.Model;
using TormeRio.App.Parser;

using TormeRio.Common.Common;
using TormeRio.App.Properties;

#endregion Namespace

namespace TormeRio.App.AppThread
{
    public class ProcessThread : TormeRio.Common.Common.ViewModelBase, INetworkStrategy
    {
        #region Events

        public event EventHandler Export;

        public event EventHandler StopsignalReceived;

        public event EventHandler StartsignalReceived;

        public event EventHandler PausesignalReceived;

        public event DataProcessDelegate DataProcessedEvent;

        #endregion Events

        #region Data member

        /// <summary>
        /// Hand-off between the caller of ReceivedData and the worker thread; the concurrent queue
        /// lets both sides use it without locks.
        /// </summary>
        private ConcurrentQueue<string> receivedRawData;

        /// <summary>
        /// Loop flag for the worker; only the finalizer sets it to false.
        /// </summary>
        private bool canContinue = true;

        private Thread processingThread;

        private DataFormatter currentDataFormatter = new DataFormatter();

        /// <summary>
        /// Holds text left over after formatting, so a record split across two received chunks can
        /// be completed by the next chunk; only the worker thread uses it.
        /// </summary>
        private StringBuilder concatenatedQueueString = new StringBuilder();

        /// <summary>
        /// Copy of the most recently completed frame; its key set defines which channel ids make up
        /// a full frame.
        /// </summary>
        protected SortedDictionary<int, ChannelData> LastChannelData;

        protected SortedDictionary<int, ChannelData> CurrentChannelData;

        /// <summary>
        /// Completed frames recorded while the state is START, newest on top.
        /// </summary>
        protected ConcurrentStack<SortedDictionary<int, ChannelData>> CompleteChannelData;

        protected DeviceStatus CurrentDeviceState = DeviceStatus.NONE;

        protected DateTime LastDataReceivedTime;

        protected Int32 CurrentNumberOfChannels;

        #endregion Data member

        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessThread()
        {
            receivedRawData = new ConcurrentQueue<String>();
            CompleteChannelData = new ConcurrentStack<SortedDictionary<int, ChannelData>>();
            CurrentChannelData = new SortedDictionary<int, ChannelData>();
            LastChannelData = new SortedDictionary<int, ChannelData>();
            // The worker starts immediately, so data enqueued right after construction is
            // processed; as a background thread it does not keep the process alive.
            processingThread = new Thread(ProcessQueue);
            processingThread.IsBackground = true;
            processingThread.Start();
        }

        /// <summary>
        /// Process the raw data from the receiveddata queue.
        /// </summary>
        private void ProcessQueue()
        {
            // Loops continuously, including when the queue is empty; each exception is logged and
            // the loop goes on, so one bad record does not stop processing.
            while (canContinue)
            {
                try
                {
                    if (receivedRawData == null)
                    {
                        Logging.LogMessages(this, TormeRio.App.Properties.Resources.InitializeQueue, Logging.LogMessageType.ErrorType);
                        receivedRawData = new ConcurrentQueue<string>();
                    }
                    else
                    {
                        string dataFromQueue;
                        if (receivedRawData.TryDequeue(out dataFromQueue))
                        {
                            // Leftover text goes first, so leftover "AB" plus a new chunk "CD" is
                            // formatted as "ABCD".
                            concatenatedQueueString.Append(dataFromQueue);
                            string dataFromDataFormatter = concatenatedQueueString.ToString();
                            concatenatedQueueString.Clear();
                            // The formatter receives the combined text by reference and returns
                            // the valid records; whatever string it leaves in
                            // dataFromDataFormatter is kept below as the new leftover.
                            List<string> ListOfValidDataReceived = currentDataFormatter.ValidateAndFormat(ref dataFromDataFormatter);
                            if (ListOfValidDataReceived != null && ListOfValidDataReceived.Count > 0)
                            {
                                foreach (var Data in ListOfValidDataReceived)
                                {
                                    UpdateQueue(Data);
                                }
                            }

                            if (!string.IsNullOrEmpty(dataFromDataFormatter))
                            {
                                concatenatedQueueString.Append(dataFromDataFormatter);
                            }
                            // Once the leftover reaches 4000 characters it is dropped, so text
                            // that never forms a valid record cannot grow without bound.
                            if (concatenatedQueueString.Length >= 4000)
                            {
                                concatenatedQueueString.Clear();
                            }
                        }
                    }
                }
                catch (ArgumentNullException argumentNull)
                {
                    Logging.LogMessages(this, argumentNull.Message, Logging.LogMessageType.ErrorType);
                }

                catch (Exception exception)
                {
                    Logging.LogMessages(this, exception.Message, Logging.LogMessageType.ErrorType);
                }
            }
        }

        /// <summary>
        /// Updates the stack with the parsed Channel Data
        /// </summary>
        /// <param name="data">Data to be parsed</param>
        private void UpdateQueue(string data)
        {
            // Each parsed pair is added to the frame being built. A frame closes when a channel id
            // repeats or when every id of the previous frame is present. Example: ids 1,2,3 then 1
            // again closes {1,2,3} on the second 1, which then starts the next frame. From then on
            // the frame closes as soon as 3 arrives, because LastChannelData holds {1,2,3}.
            Logging.LogMessages(this, data, Logging.LogMessageType.InformationType);
            foreach (KeyValuePair<int, ChannelData> kvp in Parserfactory.getParser(data).processData(data))
            {
                bool IsReRotateChannel = false;

                if (!CurrentChannelData.ContainsKey(kvp.Key))
                    CurrentChannelData.Add(kvp.Key, kvp.Value);
                else
                    IsReRotateChannel = true;

                if (IsReRotateChannel || this.IsAllChannelsReceived())
                {
                    // The copy keeps LastChannelData independent of the dictionary handed out
                    // below.
                    LastChannelData = new SortedDictionary<int, ChannelData>(CurrentChannelData);
                    if (CurrentDeviceState == DeviceStatus.START)
                    {
                        // Only START records history; in STOP, PAUSE or any other state frames are
                        // still announced but not stored.
                        CompleteChannelData.Push(CurrentChannelData);
                    }
                    // Handlers run on the worker thread.
                    RaiseDataProcessedEvent(new DataReceivedEventArgs(CurrentChannelData));
                    Logging.LogMessages(this, "Data Processed", Logging.LogMessageType.InformationType);
                    // A fresh dictionary is created rather than cleared, because the previous
                    // instance now lives in CompleteChannelData and in the event args.
                    CurrentChannelData = new SortedDictionary<int, ChannelData>();
                }

                // The repeated id was not added before closing the frame, so it opens the new one.
                if (IsReRotateChannel)
                    CurrentChannelData.Add(kvp.Key, kvp.Value);
            }
        }

        #region Events Raising Methods

        protected virtual void RaiseExportEvent(EventArgs e)
        {
            Export?.Invoke(this, e);
        }

        protected virtual void RaiseStopsignal(EventArgs e)
        {
            StopsignalReceived?.Invoke(this, e);
        }

        protected virtual void RaiseStartsignal(EventArgs e)
        {
            StartsignalReceived?.Invoke(this, e);
        }

        protected virtual void RaisePausesignal(EventArgs e)
        {
            PausesignalReceived?.Invoke(this, e);
        }

        protected virtual void RaiseDataProcessedEvent(DataReceivedEventArgs e)
        {
            DataProcessedEvent?.Invoke(this, e);
        }

        #endregion Events Raising Methods

        #region Helper Methods

        /// <summary>
        /// Empties the frame history, drops both the partial and the last frame, and restarts the
        /// receive timestamp. Since LastChannelData is then empty, the next frame can close only on
        /// a repeated id.
        /// </summary>
        protected virtual void ClearChannelObjects()
        {
            // Pops until empty.
            while (!CompleteChannelData.IsEmpty)
            {
                CompleteChannelData.TryPop(out _);
            }
            CurrentChannelData.Clear();
            LastChannelData.Clear();
            LastDataReceivedTime = DateTime.Now;
        }

        private bool IsAllChannelsReceived()
        {
            // True only when a previous frame exists and the current frame contains every one of
            // its ids; extra ids do not count, so previous {1,2} and current {1,2,5} gives true.
            return ((LastChannelData.Keys.Count != 0) && ((CurrentChannelData.Keys.Intersect(LastChannelData.Keys)).Count() == LastChannelData.Keys.Count));
        }

        #endregion Helper Methods

        #region INetworkStrategy Members

        /// <summary>
        /// When Data have been recieved, Updates the recevied data queue
        /// </summary>
        /// <param name="data">data</param>
        public void ReceivedData(String data)
        {
            // Stamped on every call, even for empty data, which is not queued.
            LastDataReceivedTime = DateTime.Now;
            if (!string.IsNullOrEmpty(data))
            {
                receivedRawData.Enqueue(data);
            }
        }

        /// <summary>
        /// Start event is raised through this method
        /// </summary>
        public void Started()
        {
            // Set before raising the event so handlers already see the new state.
            CurrentDeviceState = DeviceStatus.START;
            RaiseStartsignal(new EventArgs());
        }

        /// <summary>
        /// Stop event is raised through this method
        /// </summary>
        public void Stopped()
        {
            CurrentDeviceState = DeviceStatus.STOP;
            RaiseStopsignal(new EventArgs());
        }

        /// <summary>
        /// Pause event is raised through this method
        /// </summary>
        public void Paused()
        {
            CurrentDeviceState = DeviceStatus.PAUSE;
            RaisePausesignal(new EventArgs());
        }

        #endregion INetworkStrategy Members

        /// <summary>
        ///  Destructor
        /// </summary>
        ~ProcessThread()
        {
            // Stops the loop and aborts the worker if it is still running; a ThreadStateException
            // from Abort is logged.
            canContinue = false;
            if (processingThread.IsAlive)
            {
                try
                {
                    processingThread.Abort();
                }
                catch (ThreadStateException exception)
                {
                    Logging.LogMessages(this, Resources.ThreadAbort + exception.Message, Logging.LogMessageType.ErrorType);
                }
            }
        }
    }
}
