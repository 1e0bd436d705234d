/*
 * Backs the view-data wizards. The base class wraps a driver or vehicle list, keeps only active
 * items, and on selection records the chosen id. It then loads the days with data through the
 * subclass's DaysWithData and finally calls the Selected hook. Activity models ask the provider
 * for activity days by entity type and by whether all data is wanted, both derived from the type
 * argument and viewer type. The speed model asks for speed days and also fills the chosen
 * vehicle's registration, VIN and nation key. The concrete classes only fix the list, the activity
 * test and the viewer type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.ViewData;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders;
using Fenmerex.OFV.DA.Plugins.App.DriverVehicle;
using Fenmerex.OFV.DA.Plugins.App.ViewData;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;

namespace Fenmerex.OFV.BL.Plugins.App.ViewData
{
    /// <summary>
    ///     A view-data wizard's model: the active drivers or vehicles to choose one from, the days the chosen one has data
    ///     (highlighted by the date page), the date chosen, and which of the DataViewer's viewers opens on them
    ///     (DataViewerTypes: 0 card downloads, 1 vehicle unit downloads, 2 all of a driver's data, 3 all of a vehicle's
    ///     data, 4 the 24-hour speed viewer).
    /// </summary>
    public abstract class DataViewerModelBase<T> : ISelectableFilterableDataList<T>, IDateRangeSelect, IDataViewerPageModel
        where T : IIdentifiable
    {
        /// <summary>
        /// The unfiltered source list; the active test is applied on every read.
        /// </summary>
        private readonly ISelectableFilterableDataList<T> _list;
        private readonly Func<T, bool> _isActive;

        protected DataViewerModelBase(ISelectableFilterableDataList<T> list, Func<T, bool> isActive, int viewerType)
        {
            _list = list;
            _isActive = isActive;
            ViewerType = viewerType;
            // Empty until an item is selected.
            TargetDates = new List<DateTime>();
        }

        public int EntityId { get; private set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public int ViewerType { get; private set; }

        public IList<DateTime> TargetDates { get; private set; }

        /// <summary>
        /// A new provider is created on each access.
        /// </summary>
        protected ViewDataDP Provider
        {
            get { return new ViewDataDP(); }
        }

        public IEnumerable<T> GetList()
        {
            // The active test runs on the source list's result, so filtering and the active check
            // combine for Filter as well.
            return _list.GetList().Where(_isActive).ToList();
        }

        public IEnumerable<T> Filter(string matching)
        {
            return _list.Filter(matching).Where(_isActive).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            // 0 stands for nothing chosen, so no id is preselected.
            return EntityId == 0 ? new List<int>() : new List<int> { EntityId };
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // Only the first id counts; an empty selection gives 0, and days are still requested
            // for that id.
            EntityId = selectedIds.FirstOrDefault();
            TargetDates = DaysWithData(EntityId);
            // EntityId and TargetDates are set first so the hook can read them; an id not in the
            // active list passes null to the hook.
            Selected(GetList().FirstOrDefault(item => item.Id == EntityId));
        }

        protected abstract IList<DateTime> DaysWithData(int entityId);

        protected virtual void Selected(T item)
        {
        }
    }

    public abstract class ActivityViewerModelBase<T> : DataViewerModelBase<T> where T : IIdentifiable
    {
        private readonly int _entityType;
        private readonly bool _allData;

        protected ActivityViewerModelBase(ISelectableFilterableDataList<T> list, Func<T, bool> isActive, int viewerType)
            : base(list, isActive, viewerType)
        {
            // Only a type argument of exactly IVehicleDTO gives 1; every other type, drivers
            // included, gives 0.
            _entityType = typeof(T) == typeof(IVehicleDTO) ? 1 : 0;
            // Viewer types 2 and 3 ask for all data, 0 and 1 do not; the all-driver model, for
            // example, passes entity type 0 and all data true.
            _allData = viewerType >= 2;
        }

        protected override IList<DateTime> DaysWithData(int entityId)
        {
            return Provider.GetActivityDays(_entityType, entityId, _allData);
        }
    }

    public sealed class DownloadedCardActivityDataViewerModel : ActivityViewerModelBase<IDriverDTO>, IDownloadedCardActivityDataViewer
    {
        public DownloadedCardActivityDataViewerModel(IAllDriversLP drivers)
            : base(drivers, driver => driver.IsActive, 0)
        {
        }
    }

    public sealed class DownloadedVuActivityDataViewerModel : ActivityViewerModelBase<IVehicleDTO>, IDownloadedVuActivityDataViewer
    {
        public DownloadedVuActivityDataViewerModel(IAllVehiclesLP vehicles)
            : base(vehicles, vehicle => vehicle.IsActive, 1)
        {
        }
    }

    public sealed class AllDriverActivitiesDataViewerModel : ActivityViewerModelBase<IDriverDTO>, IAllDriverActivitiesDataViewer
    {
        public AllDriverActivitiesDataViewerModel(IAllDriversLP drivers)
            : base(drivers, driver => driver.IsActive, 2)
        {
        }
    }

    public sealed class AllVehicleActivitiesDataViewerModel : ActivityViewerModelBase<IVehicleDTO>, IAllVehicleActivitiesDataViewer
    {
        public AllVehicleActivitiesDataViewerModel(IAllVehiclesLP vehicles)
            : base(vehicles, vehicle => vehicle.IsActive, 3)
        {
        }
    }

    /// <summary>The speed viewer also shows the chosen vehicle's registration, VIN and nation.</summary>
    public sealed class VehicleSpeedDataViewerModel : DataViewerModelBase<IVehicleDTO>, IVehicleSpeedDataViewer, ISpeedViewerPageModel
    {
        public VehicleSpeedDataViewerModel(IAllVehiclesLP vehicles)
            : base(vehicles, vehicle => vehicle.IsActive, 4)
        {
        }

        public string Registration { get; private set; }

        public string Vin { get; private set; }

        public string VehicleNationResKey { get; private set; }

        protected override IList<DateTime> DaysWithData(int entityId)
        {
            return Provider.GetSpeedDays(entityId);
        }

        protected override void Selected(IVehicleDTO item)
        {
            // Registration and VIN are filled only when the item is a VehicleDTO; otherwise they
            // are set to null.
            var vehicle = item as VehicleDTO;
            Registration = vehicle == null ? null : vehicle.VRN;
            Vin = vehicle == null ? null : vehicle.VIN;
            // The nation key is looked up by EntityId through the IoC container, even when no item
            // was matched.
            VehicleNationResKey = IoC.Get<ISpeedViewerDataProvider>().GetVehicleNationResKey(EntityId);
        }
    }
}
