/*
 * Declares the single-selection grid pages, each fixing a resource description and whether the
 * grid shows a search box. The driver, vehicle and vehicle-distance pages have a search box. The
 * download, user and backup-interval pages do not.
 */
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages
{
    public sealed class DriverSelectDataGridPageViewContext : DataGridPageViewContext
    {
        public DriverSelectDataGridPageViewContext() : base(Fleetviewer.SelectaDriver, true) { }
    }

    public sealed class VUSelectDataGridPageViewContext : DataGridPageViewContext
    {
        public VUSelectDataGridPageViewContext() : base(Fleetviewer.SelectaVehicle, true) { }
    }

    public sealed class VehicleDistanceReportPageViewContext : DataGridPageViewContext
    {
        /// <summary>
        /// Same prompt and search setting as VUSelectDataGridPageViewContext; only the type tells
        /// the two apart.
        /// </summary>
        public VehicleDistanceReportPageViewContext() : base(Fleetviewer.SelectaVehicle, true) { }
    }

    public sealed class DownloadSelectDateDataGridViewContext : DataGridPageViewContext
    {
        public DownloadSelectDateDataGridViewContext() : base(Fleetviewer.SelectTheDownloadYouWantTo, false) { }
    }

    public sealed class DeleteUserDataGridPageViewContext : DataGridPageViewContext
    {
        public DeleteUserDataGridPageViewContext() : base(Fleetviewer.SelectaUserToDelete, false) { }
    }

    public sealed class EditUserDataGridPageViewContext : DataGridPageViewContext
    {
        public EditUserDataGridPageViewContext() : base(Fleetviewer.SelectUserToEdit, false) { }
    }

    public sealed class BackupFrequencyReminderViewContext : DataGridPageViewContext
    {
        /// <summary>
        /// Uses the same grid page as the item lists, with no search box, for choosing a backup
        /// interval.
        /// </summary>
        public BackupFrequencyReminderViewContext() : base(Fleetviewer.SelectTheIntervalAtWhichYou, false) { }
    }
}
