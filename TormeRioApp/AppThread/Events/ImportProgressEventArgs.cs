/*
 * Event data reporting a processed row count for import progress, fixed at construction and read
 * through ProcessedRowCount.
 */
#region Using namespace

using System;

#endregion Using namespace

namespace TormeRio.App.AppThread.Events
{
    public class ImportProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rowProcessedCount">rowProcessedCount</param>
        public ImportProgressEventArgs(int rowProcessedCount)
        {
            this.ProcessedRowCount = rowProcessedCount;
        }

        public Int32 ProcessedRowCount { get; }
    }
}
