/*
 * Admin wizard model contracts, each built from page-model interfaces. Deleting and editing users
 * both pick from a user list. The two download-tool wizards wait on the device, run an action and
 * take options.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Admin
{
    public interface IBackupFrequencyReminder : ISimpleOptions
    {
        /// <summary>1 daily, 2 weekly, 3 monthly, 4 never.</summary>
        int GetBackUpFrequency();
    }

    public interface IDeleteUser : ISelectableFilterableDataList<IUserDTO>, IPerformActionOnUser
    {
    }

    public interface IEditUser : ISelectableFilterableDataList<IUserDTO>, IAddUser
    {
    }

    /// <summary>
    /// Adds a special-download selection list, an option page that can hide itself and a date range
    /// to the progress and action pages.
    /// </summary>
    public interface IConfigureDradavikTool : IConditionalProgress, IPerformAction, ISelectableFilterableDataList<ISpecialDownloadOption>,
        ISimpleOptions, IVisibilityChanger, IDateRange
    {
    }

    public interface ISetDradavikToolRegion : IConditionalProgress, IPerformAction, IPreselectedSimpleOptions
    {
    }
}
