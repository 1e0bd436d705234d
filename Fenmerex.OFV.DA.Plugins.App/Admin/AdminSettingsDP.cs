/*
 * Reads and writes administrator settings in the main database through stored procedures. Backup
 * frequencies come as a list and are set by one id, and the four reminder-report day limits are
 * read from a single row and written back together. The formatted read reuses the integer read, so
 * both keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.Admin
{
    /// <summary>
    ///     The administrator's settings in the main database: the backup-reminder frequency and the download-reminder
    ///     reports' limits (days: card green, card amber, VU green, VU amber).
    /// </summary>
    public sealed class AdminSettingsDP : DataProviderBase, IBackupReminderDP
    {
        public AdminSettingsDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        public IList<BackupFrequencyDTO> GetBackupFrequencies()
        {
            return UseStoredProcedure("Users.usp_BackupFrequencies_Select").GetData().Rows.Cast<DataRow>().Select(row => new BackupFrequencyDTO(row)).ToList();
        }

        public void SetBackupFrequency(int backupFrequencyId)
        {
            UseStoredProcedure("Users.usp_BackupFrequency_Update").WithParameterAndValue("@backupFrequencyID", backupFrequencyId).Execute();
        }

        public int[] GetReminderReportSettings()
        {
            // Only the first row is read, so an empty result throws rather than giving defaults;
            // indexes 0 to 3 follow the column list below.
            var row = UseStoredProcedure("Users.usp_ReminderSettings_Select").GetData().Rows[0];
            return new[] { "CardGreen", "CardAmber", "VUGreen", "VUAmber" }.Select(column => Convert.ToInt32(row[column])).ToArray();
        }

        public void SetReminderReportSettings(int cardGreen, int cardAmber, int vuGreen, int vuAmber)
        {
            UseStoredProcedure("Users.usp_ReminderSettings_Update")
                .WithParameterAndValue("@cardGreen", cardGreen).WithParameterAndValue("@cardAmber", cardAmber)
                .WithParameterAndValue("@vuGreen", vuGreen).WithParameterAndValue("@vuAmber", vuAmber)
                .Execute();
        }

        public Tuple<string, string, string, string> GetReminderReportSettingsFormatted()
        {
            // Keeps the order of GetReminderReportSettings, so stored limits 7, 14, 28, 56 become
            // the tuple "7", "14", "28", "56"; the four-item array is what makes days[3] valid.
            var days = GetReminderReportSettings().Select(d => d.ToString()).ToArray();
            return Tuple.Create(days[0], days[1], days[2], days[3]);
        }
    }
}
