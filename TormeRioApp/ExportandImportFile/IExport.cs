/*
 * Contract for an export component triggered through one Download call.
 */
#region Using namespaces

using LoggerApp;

#endregion Using namespaces

namespace TormeRio.App.ExportandImportFile
{
    public interface IExport
    {
        void Download();
    }
}
