using System.IO.Ports;
using TormeRio.App.Network.Strategy;
using LoggerApp;
using TormeRio.App.Properties;
using System;
using System.IO;

namespace TormeRio.App.Network.RS232
{
    /// <summary>
    /// Serial port settings.
    /// </summary>
    internal class NetworkConstants
    {
        /// <summary>
        /// The databits
        /// </summary>
        public static int Databits = 8;
        /// <summary>
        /// The baud rate
        /// </summary>
        public static int BaudRate  = 9600;
        /// <summary>
        /// The read buffer size
        /// </summary>
        public static int ReadBufferSize = 4096;
        /// <summary>
        /// The write buffer size
        /// </summary>
        public static int WriteBufferSize = 1024;
        /// <summary>
        /// The read timeout
        /// </summary>
        public static int ReadTimeout = 200;
        /// <summary>
        /// The write timeout
        /// </summary>
        public static int WriteTimeout = 50;
    }

    /// <summary>
    /// Used to talk to the device over rs232 networks
    /// </summary>
    /// <seealso cref="TormeRio.App.Network.INetworkCommunication" />
    public class RS232NetworkCommunication : INetworkCommunication
    {
        /// <summary>
        /// The current device status
        /// </summary>
        DeviceStatus currentDeviceStatus;

        /// <summary>
        /// The COM port.
        /// </summary>
        private string com_port;
        /// <summary>
        /// The serial port.
        /// </summary>
        private SerialPort serial_port;
        /// <summary>
        /// The network strategy.
        /// </summary>
        private INetworkStrategy network_strategy;
        /// <summary>
        /// Initializes a new instance of the <see cref="RS232NetworkCommunication"/> class.
        /// </summary>
        /// <param name="comPort">The COM port.</param>
        /// <param name="networkStrategy">The network strategy.</param>
        public RS232NetworkCommunication(string comPort,INetworkStrategy networkStrategy)
        {
            // The port is opened lazily on Start or Connect, not in the constructor.
            this.com_port = comPort;
            this.serial_port = null;
            this.network_strategy = networkStrategy;
            this.currentDeviceStatus = DeviceStatus.NONE;
        }

        /// <summary>
        /// Pauses this instance.
        /// </summary>
        public void Pause()
        {
            // Pause only changes the status and notifies the strategy while the port is open.
            // Incoming data keeps being read and passed on.
            if (this.serial_port != null && this.serial_port.IsOpen)
            {
                currentDeviceStatus = DeviceStatus.PAUSE;
                if (this.network_strategy != null)
                {
                    this.network_strategy.Paused();
                }
            }
        }
        /// <summary>
        /// Replaces the strategy.
        /// </summary>
        /// <param name="networkStrategy">The network strategy.</param>
        public void ReplaceStrategy(INetworkStrategy networkStrategy)
        {
            this.network_strategy = networkStrategy;
        }
        /// <summary>
        /// Connects the device.
        /// </summary>
        private void connectDevice()
        {
            try
            {
                bool proceed = true;
                if (string.IsNullOrEmpty(com_port))
                {
                    proceed = false;
                    Logging.LogMessages(this, Resources.ComPortError, Logging.LogMessageType.WarningType);
                }
                // Spaces are stripped because the listed names carry an inserted space, as in "COM
                // 3". The assignment also strips them from com_port.
                if (proceed && this.serial_port == null)
                {
                    this.serial_port = new SerialPort(com_port = com_port.Replace(" ", string.Empty), NetworkConstants.BaudRate, Parity.None, NetworkConstants.Databits, StopBits.One);
                }
                if (proceed && this.serial_port != null && !serial_port.IsOpen)
                {
                    serial_port.PortName = com_port.Replace(" ", string.Empty);
                    serial_port.Handshake = Handshake.None;
                    serial_port.ReadBufferSize = NetworkConstants.ReadBufferSize;
                    serial_port.WriteBufferSize = NetworkConstants.WriteBufferSize;
                    serial_port.DtrEnable = true;
                    this.serial_port.Open();
                    // Buffers are cleared right after opening, so bytes left over from before the
                    // open are not delivered.
                    serial_port.DiscardOutBuffer();
                    serial_port.DiscardInBuffer();
                }
                // Each successful pass subscribes the handlers again; SubscribeDataEvents removes
                // them first, so each stays attached once.
                if (proceed && this.serial_port.IsOpen)
                {
                    SubscribeDataEvents();
                }
            }
            catch (Exception e)
            {
                Logging.LogMessages(this, e.Message, Logging.LogMessageType.ErrorType);
            }
          }
        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            // When the port could not be opened, the status stays as it was and Started is not
            // raised; connectDevice has logged why.
            connectDevice();
            if (this.serial_port == null || !this.serial_port.IsOpen)
            {
                return;
            }
            currentDeviceStatus = DeviceStatus.START;
            if (this.network_strategy != null)
            {
                this.network_strategy.Started();
            }
        }
        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            // Stop leaves the port open and subscribed, so data still reaches the strategy after
            // Stopped.
            currentDeviceStatus = DeviceStatus.STOP;
            if (this.network_strategy != null)
            {
                this.network_strategy.Stopped();
            }
        }
        /// <summary>
        /// Subscribes this instance.
        /// </summary>
        private void SubscribeDataEvents()
        {
            this.serial_port.DataReceived -= DataReceivedHandler;
            this.serial_port.ErrorReceived -= ErrorReceivedHandler;
            this.serial_port.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
            this.serial_port.ErrorReceived  += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
        }
        /// <summary>
        /// Receives data from the device
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SerialDataReceivedEventArgs"/> instance containing the event data.</param>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort serialPort = (SerialPort)sender;

            if (serialPort.IsOpen)
            {
                string data =  serialPort.ReadExisting();
                // The data is read before the null check so the input buffer is drained even when
                // no strategy is set.
                if (this.network_strategy == null)
                {
                    Logging.LogMessages(this, Resources.StrategyNullMessage, Logging.LogMessageType.WarningType);
                    return;
                }
                this.network_strategy.ReceivedData(data);
            }
        }

        /// <summary>
        /// Errors the received handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SerialErrorReceivedEventArgs"/> instance containing the event data.</param>
        private void ErrorReceivedHandler(object sender, SerialErrorReceivedEventArgs e)
        {
            Logging.LogMessages(this, e.EventType.ToString(), Logging.LogMessageType.WarningType);
        }
        /// <summary>
        /// Connects to the given com port. A port open under another name is closed first.
        /// </summary>
        /// <param name="comPort">The COM port.</param>
        /// <exception cref="IOException">The port could not be opened.</exception>
        public void Connect(string comPort)
        {
            this.com_port = comPort;
            if (this.serial_port != null && this.serial_port.IsOpen && this.serial_port.PortName != comPort?.Replace(" ", string.Empty))
            {
                this.serial_port.Close();
            }
            connectDevice();
            if (this.serial_port == null || !this.serial_port.IsOpen)
            {
                throw new IOException(Resources.ComPortNotOpened);
            }
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        public void Disconnect()
        {
            if (this.serial_port != null && serial_port.IsOpen)
            {
                serial_port.DataReceived -= DataReceivedHandler;
                serial_port.Close();
            }

            // The status becomes DISCONNECTED and Stopped is raised even when no port was open.
            currentDeviceStatus = DeviceStatus.DISCONNECTED;

            this.network_strategy?.Stopped();  
        }
        /// <summary>
        /// Gets the status of the device.
        /// </summary>
        /// <returns>DeviceStatus</returns>
        public DeviceStatus GetDeviceStatus()
        {
            return currentDeviceStatus;
        }
    }
}
