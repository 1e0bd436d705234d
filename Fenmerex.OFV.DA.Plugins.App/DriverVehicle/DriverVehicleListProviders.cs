/*
 * Lists every driver or vehicle from one select procedure and writes back changes to their active
 * flag, one set-active call per changed item. Each public method re-reads the whole table. GetList
 * and Filter also record which ids they returned, and SelectItems writes only among those ids, so
 * a selection applies to the list last shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.DriverVehicle
{
    /// <summary>
    ///     Every driver or vehicle of the main database with its active flag. The initial selection is the active ones;
    ///     selecting sets the selected active and the others last listed inactive (Admin, activate drivers and vehicles;
    ///     a search lists only some). Lists that only pick items should read GetList() and keep their own selection.
    /// </summary>
    public abstract class ActiveFlagListProvider<T> : DataProviderBase, ISelectableFilterableDataList<T> where T : IIdentifiable
    {
        private readonly string selectProc;
        private readonly string setActiveProc;
        private readonly string idParameter;
        /// <summary>
        /// Maps one row to the item type; the two subclasses pass the DTO constructors.
        /// </summary>
        private readonly Func<DataRow, T> toDTO;
        private readonly Func<T, bool> isActive;
        /// <summary>
        /// Ids of the last GetList or Filter result. The set is empty until one of them runs, so
        /// SelectItems called before that changes nothing.
        /// </summary>
        private readonly HashSet<int> listed = new HashSet<int>();

        protected ActiveFlagListProvider(string selectProc, string setActiveProc, string idParameter, Func<DataRow, T> toDTO, Func<T, bool> isActive)
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
            this.selectProc = selectProc;
            this.setActiveProc = setActiveProc;
            this.idParameter = idParameter;
            this.toDTO = toDTO;
            this.isActive = isActive;
        }

        public IEnumerable<T> GetList()
        {
            return Listed(All());
        }

        public IEnumerable<T> Filter(string matching)
        {
            // Null or empty text keeps every item; otherwise the match is a case-insensitive
            // substring test on ToString, so "ab1" finds a vehicle with the VRN "AB12CDE".
            return Listed(All().Where(item => string.IsNullOrEmpty(matching) || item.ToString().IndexOf(matching, StringComparison.OrdinalIgnoreCase) >= 0).ToList());
        }

        public IEnumerable<int> InitialSelection()
        {
            // Reads the flags afresh and leaves the listed set untouched.
            return All().Where(isActive).Select(item => item.Id).ToList();
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            var selected = new HashSet<int>(selectedIds);
            // Example: listed 1, 2 and 3, active 1 and 2, selected 2 and 3. Item 1 is set
            // inactive, 3 is set active and 2 is unchanged, while an unlisted active item 4 stays
            // active although it is not selected.
            foreach (var item in All().Where(item => listed.Contains(item.Id) && isActive(item) != selected.Contains(item.Id)))
            {
                UseStoredProcedure(setActiveProc).WithParameterAndValue(idParameter, item.Id).WithParameterAndValue("@isActive", selected.Contains(item.Id)).Execute();
            }
        }

        private List<T> All()
        {
            return UseStoredProcedure(selectProc).GetData().Rows.Cast<DataRow>().Select(toDTO).ToList();
        }

        private List<T> Listed(List<T> items)
        {
            // Clearing before UnionWith replaces the set instead of adding to it, so ids from an
            // earlier, wider list cannot be changed later.
            listed.Clear();
            listed.UnionWith(items.Select(item => item.Id));
            return items;
        }
    }

    public sealed class AllDriversLP : ActiveFlagListProvider<IDriverDTO>, IAllDriversLP
    {
        public AllDriversLP()
            : base("Users.usp_Drivers_Select", "Users.usp_Driver_SetActive", "@driverID", row => new DriverDTO(row), driver => driver.IsActive)
        {
        }
    }

    public sealed class AllVehiclesLP : ActiveFlagListProvider<IVehicleDTO>, IAllVehiclesLP
    {
        public AllVehiclesLP()
            : base("Users.usp_Vehicles_Select", "Users.usp_Vehicle_SetActive", "@vehicleID", row => new VehicleDTO(row), vehicle => vehicle.IsActive)
        {
        }
    }
}
