using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre
{
    /// <summary>
    ///     Imports files from the download tool or a folder: find, choose legal/all, select, delete after import or not, upload, failures.
    /// </summary>
    public interface IImportData : IDetectDrive, IRequiresFolderPath, ISimpleOptions, ISelectableFilterableDataList<IDigitalFile>,
        IDownloadProgress, IFailedFiles, IFinishedModel
    {
        IImportFileCollection ImportFileCollection { get; }
    }

    public interface ISmartCardImportData : IDownloadProgress, IFailedFiles, IFinishedModel
    {
    }
}
