/*
 * Writes activity data to CSV through the shared ItemExportBase and the CSV writer. The generic
 * export flattens every selected driver's or vehicle's activity rows into one line each, and the
 * two sealed classes only fix the item type and register themselves as MEF exports. The totals
 * export walks each driver's rows instead. It cuts every activity at midnight and adds the minutes
 * to a per-day array indexed by activity type, then writes one line per driver and day. NonShared
 * creation gives each import its own instance, so the dates, paths and selections set on one
 * export never leak into another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     Exports the activities of the chosen driver (card and manual entries) or vehicle (vehicle unit data) that
    ///     start in the date range to a CSV file, one line per activity.
    /// </summary>
    public abstract class ActivitiesExport<TItem> : ItemExportBase<TItem> where TItem : IIdentifiable
    {
        /// <summary>The activity types by ActivityTypeID.</summary>
        internal static readonly string[] ActivityNames = { "Break/Rest", "Available", "Work", "Drive", "Ferry", "Out of scope" };

        public override void DoAction()
        {
            // Lines follow the order of the selected ids, then the provider's row order for each
            // id.
            WriteCsv(
                FilePath,
                new[] { "Driver card number", "Forenames", "Surname", "VRN", "VIN", "Slot", "Activity", "Start", "End", "Minutes" },
                SelectedIds.SelectMany(id => DataProvider.GetActivities(EntityType, id, StartDate, EndDate).Rows.Cast<DataRow>())
                    .Where(row => (DateTime)row["StartTime"] >= StartDate)
                    .Select(row => new[]
                    {
                        row["DriverCardNumber"], row["DriverForenames"], row["DriverSurname"], row["VRN"], row["VIN"],
                        Convert.ToBoolean(row["Slot"]) ? "Crew" : "Driver", ActivityNames[Convert.ToInt32(row["ActivityTypeID"])],
                        row["StartTime"], row["EndTime"], (int)((DateTime)row["EndTime"] - (DateTime)row["StartTime"]).TotalMinutes
                    }));
        }
    }

    /// <summary>
    /// NonShared: each import creates a new instance.
    /// </summary>
    [Export(typeof(IExportActivitiesForVehicleToCsvFile))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportActivitiesForVehicleToCsvFile : ActivitiesExport<IVehicleDTO>, IExportActivitiesForVehicleToCsvFile
    {
    }

    [Export(typeof(IExportActivitiesForDriverToCsvFile))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportActivitiesForDriverToCsvFile : ActivitiesExport<IDriverDTO>, IExportActivitiesForDriverToCsvFile
    {
    }

    /// <summary>
    ///     Exports the chosen drivers' activity totals to a CSV file: per driver and day of the range, the minutes of
    ///     each activity type (an activity over midnight counts towards both days, one begun before the range from its start).
    /// </summary>
    [Export(typeof(IExportDriverActivityTotalsToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportDriverActivityTotalsToCsv : ItemExportBase<IDriverDTO>, IExportDriverActivityTotalsToCsv
    {
        public override void DoAction()
        {
            var lines = new List<object[]>();
            foreach (var id in SelectedIds)
            {
                // Rows of one driver only; the first row also supplies that driver's card number
                // and names below.
                var rows = DataProvider.GetActivities(EntityType, id, StartDate, EndDate).Rows.Cast<DataRow>().ToList();
                // The sorted keys make each driver's lines come out in date order.
                var days = new SortedDictionary<DateTime, double[]>();
                foreach (var row in rows)
                {
                    // A start before the range is moved to its first day, so only minutes inside
                    // the range are counted.
                    var start = (DateTime)row["StartTime"] < StartDate ? StartDate : (DateTime)row["StartTime"];
                    var end = (DateTime)row["EndTime"];
                    // An end at or before the start gives no minutes. Example: 22:30 to 01:15 next
                    // day adds 90 minutes to the first day (22:30 to 00:00), then 75 minutes to
                    // the next (00:00 to 01:15).
                    while (start < end)
                    {
                        var dayEnd = start.Date.AddDays(1);
                        var partEnd = end < dayEnd ? end : dayEnd;
                        // EndDate is the day after the range, so parts on or after it are skipped,
                        // but the loop still advances to the activity's end.
                        if (start.Date < EndDate)
                        {
                            if (!days.ContainsKey(start.Date))
                            {
                                // Created only for days with at least one part, so days without
                                // activity get no line.
                                days[start.Date] = new double[ActivitiesExport<IDriverDTO>.ActivityNames.Length];
                            }

                            // Fractions are kept while summing and only rounded on output, where
                            // Math.Round uses banker's rounding (2.5 becomes 2, 3.5 becomes 4).
                            days[start.Date][Convert.ToInt32(row["ActivityTypeID"])] += (partEnd - start).TotalMinutes;
                        }

                        start = partEnd;
                    }
                }

                // When a driver has no rows, days is empty and the lambda below never runs, so
                // that driver simply adds no lines.
                var driver = rows.FirstOrDefault();
                lines.AddRange(days.Select(day => new object[] { driver["DriverCardNumber"], driver["DriverForenames"], driver["DriverSurname"], day.Key.ToString("yyyy-MM-dd") }
                    .Concat(day.Value.Select(minutes => (object)(int)Math.Round(minutes))).ToArray()));
            }

            // The activity columns follow ActivityNames order, matching the index used for the
            // per-day arrays.
            WriteCsv(FilePath, new[] { "Driver card number", "Forenames", "Surname", "Date" }.Concat(ActivitiesExport<IDriverDTO>.ActivityNames), lines);
        }
    }
}
