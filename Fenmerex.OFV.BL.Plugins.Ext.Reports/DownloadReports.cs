/*
 * Holds three kinds of report. Missing-download reports take the activities the provider returns
 * for one kind of download and key each by driver name or VRN and start day. They then count them
 * per owner and day, or per owner. Reminder reports build a cached list of Reminder items from all
 * downloads and the reminder limits. They serve that list to the selection page and emit rows only
 * for the chosen ids. The invalid-signature report lists the flagged downloads of the period.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.BL.Plugins.Ext.Reports.Base;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Plugins.App.Reports;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports
{
    /// <summary>
    ///     Activities found in one kind of download only, counted per driver (missing card downloads) or vehicle (missing
    ///     vehicle unit downloads) and day, or in all over the period (summary).
    /// </summary>
    public abstract class MissingDownloadsReportBase : ReportModelBase
    {
        /// <summary>
        /// Picks driver or vehicle keying, and is passed on to the provider query.
        /// </summary>
        private readonly bool _missingCard;
        /// <summary>
        /// Picks the per-owner table over the per-owner-and-day table.
        /// </summary>
        private readonly bool _summary;

        protected MissingDownloadsReportBase(string name, bool missingCard, bool summary)
            : base(name)
        {
            _missingCard = missingCard;
            _summary = summary;
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var owner = _missingCard ? "Driver" : "Vehicle";
            // The owner key is a display text, so two drivers with the same forenames and surname
            // fall into one group. An activity counts on the day it started.
            var activities = dp.GetMissingDownloadActivities(_missingCard, FromDate.Date, Until).Rows.Cast<DataRow>()
                .Select(r => new { Owner = _missingCard ? PersonName(r) : Convert.ToString(r["VRN"]), Day = Convert.ToDateTime(r["StartTime"]).Date }).ToList();
            if (_summary)
            {
                var table = Table(owner, "Days", "MissingActivities");
                // Owners are sorted by name. For example, 3 activities over 2 days give Days 2 and
                // MissingActivities 3.
                foreach (var o in activities.GroupBy(a => a.Owner).OrderBy(g => g.Key))
                {
                    table.Rows.Add(o.Key, o.Select(a => a.Day).Distinct().Count(), o.Count());
                }
                return table;
            }
            var detailed = Table(owner, "Date", "MissingActivities");
            // Tuple ordering compares the owner first and then the date, so rows come out by
            // owner, then by day.
            foreach (var day in activities.GroupBy(a => Tuple.Create(a.Owner, a.Day)).OrderBy(g => g.Key))
            {
                detailed.Rows.Add(day.Key.Item1, day.Key.Item2, day.Count());
            }
            return detailed;
        }
    }

    /// <summary>Missing card downloads, detailed.</summary>
    [Export(typeof(IMissingCardDownloadsReportDetailed))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class MissingCardDownloadsReportDetailed : MissingDownloadsReportBase, IMissingCardDownloadsReportDetailed
    {
        /// <summary>
        /// The flags are missingCard true and summary false; the three other parts fix the
        /// remaining combinations.
        /// </summary>
        public MissingCardDownloadsReportDetailed() : base("MissingCardDownloads", true, false) { }
    }

    /// <summary>Missing card downloads, summary.</summary>
    [Export(typeof(IMissingCardDownloadsReportSummary))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class MissingCardDownloadsReportSummary : MissingDownloadsReportBase, IMissingCardDownloadsReportSummary
    {
        public MissingCardDownloadsReportSummary() : base("MissingCardDownloadsSummary", true, true) { }
    }

    /// <summary>Missing vehicle unit downloads, detailed.</summary>
    [Export(typeof(IMissingVUDownloadReportDetailed))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class MissingVuDownloadsReportDetailed : MissingDownloadsReportBase, IMissingVUDownloadReportDetailed
    {
        public MissingVuDownloadsReportDetailed() : base("MissingVuDownloads", false, false) { }
    }

    /// <summary>Missing vehicle unit downloads, summary.</summary>
    [Export(typeof(IMissingVUDownloadReportSummary))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class MissingVuDownloadsReportSummary : MissingDownloadsReportBase, IMissingVUDownloadReportSummary
    {
        public MissingVuDownloadsReportSummary() : base("MissingVuDownloadsSummary", false, true) { }
    }

    /// <summary>The downloads of the period whose digital signature is invalid.</summary>
    [Export(typeof(IInvalidDigitalSignaturesReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class InvalidDigitalSignaturesReport : ReportModelBase, IInvalidDigitalSignaturesReport
    {
        public InvalidDigitalSignaturesReport()
            : base("InvalidDigitalSignatures")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("DownloadDate", "FileName", "Type");
            foreach (DataRow r in dp.GetInvalidSignatureDownloads(FromDate.Date, Until).Rows)
            {
                // FileType 0 shows the driver text; every other value shows the vehicle text.
                table.Rows.Add(r["DownloadDate"], r["FileName"], Convert.ToInt32(r["FileType"]) == 0 ? Res.ofvDriver : Res.ofvVehicle);
            }
            return table;
        }
    }

    /// <summary>A driver or vehicle with its last download and how it stands against the reminder settings.</summary>
    public sealed class Reminder : IReminder
    {
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Null when none of the item's rows has a download date.
        /// </summary>
        public DateTime? LastDownload { get; set; }

        /// <summary>Days since the last download (none when never downloaded).</summary>
        public int? Days { get; set; }

        public string Status { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    ///     Which active drivers' cards (or vehicles' units) are due for download: days since the last download against
    ///     the reminder settings (green up to the first limit, amber up to the second, red beyond or never downloaded).
    /// </summary>
    public abstract class DownloadReminderReportBase : ReportModelBase
    {
        private readonly bool _card;
        /// <summary>
        /// Built on the first GetList call and then kept for the life of the instance. Later
        /// changes to the settings or downloads are not picked up.
        /// </summary>
        private List<Reminder> _reminders;

        protected DownloadReminderReportBase(string name, bool card)
            : base(name)
        {
            _card = card;
            Selected = new List<int>();
        }

        protected IList<int> Selected { get; private set; }

        public IEnumerable<IReminder> GetList()
        {
            if (_reminders == null)
            {
                // Item1 and Item2 are the card limits, Item3 and Item4 the vehicle unit limits.
                // int.Parse throws if a setting is not integer text.
                var settings = IoC.Get<IBackupReminderDP>().GetReminderReportSettingsFormatted();
                int green = int.Parse(_card ? settings.Item1 : settings.Item3), amber = int.Parse(_card ? settings.Item2 : settings.Item4);
                // Rows are grouped by ID, so an item with several downloads becomes one Reminder,
                // named from its first row.
                _reminders = new ReportsDP().GetDownloads(_card).Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["ID"])).Select(g =>
                {
                    var r = g.First();
                    // A missing date becomes null through the cast, and Max of nullable values
                    // skips nulls. An item whose rows hold no date therefore reads as never
                    // downloaded.
                    var last = g.Max(d => d["DownloadDate"] as DateTime?);
                    // The count compares dates only, so a download yesterday at 23:59 counts as 1
                    // day.
                    var days = last.HasValue ? (DateTime.Today - last.Value.Date).Days : (int?)null;
                    // A null Days fails both comparisons and so gets the red text. With limits 7
                    // and 14, 5 days shows OK, 10 shows amber and 20 shows red.
                    var status = days <= green ? (_card ? Res.ofvrptCardOK : Res.ofvrptVehicleUnitOK) : days <= amber ? Res.ofvrptAmberWarning : Res.ofvrptRedWarning;
                    return new Reminder { Id = g.Key, Name = _card ? PersonName(r) : Convert.ToString(r["VRN"]), LastDownload = last, Days = days, Status = status };
                }).ToList();
            }
            return _reminders;
        }

        public IEnumerable<IReminder> Filter(string matching)
        {
            // A case-insensitive substring match on the name; a null pattern becomes empty and
            // matches every item.
            return GetList().Where(r => r.ToString().IndexOf(matching ?? "", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public IEnumerable<int> InitialSelection()
        {
            return Selected;
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // Ids are stored unchecked; an id with no matching reminder simply gives no row.
            Selected = selectedIds.ToList();
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Name", "LastDownload", "Days", "Status");
            // Rows follow the order of the cached list, not the order of the selection.
            foreach (Reminder r in GetList().Where(r => Selected.Contains(r.Id)))
            {
                // A null nullable boxes to null, so ?? stores DBNull in the table for an item that
                // was never downloaded.
                table.Rows.Add(r.Name, (object)r.LastDownload ?? DBNull.Value, (object)r.Days ?? DBNull.Value, r.Status);
            }
            return table;
        }
    }

    /// <summary>Card download reminders.</summary>
    [Export(typeof(ICardDownloadReminderReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class CardDownloadReminderReport : DownloadReminderReportBase, ICardDownloadReminderReport
    {
        /// <summary>
        /// True selects card limits, driver names and the card OK text.
        /// </summary>
        public CardDownloadReminderReport() : base("CardDownloadReminder", true) { }
    }

    /// <summary>Vehicle unit download reminders.</summary>
    [Export(typeof(IVUDownloadReminderReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class VuDownloadReminderReport : DownloadReminderReportBase, IVUDownloadReminderReport
    {
        public VuDownloadReminderReport() : base("VuDownloadReminder", false) { }
    }
}
