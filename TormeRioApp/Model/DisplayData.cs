/*
 * Represents one table row whose columns are named at run time. A dictionary maps column names to
 * values, and both DynamicObject member access and the string indexer read and write that
 * dictionary. Writes through the indexer raise PropertyChanged with the column name, so bound
 * cells refresh. Equals compares rows column by column, with special handling for Date and Time,
 * and ToString lists every column as name:value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.ComponentModel;
using LoggerApp;
using System.Text;
using Telerik.Windows.Data;
using TormeRio.App.Converter;
using System.Globalization;
using TormeRio.App.Properties;

namespace TormeRio.App.Model
{
    public class DisplayData : DynamicObject, INotifyPropertyChanged
    {
        private readonly IDictionary<string, Object> data;
        public DisplayData()
        {

            this.data = new Dictionary<string, object>();
        }

        /// <summary>
        /// Keeps the given dictionary itself, so writes made directly to it raise no change events.
        /// </summary>
        public DisplayData(IDictionary<string, Object> source)
        {
            this.data = source;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return this.data.Keys;
        }

        /// <summary>
        /// Always succeeds, so reading an unknown member through dynamic gives null instead of a
        /// binder error.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = this[binder.Name];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            this[binder.Name] = value;
            return true;
        }

        public object this[string columnName]
        {
            get
            {
                if (data.ContainsKey(columnName))
                    return data[columnName];
                return null;
            }
            set
            {
                // A new column is added and announced. An existing one is replaced and announced
                // only when the new value is a different reference, since != here compares object
                // references, so two separately boxed values of 5 still count as a change.
                if (!data.ContainsKey(columnName))
                {
                    data.Add(columnName, value);
                    OnPropertyChanged(columnName);
                }
                else if (data[columnName] != value)
                {
                    data[columnName] = value;
                    OnPropertyChanged(columnName);
                }
            }
        }

        #region INotifyPropertyChanged Members  

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Rows match when every column of the argument matches. Columns only present in this row
        /// are ignored, and "Line #" is skipped. Date compares as parsed date-time, Time by time of
        /// day, and the rest as exact strings. A column that cannot be compared makes them differ.
        /// </summary>
        public override bool Equals(object secondObject)
        {
            List<bool> boolresults = new List<bool>();
            try
            {
                if (secondObject != null)
                {
                    DisplayData secondData = (DisplayData)secondObject;
                    foreach (var columnname in secondData.GetDynamicMemberNames())
                    {
                        if (columnname == "Date")
                        {
                            // A date that fails to parse leaves DateTime.MinValue, so two
                            // unparseable dates compare as equal; a Date column missing from this
                            // row throws on ToString, and the catch returns false.
                            DateTime.TryParse(this[columnname].ToString(), out DateTime firstdatetime);
                            DateTime.TryParse(secondData[columnname].ToString(), out DateTime seconddatetime);
                            boolresults.Add(firstdatetime.Subtract(seconddatetime).TotalSeconds.Equals(0));
                        }
                        else if (columnname == "Time")
                        {
                            // This row's time text is parsed with the format
                            // ChannelConvertor.DetectTimeFormat returns for it, while the other
                            // row's text must match App.TimeFormat; a parse failure throws, and
                            // the catch returns false. Only the time of day is compared.
                            var firstdatetime = DateTime.ParseExact(Convert.ToString(this[columnname]), ChannelConvertor.DetectTimeFormat(Convert.ToString(this[columnname])), CultureInfo.InvariantCulture);
                            var seconddatetime = DateTime.ParseExact(secondData[columnname].ToString(), App.TimeFormat, CultureInfo.InvariantCulture);
                            boolresults.Add(firstdatetime.TimeOfDay.Subtract(seconddatetime.TimeOfDay).TotalSeconds.Equals(0));
                        }
                        else if (columnname != "Line #")
                        {
                            // Both values are cast to string, so a non-string value throws and the
                            // rows differ; two nulls compare equal.
                            var firstStringvalue = (string)this[columnname];
                            var secondStringvalue = (string)secondData[columnname];
                            boolresults.Add(firstStringvalue == secondStringvalue);
                        }
                    }
                }
                // An argument with no columns produces no results and counts as equal.
                if (boolresults.Exists(a => a == false))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                return false;
            }
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        /// <summary>
        /// Columns A=1 and B=x give "A:1, B:x, ", trailing separator included, in the dictionary's
        /// enumeration order.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new StringBuilder();
            try
            {
                foreach (string item in this.GetDynamicMemberNames())
                {
                    sb.Append(item);
                    sb.Append(":");
                    sb.Append(this[item]);
                    sb.Append(", ");
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
            return sb.ToString();
        }
    }
}
