using System.Data;

namespace Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance
{
    /// <summary>The desktop database's backups: one row each, column "backup_date".</summary>
    public interface IDesktopBackupDP
    {
        DataTable GetDesktopBackups();
    }
}
