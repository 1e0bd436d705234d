using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using System.Collections.Generic;
using System;

namespace OFV.Tests.Framework
{
    /// <summary>Test-only model of the backup-frequency wizard: remembers the interval chosen.</summary>
    public sealed class TestBackupFrequencyReminder : IBackupFrequencyReminder
    {
        public static readonly List<string> Selected = new List<string>();

        public int GetBackUpFrequency()
        {
            return 2;
        }

        public void SelectedOption(string option)
        {
            Selected.Add(option);
        }
    }

    /// <summary>Test-only model of the missing-card-downloads reports: remembers the range and notes its pages give it.</summary>
    public sealed class TestMissingCardDownloadsReport : IMissingCardDownloadsReportDetailed, IMissingCardDownloadsReportSummary
    {
        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public string Notes { get; set; }

        public string ReportDefinition { get { return "MissingCardDownloads.rdlc"; } }

        public string ReportDataSource { get { return "MissingCardDownloads"; } }

        public object GetReportData()
        {
            return new object[0];
        }
    }

    /// <summary>Test-only model of the expired-dongle wizard's two paths: it activates nothing and exports nothing.</summary>
    public sealed class TestExpiredDongleModel : IActivateDongleModel, IExportAllData
    {
        public bool ReactivateOption { get; set; }

        public string ActivationCode { get; set; }

        public ushort SerialNumber { get { return 1; } }

        public bool FinishIsSuccess { get { return false; } }

        public string FolderPath { private get; set; }

        public bool IsOvercookedActivation() { return false; }

        public bool CanGenerateKey() { return false; }

        public string CreateGenerateKeyUrl() { return null; }

        public string CreateEulaUrl() { return null; }

        public bool IsValidUser(string userName, string password) { return false; }

        public void DoAction() { }
    }

    /// <summary>Test-only model of the delete-old-data wizards: keeps the age it was built with.</summary>
    public sealed class TestDeleteOldData : IDeleteOldData
    {
        public TestDeleteOldData(MinimumAge minimumAge)
        {
            MinimumAge = minimumAge;
        }

        public MinimumAge MinimumAge { get; private set; }

        public bool IsValidUser(string userName, string password) { return false; }

        public void DoAction() { }
    }
}
