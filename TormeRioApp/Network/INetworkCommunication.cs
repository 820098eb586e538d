/*
 * Contract for controlling device communication: connect to a COM port, start, pause, stop,
 * disconnect, query DeviceStatus, and swap the INetworkStrategy that receives data.
 */
#region Namespace

using TormeRio.App.Network.Strategy;

#endregion Namespace

namespace TormeRio.App.Network
{
    public interface INetworkCommunication
    {
        void Start();

        void Stop();

        void Pause();

        void ReplaceStrategy(INetworkStrategy networkStrategy);

        void Connect(string comPort);

        void Disconnect();

        DeviceStatus GetDeviceStatus();
    }
}
