/*
 * Callback contract the communication layer drives: raw data chunks, start, stop and pause
 * notifications, plus the event announcing processed frames.
 */
#region NameSpace

using System;

#endregion NameSpace

namespace TormeRio.App.Network.Strategy
{
    public interface INetworkStrategy
    {
        void ReceivedData(String data);

        void Stopped();

        void Started();

        void Paused();

        event DataProcessDelegate DataProcessedEvent;
    }
}
