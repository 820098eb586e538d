/*
 * Contract for a component that accepts streamed string data.
 */
namespace TormeRio.App.Network.Strategy
{
    public interface INetworkStreaming
    {
        void Stream(string data);
    }
}
