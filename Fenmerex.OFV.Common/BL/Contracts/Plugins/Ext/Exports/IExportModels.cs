/*
 * Export wizard model contracts, where each interface list fixes which pages its wizard shows. A
 * driver or vehicle list picks whose data is exported, and IDateRange bounds it. The output goes
 * to one file through IRequiresFilePath or a folder through IRequiresFolderPath. ISimpleOptions
 * adds an option page.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;

// Each export model implements the page models of its wizard's pages; DoAction writes the export.
namespace Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports
{
    /// <summary>Exports all the data of an expired licence, once the user is confirmed.</summary>
    public interface IExportAllData : IUserChallenge, IRequiresFolderPath, IPerformAction
    {
    }

    public interface IExportActivitiesForVehicleToCsvFile : ISelectableFilterableDataList<IVehicleDTO>, IDateRange, IRequiresFilePath, IPerformAction
    {
    }

    public interface IExportActivitiesForDriverToCsvFile : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IRequiresFilePath, IPerformAction
    {
    }

    public interface IExportEventsAndFaultsForVehicleToCsv : ISelectableFilterableDataList<IVehicleDTO>, IDateRange, IRequiresFilePath, IPerformAction
    {
    }

    public interface IExportEventsAndFaultsForDriverToCsv : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IRequiresFilePath, IPerformAction
    {
    }

    /// <summary>
    /// Picks no driver or vehicle: only the date range and an option decide what is written to the
    /// folder.
    /// </summary>
    public interface IExportAllDataByDownloadDate : IDateRange, ISimpleOptions, IRequiresFolderPath, IPerformAction
    {
    }

    /// <summary>
    /// Inherits the selection list twice, for drivers and downloads. Their members share
    /// parameters, so an implementation must implement at least one list explicitly, and callers
    /// cast to the wanted list before calling GetList, Filter or SelectItems.
    /// </summary>
    public interface IExportCardDataByDriver : ISelectableFilterableDataList<IDriverDTO>, ISelectableFilterableDataList<IDownloadDTO>,
        ISimpleOptions, IRequiresFolderPath, IPerformAction
    {
    }

    public interface IExportDriverActivityTotalsToCsv : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IRequiresFilePath, IPerformAction
    {
    }

    /// <summary>
    /// Several cards can be chosen, so the output goes to a folder rather than one file; the next
    /// interface does the same for vehicle units.
    /// </summary>
    public interface IExportMultipleCardsByDownloadDate : IDateRange, ISelectableFilterableDataList<IDriverDTO>, ISimpleOptions, IRequiresFolderPath, IPerformAction
    {
    }

    public interface IExportMultipleVusByDownloadDate : IDateRange, ISelectableFilterableDataList<IVehicleDTO>, ISimpleOptions, IRequiresFolderPath, IPerformAction
    {
    }

    /// <summary>
    /// Special-download exports pick a vehicle and then its downloads, with no date range; this one
    /// and the next two write a single file.
    /// </summary>
    public interface IExportSpecialDownloadVehicleSpeedDataToCsv : ISelectableFilterableDataList<IVehicleDTO>, ISelectableFilterableDataList<IDownloadDTO>,
        IRequiresFilePath, IPerformAction
    {
    }

    public interface IExportSpecialDownloadEngineSpeedDataToCsv : ISelectableFilterableDataList<IVehicleDTO>, ISelectableFilterableDataList<IDownloadDTO>,
        IRequiresFilePath, IPerformAction
    {
    }

    public interface IExportSpecialDownloadD1D2StatusToCsv : ISelectableFilterableDataList<IVehicleDTO>, ISelectableFilterableDataList<IDownloadDTO>,
        IRequiresFilePath, IPerformAction
    {
    }

    /// <summary>
    /// Writes several special downloads, so it takes a folder instead of a file path.
    /// </summary>
    public interface IExportSpecialDownloadMultipleToCsv : ISelectableFilterableDataList<IVehicleDTO>, ISelectableFilterableDataList<IDownloadDTO>,
        IRequiresFolderPath, IPerformAction
    {
    }

    public interface IExportSpeedRecordsToCsvFile : ISelectableFilterableDataList<IVehicleDTO>, IDateRange, IRequiresFilePath, IPerformAction
    {
    }

    public interface IExportVUDataByVehicle : ISelectableFilterableDataList<IVehicleDTO>, ISelectableFilterableDataList<IDownloadDTO>,
        ISimpleOptions, IRequiresFolderPath, IPerformAction
    {
    }
}
