/*
 * Handler signature for data logger events carrying DataLoggerEventArgs.
 */
#region Namespace

using TormeRio.App.AppThread.Events;

#endregion Namespace

namespace TormeRio.App.DataLoggerApp
{
    public delegate void DataLoggerDelegate(object sender, DataLoggerEventArgs e);
}
