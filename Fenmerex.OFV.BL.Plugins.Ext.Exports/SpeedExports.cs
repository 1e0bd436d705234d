using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     Exports the chosen vehicle's speed records in the date range to a CSV file: per minute, its time and the
    ///     speed of each second.
    /// </summary>
    [Export(typeof(IExportSpeedRecordsToCsvFile))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportSpeedRecordsToCsvFile : ItemExportBase<IVehicleDTO>, IExportSpeedRecordsToCsvFile
    {
        public override void DoAction()
        {
            WriteCsv(
                FilePath,
                new[] { "Time" }.Concat(Enumerable.Range(0, 60).Select(second => "Speed " + second)),
                DataProvider.GetSpeedRecords(SelectedIds.Single(), StartDate, EndDate).Rows.Cast<DataRow>()
                    .Select(row => new[] { row["SpeedDateTime"] }.Concat(((string)row["SpeedData"]).Split(','))));
        }
    }
}
