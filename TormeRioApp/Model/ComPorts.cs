/*
 * Pairs a stored Value string with the DisplayValue text shown for it; each raises PropertyChanged
 * when set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TormeRio.App.Model
{
    public class ComPorts : INotifyPropertyChanged
    {
        private string value;

        public event PropertyChangedEventHandler PropertyChanged;
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
                OnPropertyChanged("Value");
            }
        }

        private string displayvalue;

        public string DisplayValue
        {
            get
            {
                return displayvalue;
            }
            set
            {
                displayvalue = value;
                OnPropertyChanged("DisplayValue");
            }
        }

        /// <summary>
        /// Returns DisplayValue, or an empty string when it is null, because string.Format writes
        /// null arguments as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}", displayvalue);
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the handler to a local keeps it from turning null between the check and the
            // call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
