/*
 * Writes every record of the selected drivers or vehicles from the provider's events-and-faults
 * query to a CSV file. Each record becomes one line: a "Fault" or "Event" label, the translated
 * resource key, the times, the card, the registration and the speeds. The two sealed classes fix
 * the item type and register as NonShared MEF exports. Database nulls, such as missing speeds, are
 * written as empty fields by the shared CSV writer.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.Resources;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     Exports the events and faults of the chosen driver (from cards) or vehicle (from vehicle units) that start in
    ///     the date range to a CSV file, one line per record.
    /// </summary>
    public abstract class EventsAndFaultsExport<TItem> : ItemExportBase<TItem> where TItem : IIdentifiable
    {
        public override void DoAction()
        {
            // Unlike the activity export, this applies no extra start-date filter: rows are
            // written exactly as the provider returns them for the range.
            WriteCsv(
                FilePath,
                new[] { "Event or fault", "Type", "Start", "End", "Driver card number", "VRN", "Maximum speed", "Average speed" },
                SelectedIds.SelectMany(id => DataProvider.GetEventsAndFaults(EntityType, id, StartDate, EndDate).Rows.Cast<DataRow>())
                    .Select(row => new[]
                    {
                        Convert.ToBoolean(row["IsFault"]) ? "Fault" : "Event", ((string)row["EventFaultResKey"]).Translate(), row["StartTime"],
                        row["EndTime"], row["DriverCardNumber"], row["VRN"], row["MaxSpeed"], row["AverageSpeed"]
                    }));
        }
    }

    /// <summary>
    /// NonShared: each import creates a new instance.
    /// </summary>
    [Export(typeof(IExportEventsAndFaultsForVehicleToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportEventsAndFaultsForVehicleToCsv : EventsAndFaultsExport<IVehicleDTO>, IExportEventsAndFaultsForVehicleToCsv
    {
    }

    [Export(typeof(IExportEventsAndFaultsForDriverToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportEventsAndFaultsForDriverToCsv : EventsAndFaultsExport<IDriverDTO>, IExportEventsAndFaultsForDriverToCsv
    {
    }
}
