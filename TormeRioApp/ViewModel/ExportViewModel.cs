using TormeRio.App.ExportandImportFile;
using TormeRio.Common.Common;

namespace TormeRio.App.ViewModel
{
    /// <summary>
    /// Forwards download requests to the IExport it was given. FileViewModel passes DataVM here.
    /// With a null interface, DownloadFile does nothing.
    /// </summary>
    public class ExportViewModel : ViewModelBase
    {
        #region Fields
        // interface through which the data is exported
        private IExport LocalExportInterface;
        
        #endregion Fields
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportViewModel" /> class.
        /// </summary>
        /// <param name="exportInterface">The export interface.</param>
        public ExportViewModel(IExport exportInterface)
        {
            // get the data, through which  where all data comes from.
            LocalExportInterface = exportInterface;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Downloads the file.
        /// </summary>
        public void DownloadFile()
        {
            LocalExportInterface?.Download();
        }
        #endregion Public Methods
    }
}
