using System;
using System.Data;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Plugins.App.Admin;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     When the next backup is due: the last logged backup plus the backup frequency the administrator set
    ///     (due today when there was never one; never when the frequency is "never").
    /// </summary>
    public sealed class BackupReminderModel : IBackupReminder
    {
        private readonly IMaintenanceDP _provider;
        private readonly IBackupFrequencyReminder _frequency;
        private readonly UsersDP _users = new UsersDP();

        public BackupReminderModel(IMaintenanceDP provider, IBackupFrequencyReminder frequency)
        {
            _provider = provider;
            _frequency = frequency;
        }

        /// <summary>The last login of any user (the reminder comes at the first login of a day).</summary>
        public DateTime GetLastLoginTime()
        {
            return _users.GetLastLogin();
        }

        public DateTime GetNextBackupDate()
        {
            var last = GetLastBackupDate();
            var never = last == DateTime.MaxValue;
            switch (_frequency.GetBackUpFrequency())
            {
                case 1:
                    return never ? DateTime.Today : last.AddDays(1);
                case 2:
                    return never ? DateTime.Today : last.AddDays(7);
                case 3:
                    return never ? DateTime.Today : last.AddMonths(1);
                default:
                    return DateTime.MaxValue;
            }
        }

        public DateTime GetLastBackupDate()
        {
            var backups = _provider.GetBackups(null);
            return backups.Rows.Count > 0 ? (DateTime)backups.Rows[0]["backup_date"] : DateTime.MaxValue;
        }
    }
}
