#region Namespace

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using LoggerApp;
using TormeRio.App.AppThread.Events;
using TormeRio.App.ExportandImportFile;
using TormeRio.Common.Constants;
using TormeRio.Common.LoggingConstants;

#endregion Namespace

namespace TormeRio.App.DataLoggerApp
{
    /// <summary>
    /// Writes every grid row that the data logger event carries to the current data log file, a
    /// CSV file in the program's folder under the user's documents. The header is written when the
    /// file is made.
    /// </summary>
    public class DataLogger
    {
        private readonly object fileLock = new object();
        private string currentFileName;

        /// <summary>
        /// Subscribes to the rows and names the first file.
        /// </summary>
        public DataLogger(IDataLogger dataLogger)
        {
            dataLogger.DataLoggerEvent += WriteRow;
            CreateNewFilename();
        }

        /// <summary>
        /// Starts a new file, named by the current time; it is made when its first row comes.
        /// </summary>
        public void CreateNewFilename()
        {
            string folder = Path.Combine(LoggingConstants.UserApplicationPath, LoggingConstants.AppDataFolderName);
            lock (fileLock)
            {
                currentFileName = Path.Combine(folder, "DataLog " + DateTime.Now.ToString(DisplayConstants.DateFormat + " HH-mm-ss", CultureInfo.InvariantCulture) + ".csv");
            }
        }

        /// <summary>
        /// Appends the row's cells in the format that Save writes and Import reads; the header
        /// holds the column names.
        /// </summary>
        private void WriteRow(object sender, DataLoggerEventArgs e)
        {
            try
            {
                var columns = e.GetData.GetDynamicMemberNames().ToList();
                lock (fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(currentFileName));
                    if (!File.Exists(currentFileName))
                    {
                        File.AppendAllText(currentFileName, ExportFile.ToLine(columns), Encoding.UTF8);
                    }
                    File.AppendAllText(currentFileName, ExportFile.ToLine(columns.Select(column => Convert.ToString(e.GetData[column], CultureInfo.InvariantCulture))), Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }
    }
}
