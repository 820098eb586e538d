using LoggerApp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using TormeRio.App.Model;

namespace TormeRio.App.ExportandImportFile
{
    /// <summary>
    /// Saves the grid's rows as comma-separated UTF-8 text: a line of column names, then one line
    /// per row in grid order. Fields holding a comma, a quote or a line break (the "Ch1\nValue"
    /// headers, the alarm list) are quoted, which is how ImportFile reads them back.
    /// </summary>
    public static class ExportFile
    {
        /// <summary>
        /// The columns are every column of any row, in the order first met; a row without one of
        /// them gets a blank cell. A file that cannot be written is logged and left as it was.
        /// </summary>
        public static void WriteCsvFile(ObservableCollection<DisplayData> rows, string fileName)
        {
            try
            {
                DataTable table = new DataTable();
                foreach (DisplayData row in rows)
                {
                    foreach (string column in row.GetDynamicMemberNames().Where(column => !table.Columns.Contains(column)))
                        table.Columns.Add(column);
                }
                foreach (DisplayData row in rows)
                    table.Rows.Add(table.Columns.Cast<DataColumn>().Select(column => (object)Convert.ToString(row[column.ColumnName])).ToArray());

                StringBuilder text = new StringBuilder(ToLine(table.Columns.Cast<DataColumn>().Select(column => column.ColumnName)));
                foreach (DataRow row in table.Rows)
                    text.Append(ToLine(row.ItemArray.Select(Convert.ToString)));
                File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Logging.LogMessages(typeof(ExportFile), ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// One line of fields, quoted where needed, ending with CR LF.
        /// </summary>
        internal static string ToLine(IEnumerable<string> fields)
        {
            return string.Join(",", fields.Select(field => field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0
                ? field
                : "\"" + field.Replace("\"", "\"\"") + "\"")) + "\r\n";
        }
    }
}
