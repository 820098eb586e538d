/*
 * Contract for types that raise DataLoggerEvent with logged display data.
 */
#region Namespace

using LoggerApp;

#endregion Namespace

namespace TormeRio.App.DataLoggerApp
{
    public interface IDataLogger
    {
        event DataLoggerDelegate DataLoggerEvent;
    }
}
