/*
 * Asks the FTD2XX driver for each attached FTDI device, opens each one by its location id in turn,
 * and records the COM port name it reports in Ftdi_portlists. ConnectionInit rebuilds that list on
 * each call and uses countDevices to size the device array. The list is cleared before it is
 * filled, so callers read only the ports found by the latest call. Each device is closed again
 * once its port has been read.
 */
using System.Collections.Generic;
using FTD2XX_NET;

namespace TormeRio.App.Network.COMPort
{
    /// <summary>
    /// Finds the COM ports of connected FTDI devices.
    /// </summary>
    public class FTDIComPort
    {
        private FTDI myDevice;
        /// <summary>
        /// Set by countDevices from the driver's device count; countDevices also fills
        /// ftdiDeviceList with that many nodes.
        /// </summary>
        public uint ftdiDeviceCount;
        public FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
        private List<string> ftdi_portlists = new List<string>();
        public List<string> Ftdi_portlists { get => ftdi_portlists; set => ftdi_portlists = value; }
        /// <summary>
        /// Reads the COM ports of the connected FTDI devices.
        /// </summary>
        public void ConnectionInit()
        {
            // The handle is created once and reused; on a repeat call it is closed before the
            // devices are listed again.
            if (myDevice == null)
            {
                myDevice = new FTDI();
            }
            else
            {
                myDevice.Close();
            }
            // countDevices returns 0 when a driver query fails or no device is attached; a
            // zero-length array leaves the loop empty and the list empty.
            FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[countDevices()];
            myDevice.GetDeviceList(ftdiDeviceList);
            ftdi_portlists.Clear();
            foreach (FTDI.FT_DEVICE_INFO_NODE deviceNode in ftdiDeviceList)
            {
                // Devices that fail to open are skipped and add no entry.
                if (myDevice.OpenByLocation(deviceNode.LocId) == FTDI.FT_STATUS.FT_OK)
                {
                    string comport;
                    try
                    {
                        myDevice.GetCOMPort(out comport);
                        if (comport != null && comport.Length > 0)
                        {
                            ftdi_portlists.Add(comport);
                        }
                    }
                    finally
                    {
                        // Closing in finally releases the device even if GetCOMPort throws, so the
                        // next OpenByLocation can reuse the same handle.
                        myDevice.Close();
                    }
                }
            }
            myDevice?.Close();
        }
        /// <summary>
        /// Counts the devices.
        /// </summary>
        /// <returns></returns>
        private int countDevices()
        {
            int deviceCount = 0;
            // A count is returned only when both GetNumberOfDevices and GetDeviceList report
            // FT_OK; for example, 2 devices found but a failed list call gives 0.
            if (myDevice.GetNumberOfDevices(ref ftdiDeviceCount) == FTDI.FT_STATUS.FT_OK)
            {
                if (ftdiDeviceCount > 0)
                {
                    ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];

                    if (myDevice.GetDeviceList(ftdiDeviceList) == FTDI.FT_STATUS.FT_OK)
                    {
                        deviceCount = (int)ftdiDeviceCount;
                        return deviceCount;
                    }
                    return deviceCount;
                }
                return deviceCount;
            }
            return deviceCount;
        }

    }
}
