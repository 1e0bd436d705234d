/*
 * Builds a report table of the events and faults the data provider returns for the period. Compute
 * fetches the rows for the subclass's type key and orders them by the subclass's Sort, then by
 * start time. It then copies each row's Fields into a new table through Value. SortBy stays null
 * until SelectedOption is called, and in that case both subclasses sort by a constant key, so
 * start time is the only order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.BL.Plugins.Ext.Reports.Base;
using Fenmerex.OFV.DA.Plugins.App.Reports;
using Fenmerex.OFV.Resources;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports
{
    /// <summary>A report on the events and faults that began in the period, in the order chosen on its sort page.</summary>
    public abstract class EventReportBase : ReportModelBase
    {
        /// <summary>
        /// Passed to the provider to filter the rows: null for all events and faults,
        /// "ofvOverSpeeding" for overspeeding only.
        /// </summary>
        private readonly string _typeKey;

        protected EventReportBase(string name, string typeKey)
            : base(name)
        {
            _typeKey = typeKey;
        }

        protected string SortBy { get; private set; }

        public void SelectedOption(string option)
        {
            SortBy = option;
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            // FromDate.Date drops the time of day, so the period starts at midnight of the first
            // day.
            var events = dp.GetEventsAndFaults(FromDate.Date, Until, _typeKey).Rows.Cast<DataRow>();
            var table = Table(Fields);
            // OrderBy is stable, so ThenBy orders rows with equal sort keys by start time; with
            // the constant key every row ties, which gives pure date order.
            foreach (var row in Sort(events).ThenBy(r => Convert.ToDateTime(r["StartTime"])))
            {
                // One value per field, in Fields order, matching the columns Table was built from.
                table.Rows.Add(Fields.Select(f => Value(row, f)).ToArray());
            }
            return table;
        }

        protected abstract string[] Fields { get; }

        /// <summary>The rows in the chosen order.</summary>
        protected abstract IOrderedEnumerable<DataRow> Sort(IEnumerable<DataRow> events);

        /// <summary>
        /// Type becomes the translated resource key and Fault a boolean; any other field is read
        /// from the row's column of the same name.
        /// </summary>
        private static object Value(DataRow row, string field)
        {
            switch (field)
            {
                case "Type":
                    return Convert.ToString(row["EventFaultResKey"]).Translate();
                case "Fault":
                    return Convert.ToBoolean(row["IsFault"]);
                default:
                    return row[field];
            }
        }
    }

    /// <summary>Every event and fault of the period, by date or by vehicle.</summary>
    [Export(typeof(IEventsAndFaultsReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class EventsAndFaultsReport : EventReportBase, IEventsAndFaultsReport
    {
        public EventsAndFaultsReport()
            : base("EventsAndFaults", null)
        {
        }

        protected override string[] Fields
        {
            get { return new[] { "Type", "Fault", "StartTime", "EndTime", "VRN", "DriverCardNumber" }; }
        }

        protected override IOrderedEnumerable<DataRow> Sort(IEnumerable<DataRow> events)
        {
            // If SortBy equals Res.ofvVehicle, rows are sorted by VRN; any other value, null
            // included, gives the constant key 0.
            return SortBy == Res.ofvVehicle ? events.OrderBy(r => Convert.ToString(r["VRN"])) : events.OrderBy(r => 0);
        }
    }

    /// <summary>The overspeeding events of the period, by date, driver or maximum speed (fastest first).</summary>
    [Export(typeof(IOverspeedEventsReport))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class OverspeedEventsReport : EventReportBase, IOverspeedEventsReport
    {
        public OverspeedEventsReport()
            : base("OverspeedEvents", "ofvOverSpeeding")
        {
        }

        protected override string[] Fields
        {
            get { return new[] { "StartTime", "EndTime", "VRN", "DriverCardNumber", "MaxSpeed", "AverageSpeed" }; }
        }

        protected override IOrderedEnumerable<DataRow> Sort(IEnumerable<DataRow> events)
        {
            if (SortBy == Res.ofvDriver)
            {
                return events.OrderBy(r => Convert.ToString(r["DriverCardNumber"]));
            }
            // Descending, so a row with MaxSpeed 112 comes before one with 95; the driver option
            // was handled above.
            return SortBy == Res.ofvMaxSpeed ? events.OrderByDescending(r => Convert.ToInt32(r["MaxSpeed"])) : events.OrderBy(r => 0);
        }
    }
}
