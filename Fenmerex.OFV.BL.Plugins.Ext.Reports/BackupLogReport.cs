/*
 * Builds the backup log table from ReportsDP.GetBackupLog, one row per logged backup. It copies
 * the date, file name and user, and turns the numeric BackupType into a localized text.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.BL.Plugins.Ext.Reports.Base;
using Fenmerex.OFV.DA.Plugins.App.Reports;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports
{
    /// <summary>Every database backup logged, latest first, desktop (to a file) or server.</summary>
    [Export(typeof(IBackupLogStandAloneReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class BackupLogStandAloneReport : ReportModelBase, IBackupLogStandAloneReport
    {
        /// <summary>
        /// This name picks both the definition Reports\BackupLog.rdlc and the data table's name.
        /// </summary>
        public BackupLogStandAloneReport()
            : base("BackupLog")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("BackupDate", "Type", "FileName", "UserName");
            foreach (DataRow r in dp.GetBackupLog().Rows)
            {
                // BackupType 0 shows the desktop text; every other value shows the server text.
                table.Rows.Add(r["BackupDate"], Convert.ToInt32(r["BackupType"]) == 0 ? Res.BackupDatabase : Res.BackupDatabaseServer, r["FileName"], r["UserName"]);
            }
            return table;
        }
    }
}
