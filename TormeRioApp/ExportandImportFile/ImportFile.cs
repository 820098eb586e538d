using LoggerApp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using TormeRio.App.Converter;

namespace TormeRio.App.ExportandImportFile
{
    /// <summary>
    /// Reads a file as ExportFile writes it into a DataTable: a text column for each header field
    /// and a row for each line. Quoted fields may hold commas, doubled quotes and line breaks.
    /// </summary>
    public class ImportFile
    {
        /// <summary>
        /// Null when the file cannot be read, has no data line, has a line with another number of
        /// fields than the header, or has a row that ImportChannel cannot turn into a timed channel
        /// set. Blank lines are skipped.
        /// </summary>
        public DataTable ReadCsvFile(string path)
        {
            try
            {
                List<List<string>> records = ReadRecords(File.ReadAllText(path, Encoding.UTF8));
                records.RemoveAll(record => record.Count == 1 && record[0].Length == 0);
                if (records.Count < 2)
                    return null;
                DataTable table = new DataTable();
                foreach (string columnName in records[0])
                    table.Columns.Add(columnName);
                ImportChannel importChannel = new ImportChannel();
                foreach (List<string> record in records.Skip(1))
                {
                    if (record.Count != table.Columns.Count)
                        return null;
                    DataRow row = table.Rows.Add(record.Cast<object>().ToArray());
                    if (importChannel.ConvertColumns(row, table.Columns).GetData.Count == 0)
                        return null;
                }
                return table;
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                return null;
            }
        }

        /// <summary>
        /// Splits the text into lines of fields. A line ends with CR, LF or CR LF outside quotes.
        /// </summary>
        private static List<List<string>> ReadRecords(string text)
        {
            List<List<string>> records = new List<List<string>>();
            List<string> record = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',' || c == '\r' || c == '\n')
                {
                    record.Add(field.ToString());
                    field.Clear();
                    if (c == ',')
                        continue;
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    records.Add(record);
                    record = new List<string>();
                }
                else
                    field.Append(c);
            }
            if (field.Length > 0 || record.Count > 0)
            {
                record.Add(field.ToString());
                records.Add(record);
            }
            return records;
        }
    }
}
