/*
 * Keeps per-channel data snapshots in a lock-guarded queue keyed and sorted by timestamp,
 * alongside plain data holders. Snapshots go in through Push and come out through TryPop or
 * TryPeek, which always hand back the earliest timestamp whatever the insertion order. Each queue
 * operation except Count takes the same lock object. Failures are logged and reported as a false
 * flag instead of being thrown. ProcessedDisplayData holds the same timestamp-and-dictionary pair
 * that TryPop returns, and Cursor and DataStreaming are property bags with no behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LoggerApp;

namespace TormeRio.App.Model
{
    public class Cursor
    {
        public double Cursora { get; set; }

        public double Cursorb { get; set; }

        public double Avgatob { get; set; }

        public double Minatob { get; set; }

        public double Maxatob { get; set; }

        public double Quantity { get; set; }
    }

    public class DataStreaming
    {
        public int Min { get; set; }

        public int Max { get; set; }

        public int Samplerate { get; set; }

        public int Datano { get; set; }

        public int Avg { get; set; }

        public int Time { get; set; }
    }

    public class ProcessedDataQueue
    {
        /// <summary>
        /// DateTime is for ordered insertion (good for calculation)
        /// Use SortedDictionary instead of ConcurrentDictionary, ConcurrentBag for
        /// predictable iteration (by time) for analysis and calculation
        /// </summary>
        private readonly SortedDictionary<DateTime, SortedDictionary<int, ChannelData>> data;
        /// <summary>
        /// SortedDictionary is not thread-safe, so TryPop, TryPeek, Push and Clear all lock on this
        /// one object to serialize their access to data.
        /// </summary>
        private readonly object m_lockObject = new object();

        public ProcessedDataQueue()
        {
            data = new SortedDictionary<DateTime, SortedDictionary<int, ChannelData>>();
        }

        /// <summary>
        /// Try to get first item in Queue and removed
        /// </summary>
        /// <returns>a Tuple which contain bool, DateTime, SortedDictionary</returns>
        public Tuple<bool, DateTime, SortedDictionary<int, ChannelData>> TryPop()
        {
            Tuple<bool, DateTime, SortedDictionary<int, ChannelData>> fResult;

            try
            {
                lock (m_lockObject)
                {
                    if (data.Count == 0)
                    {
                        // On an empty queue the flag is false and the dictionary is null;
                        // DateTime.Now is only a filler, not a queue key, so callers must check
                        // Item1 first.
                        fResult = new Tuple<bool, DateTime, SortedDictionary<int, ChannelData>>(false, DateTime.Now, null);
                    }
                    else
                    {
                        // SortedDictionary enumerates in ascending key order, so First() is the
                        // oldest timestamp: after pushes at t=2 s and then t=1 s, the pop yields
                        // the t=1 s entry.
                        KeyValuePair<DateTime, SortedDictionary<int, ChannelData>> oldest = data.First();
                        fResult = new Tuple<bool, DateTime, SortedDictionary<int, ChannelData>>
                            (true, oldest.Key, oldest.Value);

                        // Reading and removing under one lock means two concurrent callers can
                        // never pop the same entry.
                        data.Remove(oldest.Key);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                fResult = new Tuple<bool, DateTime, SortedDictionary<int, ChannelData>>(false, DateTime.Now, null);
            }

            return fResult;
        }

        /// <summary>
        /// For peeking data
        /// </summary>
        public Tuple<bool, DateTime, SortedDictionary<int, ChannelData>> TryPeek()
        {
            try
            {
                lock (m_lockObject)
                {
                    if (data.Count == 0)
                    {
                        return new Tuple<bool, DateTime, SortedDictionary<int, ChannelData>>(false, DateTime.Now, null);
                    }

                    // The returned dictionary is the same instance still stored in the queue, so
                    // changing it changes the queued entry.
                    KeyValuePair<DateTime, SortedDictionary<int, ChannelData>> oldest = data.First();
                    return new Tuple<bool, DateTime, SortedDictionary<int, ChannelData>>(true, oldest.Key, oldest.Value);
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                return new Tuple<bool, DateTime, SortedDictionary<int, ChannelData>>(false, DateTime.Now, null);
            }
        }

        /// <summary>
        /// Adding a new item
        /// </summary>
        public bool Push(DateTime key, SortedDictionary<int, ChannelData> value)
        {
            // False covers both a duplicate key and a logged exception.
            bool fResult = false;

            try
            {
                lock (m_lockObject)
                {
                    // On a duplicate timestamp the existing entry is kept and the new value is
                    // dropped; without this check Add would throw ArgumentException.
                    if (!data.ContainsKey(key))
                    {
                        data.Add(key, value);
                        fResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                fResult = false;
            }

            return fResult;
        }

        public int Count => data.Count;

        public void Clear()
        {
            try
            {
                lock (m_lockObject)
                {
                    data.Clear();
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }
    }

    public class ProcessedDisplayData
    {
        /// <summary>
        /// Both arguments are stored as given; the dictionary is not copied and is not checked for
        /// null.
        /// </summary>
        public ProcessedDisplayData(DateTime sampleRateDateTime, SortedDictionary<int, ChannelData> data)
        {
            GetSampleRateDateTime = sampleRateDateTime;
            GetData = data;
        }

        public DateTime GetSampleRateDateTime {get; }

        public SortedDictionary<int, ChannelData> GetData { get; }
    }
}
