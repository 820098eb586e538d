// Stand-in for FTDI's FTD2XX_NET driver wrapper, as a driver with no device attached: it counts
// and lists no devices, and no device can be opened.
namespace FTD2XX_NET
{
    /// <summary>
    /// The FTDI driver with no device attached.
    /// </summary>
    public class FTDI
    {
        /// <summary>Driver call results (values as in the driver).</summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE = 1,
            FT_DEVICE_NOT_FOUND = 2,
            FT_DEVICE_NOT_OPENED = 3
        }

        /// <summary>One entry of the device list.</summary>
        public class FT_DEVICE_INFO_NODE
        {
            public uint LocId;
        }

        /// <summary>No device is attached: answers FT_OK and 0.</summary>
        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = 0;
            return FT_STATUS.FT_OK;
        }

        /// <summary>No device is attached, so there is no entry to fill.</summary>
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            return FT_STATUS.FT_OK;
        }

        /// <summary>No device is at any location.</summary>
        public FT_STATUS OpenByLocation(uint location)
        {
            return FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        /// <summary>No device is open, so there is no COM port.</summary>
        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = string.Empty;
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        /// <summary>No device is open, so there is nothing to close.</summary>
        public FT_STATUS Close()
        {
            return FT_STATUS.FT_OK;
        }
    }
}
