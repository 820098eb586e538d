/*
 * Handler signature for DataProcessedEvent, which carries a completed channel frame.
 */
#region Namespace

using TormeRio.App.AppThread.Events;

#endregion Namespace

namespace TormeRio.App.Network.Strategy
{
    public delegate void DataProcessDelegate(object sender, DataReceivedEventArgs e);
}
