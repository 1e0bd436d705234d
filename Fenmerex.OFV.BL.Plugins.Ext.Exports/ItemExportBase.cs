/*
 * Offers the selection page a list of drivers or vehicles, chosen by TItem, and keeps the ids
 * picked so a derived export's DoAction can read them through SelectedIds. GetList and Filter
 * forward to the matching list provider and drop inactive items. SelectItems replaces the whole
 * selection, and InitialSelection hands back the last one, so a reopened page shows it again.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     An export of chosen drivers (<see cref="IDriverDTO"/>) or vehicles (<see cref="IVehicleDTO"/>): lists the
    ///     active ones and keeps the ids chosen.
    /// </summary>
    public abstract class ItemExportBase<TItem> : ExportModelBase, ISelectableFilterableDataList<TItem>
        where TItem : IIdentifiable
    {
        #region Properties

        /// <summary>0 for drivers, 1 for vehicles (also the type of their download files: card, vehicle unit).</summary>
        protected static int EntityType
        {
            // Only a TItem of exactly IDriverDTO gives 0; every other type is treated as a
            // vehicle, both here and in Items.
            get { return typeof(TItem) == typeof(IDriverDTO) ? 0 : 1; }
        }

        protected IList<int> SelectedIds { get; private set; } = new List<int>();

        private static ISelectableFilterableDataList<TItem> Items
        {
            get
            {
                // The provider is resolved through IoC on every read, so each GetList or Filter
                // call asks for it again.
                return EntityType == 0
                    ? (ISelectableFilterableDataList<TItem>)IoC.Get<IAllDriversLP>()
                    : (ISelectableFilterableDataList<TItem>)IoC.Get<IAllVehiclesLP>();
            }
        }

        #endregion

        #region ISelectableFilterableDataList

        public IEnumerable<TItem> GetList()
        {
            // ToList runs the provider query and the active filter once, so callers get a fixed
            // snapshot rather than a lazy query.
            return Items.GetList().Where(IsActive).ToList();
        }

        public IEnumerable<TItem> Filter(string matching)
        {
            return Items.Filter(matching).Where(IsActive).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            return SelectedIds;
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // The ids are copied as given, with no check against the list, and any duplicates are
            // kept.
            SelectedIds = selectedIds.ToList();
        }

        #endregion

        private static bool IsActive(TItem item)
        {
            // The check goes by the item's runtime type: a driver DTO gives its own flag, and
            // anything else is read as an IVehicleDTO.
            return item is IDriverDTO ? ((IDriverDTO)item).IsActive : ((IVehicleDTO)item).IsActive;
        }
    }
}
