/*
 * Holds one flag per toolbar action (print, stop, start, pause, import, clear) for buttons to bind
 * their enabled state to, and maps a DeviceStatus onto those flags. The constructor writes the
 * fields directly, so print, import and clear start enabled and the run controls start disabled
 * without raising any change event. enableCommandControls goes through the property setters, so
 * each flag it touches raises PropertyChanged. Flags that a status does not mention keep whatever
 * an earlier status left.
 */
using TormeRio.App.Network;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TormeRio.App.Model
{
    public class ButtonEnabilityModel : INotifyPropertyChanged
    {
        private bool isPrintEnabled;

        public bool IsPrintEnabled
        {
            get { return isPrintEnabled; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged; the
            // other five setters follow the same pattern.
            set
            {
                isPrintEnabled = value;
                OnPropertyChanged("IsPrintEnabled");
            }
        }

        private bool isStopEnabled;

        public bool IsStopEnabled
        {
            get { return isStopEnabled; }
            set
            {
                isStopEnabled = value;
                OnPropertyChanged("IsStopEnabled");
            }
        }

        private bool isStartEnabled;

        public bool IsStartEnabled
        {
            get { return isStartEnabled; }
            set
            {
                isStartEnabled = value;
                OnPropertyChanged("IsStartEnabled");
            }
        }

        private bool isPauseEnabled;

        public bool IsPauseEnabled
        {
            get { return isPauseEnabled; }
            set
            {
                isPauseEnabled = value;
                OnPropertyChanged("IsPauseEnabled");
            }
        }

        private bool isImportEnabled;

        public bool IsImportEnabled
        {
            get { return isImportEnabled; }
            set
            {
                isImportEnabled = value;
                OnPropertyChanged("IsImportEnabled");
            }
        }
        
        private bool isClearEnabled;

        public bool IsClearEnabled
        {
            get { return isClearEnabled; }
            set
            {
                isClearEnabled = value;
                OnPropertyChanged("IsClearEnabled");
            }
        }

        public ButtonEnabilityModel()
        {
            isPrintEnabled = true;
            isStopEnabled = false;
            isStartEnabled = false;
            isPauseEnabled = false;
            isImportEnabled = true;
            isClearEnabled = true;
        }

        /// <summary>
        /// Statuses are applied as deltas, so the result depends on the previous call. For example,
        /// START then PAUSE leaves import disabled, while STOP then PAUSE leaves it enabled,
        /// because PAUSE only sets stop, start and pause.
        /// </summary>
        public void enableCommandControls(DeviceStatus deviceStatus)
        {
            switch(deviceStatus)
            {
                case DeviceStatus.START:
                    IsStopEnabled = true;
                    IsStartEnabled = false;
                    IsPauseEnabled = true;
                    IsImportEnabled = false;
                    break;
                case DeviceStatus.STOP:
                    IsStopEnabled = false;
                    IsStartEnabled = true;
                    IsPauseEnabled = false;
                    IsImportEnabled = true;
                    break;
                case DeviceStatus.PAUSE:
                    IsStopEnabled = true;
                    IsStartEnabled = true;
                    IsPauseEnabled = false;
                    break;
                // Only turns import on; stop, start and pause stay as they were.
                case DeviceStatus.IMPORT:
                    IsImportEnabled = true;
                    break;
                // CONNECTED and DISCONNECTED set all six flags and differ only in start, which is
                // enabled only for CONNECTED.
                case DeviceStatus.CONNECTED:
                    IsPrintEnabled = true;
                    IsStopEnabled = false;
                    IsStartEnabled = true;
                    IsPauseEnabled = false;
                    IsClearEnabled = true;
                    IsImportEnabled = true;
                    break;
                case DeviceStatus.DISCONNECTED:
                    IsPrintEnabled = true;
                    IsStopEnabled = false;
                    IsStartEnabled = false;
                    IsPauseEnabled = false;
                    IsClearEnabled = true;
                    IsImportEnabled = true;
                    break;
                // These statuses, and any value not listed in the switch, leave every flag
                // unchanged.
                case DeviceStatus.NONE:
                case DeviceStatus.PRINT:
                case DeviceStatus.CLEAR:
                    break;
            }
        }

        #region INotifyPropertyChanged Members  

        /// <summary>
        /// Skips the event when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
