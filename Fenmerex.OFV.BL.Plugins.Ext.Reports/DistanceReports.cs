/*
 * Computes distances from two sources. The first is card insertions, where each insertion
 * contributes its withdrawal odometer minus its insertion odometer. The second is midnight
 * odometer readings, where distance is the step between successive readings. Each report walks the
 * ids in Selected, queries from the start of FromDate up to Until (midnight after ToDate), and
 * names rows with NameOf. Detailed reports give one row per day, vehicle or insertion; summaries
 * give one row per driver or vehicle.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.BL.Plugins.Ext.Reports.Base;
using Fenmerex.OFV.DA.Plugins.App.Reports;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports
{
    /// <summary>
    ///     Distances from the odometer values of the card insertions (insertion and withdrawal) that began in the period.
    /// </summary>
    internal static class CardInsertions
    {
        /// <summary>
        /// Both odometer columns must hold values for Convert.ToInt32. For example, insertion
        /// 120500 and withdrawal 120730 give 230.
        /// </summary>
        public static int Distance(DataRow insertion)
        {
            return Convert.ToInt32(insertion["OdometerWithdrawal"]) - Convert.ToInt32(insertion["OdometerInsertion"]);
        }

        public static DateTime Day(DataRow insertion)
        {
            // An insertion that runs past midnight counts wholly on the day it began.
            return Convert.ToDateTime(insertion["InsertionTime"]).Date;
        }
    }

    /// <summary>The chosen driver's distance per day and vehicle.</summary>
    [Export(typeof(IDriverDistanceReportDetailed))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DriverDistanceReportDetailed : DriverReportBase, IDriverDistanceReportDetailed
    {
        public DriverDistanceReportDetailed()
            : base("DriverDistanceDetailed")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Driver", "Date", "Vehicle", "StartOdometer", "EndOdometer", "Distance");
            foreach (var driver in Selected)
            {
                // Tuple keys compare by value, so a driver who used two vehicles on one day gets
                // two rows.
                var days = dp.GetCardInsertions(driver, 0, FromDate.Date, Until).Rows.Cast<DataRow>()
                    .GroupBy(r => Tuple.Create(CardInsertions.Day(r), Convert.ToString(r["VRN"])));
                foreach (var day in days)
                {
                    // Start and end are the lowest insertion and highest withdrawal readings, but
                    // Distance sums the insertions. For example, 100→150 and 200→260 give start
                    // 100, end 260 and distance 110, not 160.
                    table.Rows.Add(NameOf(driver), day.Key.Item1, day.Key.Item2, day.Min(r => Convert.ToInt32(r["OdometerInsertion"])),
                        day.Max(r => Convert.ToInt32(r["OdometerWithdrawal"])), day.Sum(r => CardInsertions.Distance(r)));
                }
            }
            return table;
        }
    }

    /// <summary>Each chosen driver's total distance and days driven in the period.</summary>
    [Export(typeof(IDriverDistanceReportSummary))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DriverDistanceReportSummary : DriverReportBase, IDriverDistanceReportSummary
    {
        public DriverDistanceReportSummary()
            : base("DriverDistanceSummary")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Driver", "Days", "Distance");
            foreach (var driver in Selected)
            {
                var insertions = dp.GetCardInsertions(driver, 0, FromDate.Date, Until).Rows.Cast<DataRow>().ToList();
                // A driver with no insertions still gets a row, showing 0 days and 0 distance.
                table.Rows.Add(NameOf(driver), insertions.Select(CardInsertions.Day).Distinct().Count(), insertions.Sum(CardInsertions.Distance));
            }
            return table;
        }
    }

    /// <summary>The chosen vehicle's distance per card insertion.</summary>
    [Export(typeof(IVehicleDistanceReportDetailedCardInsertions))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class VehicleDistanceReportDetailedCardInsertions : VehicleReportBase, IVehicleDistanceReportDetailedCardInsertions
    {
        public VehicleDistanceReportDetailedCardInsertions()
            : base("VehicleDistanceCardInsertions")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Vehicle", "Driver", "InsertionTime", "WithdrawalTime", "StartOdometer", "EndOdometer", "Distance");
            foreach (var vehicle in Selected)
            {
                foreach (DataRow r in dp.GetCardInsertions(0, vehicle, FromDate.Date, Until).Rows)
                {
                    // Each insertion is copied as it stands, with the driver's name taken from the
                    // row itself.
                    table.Rows.Add(NameOf(vehicle), PersonName(r), r["InsertionTime"], r["WithdrawalTime"], r["OdometerInsertion"],
                        r["OdometerWithdrawal"], CardInsertions.Distance(r));
                }
            }
            return table;
        }
    }

    /// <summary>The chosen vehicle's distance per day, between the odometer values at midnight.</summary>
    [Export(typeof(IVehicleDistanceReportDetailMidnightValues))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class VehicleDistanceReportDetailMidnightValues : VehicleReportBase, IVehicleDistanceReportDetailMidnightValues
    {
        public VehicleDistanceReportDetailMidnightValues()
            : base("VehicleDistanceMidnightValues")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Vehicle", "Date", "StartOdometer", "EndOdometer", "Distance");
            foreach (var vehicle in Selected)
            {
                var values = dp.GetMidnightOdometers(vehicle, FromDate.Date, Until).Rows.Cast<DataRow>().ToList();
                // Readings are paired in the order the provider returns them, and each row is
                // dated by the earlier reading. Readings 1000, 1250 and 1400 give two rows, 250
                // and 150; fewer than two readings give no row.
                for (var i = 0; i + 1 < values.Count; i++)
                {
                    int start = Convert.ToInt32(values[i]["Odometer"]), end = Convert.ToInt32(values[i + 1]["Odometer"]);
                    table.Rows.Add(NameOf(vehicle), Convert.ToDateTime(values[i]["OdometerDate"]), start, end, end - start);
                }
            }
            return table;
        }
    }

    /// <summary>Each chosen vehicle's distance over the period, between its first and last midnight values.</summary>
    [Export(typeof(IVehicleDistanceReportSummary))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class VehicleDistanceReportSummary : VehicleReportBase, IVehicleDistanceReportSummary
    {
        public VehicleDistanceReportSummary()
            : base("VehicleDistanceSummary")
        {
        }

        protected override DataTable Compute(ReportsDP dp)
        {
            var table = Table("Vehicle", "StartOdometer", "EndOdometer", "Distance");
            foreach (var vehicle in Selected)
            {
                var values = dp.GetMidnightOdometers(vehicle, FromDate.Date, Until).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Odometer"])).ToList();
                // A vehicle with no readings gets no row; one with a single reading gets a
                // distance of 0.
                if (values.Count > 0)
                {
                    table.Rows.Add(NameOf(vehicle), values.First(), values.Last(), values.Last() - values.First());
                }
            }
            return table;
        }
    }
}
