/*
 * Device and application states; START, STOP and PAUSE are numbered 0 to 2, and later members
 * continue from 3.
 */
namespace TormeRio.App.Network
{
    public enum DeviceStatus
    {
        START = 0,
        STOP = 1,
        PAUSE = 2,
        NONE,
        IMPORT,
        PRINT,
        CLEAR,
        CONNECTED,
        DISCONNECTED
    }
}
