using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports.Base
{
    /// <summary>
    ///     A report on chosen items (drivers, vehicles): the selection page lists the items of TList and the
    ///     report keeps the ids chosen.
    /// </summary>
    public abstract class SelectableReportBase<T, TList> : ReportModelBase, ISelectableFilterableDataList<T>
        where T : IIdentifiable
        where TList : ISelectableFilterableDataList<T>
    {
        private readonly Func<T, bool> _isActive;
        private TList _items;
        private IList<T> _chosen = new List<T>();

        protected SelectableReportBase(string name, Func<T, bool> isActive)
            : base(name)
        {
            _isActive = isActive;
            Selected = new List<int>();
        }

        /// <summary>The ids chosen, in the order of the list.</summary>
        protected IList<int> Selected { get; private set; }

        private TList Items
        {
            get { return _items != null ? _items : (_items = IoC.Get<TList>()); }
        }

        public IEnumerable<T> GetList()
        {
            return Items.GetList().Where(_isActive).ToList();
        }

        public IEnumerable<T> Filter(string matching)
        {
            return Items.Filter(matching).Where(_isActive).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            return Selected;
        }

        /// <summary>How the report names a chosen item.</summary>
        protected string NameOf(int id)
        {
            return _chosen.First(item => item.Id == id).ToString();
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            var ids = selectedIds.ToList();
            _chosen = GetList().Where(item => ids.Contains(item.Id)).ToList();
            Selected = _chosen.Select(item => item.Id).ToList();
        }
    }

    /// <summary>A report on chosen active drivers.</summary>
    public abstract class DriverReportBase : SelectableReportBase<IDriverDTO, IAllDriversLP>
    {
        protected DriverReportBase(string name)
            : base(name, driver => driver.IsActive)
        {
        }
    }

    /// <summary>A report on chosen active vehicles.</summary>
    public abstract class VehicleReportBase : SelectableReportBase<IVehicleDTO, IAllVehiclesLP>
    {
        protected VehicleReportBase(string name)
            : base(name, vehicle => vehicle.IsActive)
        {
        }
    }
}
