using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.BL.Plugins.Ext.Reports.Base;
using Fenmerex.OFV.DA.Plugins.App.Reports;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using ActivityType = Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.CardActivity.ActivityType;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports
{
    /// <summary>
    ///     A report on the chosen drivers' own activities (card and manual entries, both slots), read as the activity
    ///     viewer reads them: overlapping activities left out, 4½-hour infringements found.
    /// </summary>
    public abstract class DriverActivityReportBase : DriverReportBase
    {
        protected DriverActivityReportBase(string name)
            : base(name)
        {
        }

        /// <summary>Both slots' activities starting in the period; with fromBefore also those begun before it that run into it.</summary>
        protected IEnumerable<ViewerActivity> LoadSlots(int driverId, bool fromBefore = false)
        {
            foreach (var slot in new[] { 0, 1 })
            {
                var activities = new ViewerActivity();
                activities.GetData(ViewerActivity.EntityDataType.DriverData, driverId, slot, FromDate.Date, Until.AddSeconds(-1),
                    AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName,
                    AppConfiguration.OFVSQLUser, AppConfiguration.OFVSQLUserPassword, false, fromBefore);
                yield return activities;
            }
        }
    }

    /// <summary>Each chosen driver's minutes of driving, other work, availability and rest in the period.</summary>
    [Export(typeof(IDriverActivityTotalsReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DriverActivityTotalsReport : DriverActivityReportBase, IDriverActivityTotalsReport
    {
        private static readonly ActivityType[] Totals = { ActivityType.Drive, ActivityType.OtherWork, ActivityType.Available, ActivityType.BreakRest };

        public DriverActivityTotalsReport()
            : base("DriverActivityTotals")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Driver", "TotalDrive", "TotalOtherWork", "TotalPOA", "TotalRest");
            foreach (var driver in Selected)
            {
                var activities = LoadSlots(driver, true).SelectMany(slot => slot.Activities).ToList();
                var row = new List<object> { NameOf(driver) };
                foreach (var type in Totals)
                {
                    // an activity running into or past the period counts from its start up to its end
                    row.Add((int)activities.Where(a => a.ActivityTypeID == type)
                        .Sum(a => ((a.EndTime > Until ? Until : a.EndTime) - (a.StartTime < FromDate.Date ? FromDate.Date : a.StartTime)).TotalMinutes));
                }
                table.Rows.Add(row.ToArray());
            }
            return table;
        }
    }

    /// <summary>Each period of driving past 4½ hours without the break due, of the chosen drivers.</summary>
    [Export(typeof(IFourAndAHalfHourDriveWarningReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class FourAndAHalfHourDriveWarningReport : DriverActivityReportBase, IFourAndAHalfHourDriveWarningReport
    {
        public FourAndAHalfHourDriveWarningReport()
            : base("FourAndAHalfHourDriveWarning")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Driver", "StartTime", "EndTime", "MinutesOver");
            foreach (var driver in Selected)
            {
                foreach (var infringement in LoadSlots(driver).SelectMany(slot => slot.FourAndAHalfHourInfingements).OrderBy(i => i.StartTime))
                {
                    table.Rows.Add(NameOf(driver), infringement.StartTime, infringement.EndTime, (int)Math.Round(infringement.Duration));
                }
            }
            return table;
        }
    }
}
