using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using LoggerApp;
using TormeRio.App.Properties;
using TormeRio.App.Model;
using System.Threading;
#pragma warning disable S3267 // Simplify linq expressions
namespace TormeRio.App.Network.COMPort
{
    /// <summary>
    /// Lists the available COM ports.
    /// </summary>
    /// <seealso cref="TormeRio.App.Network.COMPort.ICOMPort" />
    public class COMPort : ICOMPort
    {
        /// <summary>
        /// The list of ports
        /// </summary>
        private ObservableCollection<ComPorts> list_of_ports = new ObservableCollection<ComPorts>();
        /// <summary>
        /// Reads the COM ports of the FTDI devices.
        /// </summary>
        FTDIComPort ftdiComPort = new FTDIComPort();
        /// <summary>
        /// Initializes a new instance of the <see cref="COMPort"/> class.
        /// </summary>
        public COMPort()
        {
            // Loading touches the FTDI driver, so constructing this class can block while devices
            // are listed.
            loadComPorts();
            
        }
        /// <summary>
        /// gets the list of ports.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ComPorts> GetComList()
        {
            return list_of_ports;
        }
        /// <summary>
         /// Loads the COM ports.
         /// </summary>
        private void loadComPorts()
        {
            try
            {
                ftdiComPort.ConnectionInit();
                getComPorts();
                updateFTDIComPort();
            }
            catch (Exception e)
            {
                Logging.LogMessages(this, e.Message, Logging.LogMessageType.ErrorType);
                this.list_of_ports.Clear();
                getComPorts();
            }
        }
        /// <summary>
        /// Gets the COM ports.
        /// </summary>
        private void getComPorts()
        {
            string[] ports = SerialPort.GetPortNames();

            foreach (var port in ports)
            {
                // FTDI ports are skipped here so they appear only once, with their USB label.
                if (!ftdiComPort.Ftdi_portlists.Contains(port))
                {
                    // A space is inserted after the third character, so "COM3" becomes "COM 3".
                    // Names shorter than three characters would throw.
                    updateComPort(port.Insert(3, " "), string.Empty);
                }             
            }
        }
        /// <summary>
        /// Updates the COM port.
        /// </summary>
        /// <param name="comPort">The COM port.</param>
        private void updateComPort(string comPort,string displayPrefix)
        {
            if (!string.IsNullOrEmpty(comPort))
            {
                this.list_of_ports.Add(new ComPorts()
                {
                    Value = comPort,
                    DisplayValue = displayPrefix + comPort

                });
            }

        }
        /// <summary>
        /// Updates the FTDI com port.
        /// </summary>
        private void updateFTDIComPort()
        {
           foreach(var ftdi in ftdiComPort.Ftdi_portlists)
            {
                updateComPort(ftdi.Insert(3, " "), Resources.USB + " ");
            }
            
        }
        /// <summary>
        /// Refreshes the COM ports.
        /// </summary>
        public void RefreshPorts()
        {
            // Blocks the calling thread for 3 seconds before the rescan. On the UI thread this
            // freezes the window.
            Thread.Sleep(3000);
            this.list_of_ports.Clear();
            this.loadComPorts();
        }
    }
}
#pragma warning restore S3267 // Simplify linq expressions
