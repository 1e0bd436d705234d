/*
 * Data-viewer wizard model contracts. Each pairs a selection list with a date range over the days
 * that have data and the data viewer's page model.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.ViewData
{
    /// <summary>
    /// The card and all-driver viewers pick drivers; the VU, all-vehicle and vehicle-speed viewers
    /// pick vehicles, with otherwise the same pages.
    /// </summary>
    public interface IDownloadedCardActivityDataViewer : ISelectableFilterableDataList<IDriverDTO>, IDateRangeSelect, IDataViewerPageModel
    {
    }

    public interface IDownloadedVuActivityDataViewer : ISelectableFilterableDataList<IVehicleDTO>, IDateRangeSelect, IDataViewerPageModel
    {
    }

    public interface IAllDriverActivitiesDataViewer : ISelectableFilterableDataList<IDriverDTO>, IDateRangeSelect, IDataViewerPageModel
    {
    }

    public interface IAllVehicleActivitiesDataViewer : ISelectableFilterableDataList<IVehicleDTO>, IDateRangeSelect, IDataViewerPageModel
    {
    }

    public interface IVehicleSpeedDataViewer : ISelectableFilterableDataList<IVehicleDTO>, IDateRangeSelect, IDataViewerPageModel
    {
    }
}
