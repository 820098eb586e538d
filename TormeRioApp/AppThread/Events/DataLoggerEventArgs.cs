/*
 * Event data wrapping one DisplayData object for data logger events, set in the constructor and
 * read through GetData.
 */
#region Namespace

using TormeRio.App.Model;
using System;

#endregion Namespace

namespace TormeRio.App.AppThread.Events
{
    public class DataLoggerEventArgs : EventArgs
    {
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="Data">Data</param>
        public DataLoggerEventArgs(DisplayData Data)
        {
            GetData = Data;
        }

        public DisplayData GetData { get; }
    }
}
