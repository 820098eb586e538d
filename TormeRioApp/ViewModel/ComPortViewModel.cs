using TormeRio.App.Model;
using TormeRio.App.Network;
using TormeRio.App.Properties;
using LoggerApp;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TormeRio.App.ViewModel
{
    /// <summary>
    /// Backs the port toolbar: the port list and selection, the connect toggle and the device
    /// commands. Print, import, clear and save are only raised as events for other view models to
    /// handle.
    /// </summary>
    public class ComPortViewModel : Common.Common.ViewModelBase
    {
        #region Constructor
        public ComPortViewModel(INetworkCommunication networkCommunicator, ICOMPort comPortInterface)
        {
            this.networkCommunicatorInterface = networkCommunicator;
            this.comPortInterface = comPortInterface;
            // The port list must be loaded before CheckAndSelectComPort, which scans it to restore
            // the saved port. The button model must exist before anything reads IsConnected or
            // Isstartimage.
            if (this.comPortInterface != null)
                listOfPorts = this.comPortInterface.GetComList();
            enabilitymodel = new ButtonEnabilityModel();
            CheckAndSelectComPort();
        }
        #endregion

        #region public property
        /// <summary>
        /// Wires up the start image, os that the startbutton is not enabled 
        /// until the user presses stop or pause once.
        /// </summary>
        public bool Isstartimage
        {
            get
            {
                // Always true while disconnected or while start is enabled. The stored flag only
                // counts when connected with start disabled.
                return !IsConnected || enabilitymodel.IsStartEnabled || _Isstartimage;
            }
            set
            {
                // Both branches come down to one rule: a write is kept only while start is
                // disabled. While start is enabled, a set is ignored and no change is raised.
                if (IsConnected && !enabilitymodel.IsStartEnabled)
                {
                    _Isstartimage = value;
                    OnPropertyChanged("Isstartimage");
                }
                else if (!IsConnected && !enabilitymodel.IsStartEnabled)
                {
                    _Isstartimage = value;
                    OnPropertyChanged("Isstartimage");
                }
            }
        }
        public ObservableCollection<ComPorts> ListOfComPorts
        {
            get
            {
                return listOfPorts;
            }
            set
            {
                listOfPorts = value;
                OnPropertyChanged("ListOfComPorts");
            }
        }
        public ComPorts ComPortSelected
        {
            get
            {
                return comPortSelected;
            }
            set
            {
                comPortSelected = value;
                OnPropertyChanged("ComPortSelected");
            }
        }

        public int SelectedComPortIndex
        {
            get
            {
                return selectedComportIndex;
            }
            set
            {
                selectedComportIndex = value;
                OnPropertyChanged("SelectedComPortIndex");
            }
        }

        /// <summary>
        /// Enability model to enable/disable command buttons.
        /// </summary>
        public ButtonEnabilityModel Enabilitymodel
        {
            get
            {
                return enabilitymodel;
            }
            set
            {
                enabilitymodel = value;
                OnPropertyChanged("Enabilitymodel");
            }
        }

        /// <summary>
        /// Is COM Port connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return Connected;
            }
            set
            {
                // Assign first, because the Isstartimage getter and setter read IsConnected and
                // must see the new state. The alarm button below follows the same flag.
                Connected = value;

                // Set the start image only if we are not starting...
                if (!enabilitymodel.IsStartEnabled)
                    Isstartimage = Connected;

                // Enable/Disable the alarm setting...
                MainViewModel.Instance.IsAlarmButtonEnabled = Connected;
                OnPropertyChanged("IsConnected");
            }
        }
        #endregion

        #region public commmand
        /// <summary>
        /// Command to handle the COM 'OPEN' button event.
        /// </summary>
        public Common.Common.RelayCommand OpenCommand
        {
            get
            {
                return comPortOpenCommand ?? (comPortOpenCommand = new Common.Common.RelayCommand(param => this.OpenComPort(param)));
            }
        }
        /// <summary>
        /// Command to handle the 'START' button event.
        /// </summary>
        public Common.Common.RelayCommand StartCommand
        {
            get
            {
                return deviceStartCommand ?? (deviceStartCommand = new Common.Common.RelayCommand(param => this.StartCommandMethod(param)));
            }
        }
        /// <summary>
        /// Command to handle the 'STOP' button event.
        /// </summary>
        public Common.Common.RelayCommand StopCommand
        {
            get
            {
                return deviceStopCommand ?? (deviceStopCommand = new Common.Common.RelayCommand(param => this.StopCommandMethod(param)));
            }
        }
        /// <summary>
        ///  Command to handle the 'PAUSE' button event.
        /// </summary>
        public Common.Common.RelayCommand PauseCommand
        {
            get
            {
                return devicePauseCommand ?? (devicePauseCommand = new Common.Common.RelayCommand(param => this.PauseCommandMethod(param)));
            }
        }

        /// <summary>
        /// Command to handle the 'PRINT' button event.
        /// </summary>
        public Common.Common.RelayCommand PrintCommand
        {
            get
            {
                return printCommand ?? (printCommand = new Common.Common.RelayCommand(param => this.PrintCommandMethod(param)));
            }
        }

        /// <summary>
        /// Command to handle the 'IMPORT' button event.
        /// </summary>
        public Common.Common.RelayCommand ImportCommand
        {
            get
            {
                return importCommand ?? (importCommand = new Common.Common.RelayCommand(param => this.ImportCommandMethod(param)));
            }
        }

        /// <summary>
        /// Command to handle the 'REFRESH' button event.
        /// </summary>
        public Common.Common.RelayCommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new Common.Common.RelayCommand(param => this.RefreshCommandMethod(param)));
            }
        }

        /// <summary>
        /// Command to handle the 'SAVE' button event.
        /// </summary>
        public Common.Common.RelayCommand SaveCommand
        {
            get
            {
                return saveCommand ?? (saveCommand = new Common.Common.RelayCommand(param => this.SaveCommandMethod(param)));
            }
        }

        /// <summary>
        /// Command to handle the 'Clear' button event.
        /// </summary>
        public Common.Common.RelayCommand ClearCommand
        {
            get
            {
                return clearCommand ?? (clearCommand = new Common.Common.RelayCommand(param => this.ClearCommandMethod(param)));
            }
        }

        #endregion
        #region private method
        /// <summary>
        /// Open the com port for the selected port in the ComPort drop-down.
        /// It connect/disconnect the com port based on IsConnect flag.
        /// </summary>
        /// <param name="obj"></param>
        private void OpenComPort(object obj)
        {
            // The flag flips before any network call, so the UI state and alarm button change even
            // when no communicator is present. With a communicator, the new value picks connect or
            // disconnect; a connect that fails flips it back.
            IsConnected = !IsConnected;
            if (networkCommunicatorInterface != null)
            {
                if (IsConnected)
                {
                    enabilitymodel.enableCommandControls(DeviceStatus.CONNECTED);
                    MainViewModel.Instance.UpdateStatus(Resources.COMConnecting);
                    // Connects to the Value of the bound ComPortSelected, not to the entry at
                    // SelectedComPortIndex.
                    try
                    {
                        networkCommunicatorInterface.Connect(ComPortSelected.Value);
                    }
                    catch (Exception ex)
                    {
                        IsConnected = false;
                        enabilitymodel.enableCommandControls(DeviceStatus.DISCONNECTED);
                        MainViewModel.Instance.UpdateStatus(ex.Message);
                        return;
                    }
                    MainViewModel.Instance.UpdateStatus(Resources.COMConnect);
                    MainViewModel.Instance.UpdateStatus(Resources.PortActive);
                    // The port is saved only after Connect returns, so a Connect that throws
                    // leaves the stored choice unchanged.
                    App.UserConfigurator.UpdateComPortSelection(ComPortSelected.Value);
                    Isstartimage = true;
                }
                else
                {
                    Isstartimage = true;
                    MainViewModel.Instance.UpdateStatus(Resources.COMDisconnecting);
                    networkCommunicatorInterface.Disconnect();
                    enabilitymodel.enableCommandControls(DeviceStatus.DISCONNECTED);
                    MainViewModel.Instance.UpdateStatus(Resources.COMDisconnect);
                }
            }
        }
        /// <summary>
        /// Sends start command to the device.
        /// </summary>
        /// <param name="obj"></param>
        private void StartCommandMethod(object obj)
        {
            // Does not resend START when the device already reports it, or when there is no
            // communicator. The else branch still clears the start image, so the button looks the
            // same either way.
            if (networkCommunicatorInterface != null && networkCommunicatorInterface.GetDeviceStatus() != DeviceStatus.START)
            {
                networkCommunicatorInterface.Start();
                enabilitymodel.enableCommandControls(DeviceStatus.START);
                MainViewModel.Instance.UpdateStatus(Resources.StartMessage);
                Isstartimage = false;
            }
            else
            {
                Isstartimage = false;
                Logging.LogMessages(this, Resources.StartComPortError1, Logging.LogMessageType.ErrorType);
            }
        }
        /// <summary>
        /// Sends stops command to the device.
        /// </summary>
        /// <param name="obj"></param>
        private void StopCommandMethod(object obj)
        {
            // Mirrors start: STOP is not resent when already stopped, and the start image is
            // restored in both branches.
            if (networkCommunicatorInterface != null && networkCommunicatorInterface.GetDeviceStatus() != DeviceStatus.STOP)
            {
                Isstartimage = true;
                networkCommunicatorInterface.Stop();
                enabilitymodel.enableCommandControls(DeviceStatus.STOP);
                MainViewModel.Instance.UpdateStatus(Resources.StopMessage);
            }
            else
            {
                Isstartimage = true;
                Logging.LogMessages(this, Resources.StopComPortError1, Logging.LogMessageType.ErrorType);
            }
        }
        /// <summary>
        /// Sends pause command to the device.
        /// </summary>
        /// <param name="obj"></param>
        private void PauseCommandMethod(object obj)
        {
            // Same pattern as stop, for PAUSE.
            if (networkCommunicatorInterface != null && networkCommunicatorInterface.GetDeviceStatus() != DeviceStatus.PAUSE)
            {
                Isstartimage = true;
                networkCommunicatorInterface.Pause();
                enabilitymodel.enableCommandControls(DeviceStatus.PAUSE);
                MainViewModel.Instance.UpdateStatus(Resources.PauseMessage);
            }
            else
            {
                Isstartimage = true;
                Logging.LogMessages(this, Resources.PauseComPortError1, Logging.LogMessageType.ErrorType);
            }
        }
        /// <summary>
        /// Command to send print event with offset. Offset is the index of last data already read.
        /// </summary>
        /// <param name="obj"></param>
        private void PrintCommandMethod(object obj)
        {
            try
            {
                // If a Print handler throws, the PRINT button state is not applied and the error
                // is only logged.
                OnPrintData(new EventArgs());
                enabilitymodel.enableCommandControls(DeviceStatus.PRINT);
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }
        /// <summary>
        /// Command to send clear event
        /// </summary>
        /// <param name="obj"></param>
        private void ClearCommandMethod(object obj)
        {
            try
            {
                OnClear(new EventArgs());
                enabilitymodel.enableCommandControls(DeviceStatus.CLEAR);
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }
        /// <summary>
        /// Command to send import event.
        /// </summary>
        /// <param name="obj"></param>
        private void ImportCommandMethod(object obj)
        {
            try
            {
                // Earlier imported data is cleared first, even when the import then fails or
                // returns false.
                OnImportClear(new EventArgs());
                var result = OnImport(new EventArgs());
                // Import gives null when nobody subscribes, and with several subscribers only the
                // last handler's result. Only true moves the buttons to the IMPORT state.
                if (result == true)
                    enabilitymodel.enableCommandControls(DeviceStatus.IMPORT);
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Command to send refresh event.
        /// It scans all the available com ports.
        /// If com port is lost from the selected control, then it will select the first port in the list.
        /// Else it will preserv the current selection.
        /// </summary>
        /// <param name="obj"></param>
        private void RefreshCommandMethod(object obj)
        {
            if (comPortInterface != null)
            {
                // The index is captured before the refresh because the list instance is replaced.
                // It is kept if it is still inside the new list, otherwise reset to 0. For
                // example, index 3 with only 2 ports found gives 0.
                int currentselectedindex = this.selectedComportIndex;
                comPortInterface.RefreshPorts();
                ListOfComPorts = comPortInterface.GetComList();
                if (listOfPorts.Count > currentselectedindex)
                    this.selectedComportIndex = currentselectedindex;
                else
                    this.selectedComportIndex = 0;
                // The field was written directly, so the change is raised here by hand.
                OnPropertyChanged("SelectedComPortIndex");
            }
            else
            {
                Logging.LogMessages(this, Properties.Resources.ComPortInterfaceNotAvaiable, Logging.LogMessageType.ErrorType);
            }
        }
        /// <summary>
        /// Command to save the data into excel sheet.
        /// </summary>
        /// <param name="obj"></param>
        private void SaveCommandMethod(object obj)
        {
            OnSave(new EventArgs());
        }

        /// <summary>
        /// Pop print event to Main/Document viewmodel.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPrintData(EventArgs e)
        {
            Print?.Invoke(this, e);
        }
        /// <summary>
        /// Pop import event to Data view model.
        /// </summary>
        /// <param name="e"></param>
        protected virtual bool? OnImport(EventArgs e)
        {
            return Import?.Invoke(this, e);
        }
        /// <summary>
        /// Pop clear event to Data view model.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnClear(EventArgs e)
        {
            Clear?.Invoke(this, e);
        }
        /// <summary>
        /// Pop clear event to Document view model.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnImportClear(EventArgs e)
        {
            ClearImportData?.Invoke(this, e);
        }
        /// <summary>
        /// Pup save event to Data View model.
        /// </summary>
        protected virtual void OnSave(EventArgs e)
        {
            Save?.Invoke(this, e);
        }
        #endregion

        /// <summary>
        /// Restores the saved port by matching Value, and the first match wins. With no saved port
        /// or no match, index 0 is selected; the same happens on an empty list.
        /// </summary>
        private void CheckAndSelectComPort()
        {
            int dataindex = 0;
            string port = App.UserConfigurator.GetConfiguration().CurrentComPortSelected;
            if (!string.IsNullOrEmpty(port))
            {
                for (int i = 0; i < listOfPorts.Count; ++i)
                {
                    if (listOfPorts[i].Value == port)
                    {
                        dataindex = i;
                        break;
                    }
                }
            }
            SelectedComPortIndex = dataindex;
            // The selected entry follows the index, so both bindings of the port list agree.
            if (dataindex < listOfPorts.Count)
                ComPortSelected = listOfPorts[dataindex];
        }
        // https://learn.microsoft.com/en-us/dotnet/standard/events/how-to-publish-events-that-conform-to-net-framework-guidelines
        public delegate bool? ImportEventHandler(object sender, EventArgs e);
        public event EventHandler Print;
        public event EventHandler Clear;
        public event EventHandler ClearImportData;
        public event EventHandler Save;
        public event ImportEventHandler Import;

        #region Data Member
        private INetworkCommunication networkCommunicatorInterface = null;
        private ICOMPort comPortInterface = null;
        private bool _Isstartimage = false;
        private int selectedComportIndex = 0;
        private bool Connected = false;
        private ComPorts comPortSelected = new ComPorts() { };
        //Commands
        private Common.Common.RelayCommand comPortOpenCommand;
        private Common.Common.RelayCommand deviceStartCommand;
        private Common.Common.RelayCommand deviceStopCommand;
        private Common.Common.RelayCommand devicePauseCommand;
        private Common.Common.RelayCommand printCommand;
        private Common.Common.RelayCommand importCommand;
        private Common.Common.RelayCommand refreshCommand;
        private Common.Common.RelayCommand clearCommand;
        private Common.Common.RelayCommand saveCommand;
        private Common.Common.RelayCommand alarmSettingsCommand;

        private ObservableCollection<ComPorts> listOfPorts = new ObservableCollection<ComPorts>();
        private ButtonEnabilityModel enabilitymodel;
        #endregion
    }
}
