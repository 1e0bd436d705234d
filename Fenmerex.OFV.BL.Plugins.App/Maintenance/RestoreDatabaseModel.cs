/*
 * Restores the server's database from a logged server backup chosen by its date. The list of
 * backups is read from the provider once, on first use by AvailableBackups or DoAction. A caller
 * sets SelectedBackup to one of those dates and optionally BackupDatabase, then calls DoAction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     Replaces the server's database with one of its logged server backups, optionally backing it up first.
    /// </summary>
    public sealed class RestoreDatabaseModel : IRestoreDatabase
    {
        private readonly IMaintenanceDP _provider;
        /// <summary>
        /// Date and file name of each server backup, in the provider's row order; cached, so
        /// backups logged after the first read, including one made by DoAction, do not appear.
        /// </summary>
        private readonly Lazy<IList<Tuple<DateTime, string>>> _backups;
        private bool _backupFirst;

        public RestoreDatabaseModel(IMaintenanceDP provider)
        {
            _provider = provider;
            _backups = new Lazy<IList<Tuple<DateTime, string>>>(() => _provider.GetBackups(BackupKind.Server).Rows.Cast<DataRow>()
                .Select(row => Tuple.Create((DateTime)row["backup_date"], (string)row["FileName"]))
                .ToList());
        }

        public DateTime SelectedBackup { get; set; }

        /// <summary>The server backups, latest first.</summary>
        public IList<DateTime> AvailableBackups
        {
            get { return _backups.Value.Select(backup => backup.Item1).ToList(); }
        }

        public bool BackupDatabase
        {
            set { _backupFirst = value; }
        }

        /// <summary>True when other connections to the database are open on the server.</summary>
        public bool UsersConnected()
        {
            return _provider.CountOtherConnections() > 0;
        }

        public void DoAction()
        {
            // Exact DateTime match; the first of two backups with the same date wins.
            var backup = _backups.Value.FirstOrDefault(b => b.Item1 == SelectedBackup);
            if (backup == null)
            {
                throw new InvalidOperationException(string.Format("There is no server backup of {0}.", SelectedBackup));
            }
            if (_backupFirst)
            {
                // Taken before the restore, so if this backup throws, the database is not
                // replaced.
                _provider.BackupDatabase(BackupKind.NewFileName(".bak"), BackupKind.Server, BackupKind.UserName);
            }
            _provider.RestoreDatabase(backup.Item2);
        }
    }
}
