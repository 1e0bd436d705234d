/*
 * Reads the records of the selected special download, groups them by their RecordType column and
 * writes them as CSV through the inherited WriteCsv. Each of the four exported parts fixes
 * RecordType. A value of 0, 1 or 2 writes only that group to FilePath. Null writes each type
 * present to its own file in FolderPath, named from the download's file name. Each CSV row is the
 * record's time followed by the comma-separated parts of its value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     Exports the records of one of the chosen vehicle's special downloads to CSV: those of the export's record type
    ///     to the chosen file, or (<see cref="RecordType"/> null) each type's to its own file in the chosen folder.
    /// </summary>
    public abstract class SpecialDownloadExport : DownloadExportBase<IVehicleDTO>
    {
        /// <summary>Per record type (0 vehicle speed, 1 engine speed, 2 D1/D2 status): its name and value columns.</summary>
        private static readonly string[][] RecordColumns =
        {
            new[] { "VehicleSpeed", "Speed (km/h)" }, new[] { "EngineSpeed", "Engine speed (rpm)" }, new[] { "D1D2Status", "D1", "D2" }
        };

        protected override int FileType
        {
            get { return 2; }
        }

        protected abstract int? RecordType { get; }

        public override void DoAction()
        {
            // A lookup gives an empty sequence for a key it lacks, so a single-type export still
            // calls WriteRecords, with no rows, when the download has none of its type.
            var records = DataProvider.GetSpecialDownloadRecords(SelectedDownload).Rows.Cast<DataRow>().ToLookup(row => Convert.ToInt32(row["RecordType"]));
            if (RecordType != null)
            {
                WriteRecords(FilePath, RecordType.Value, records[RecordType.Value]);
                return;
            }

            var name = Path.GetFileNameWithoutExtension((string)DataProvider.GetDownloadFile(SelectedDownload)["FileName"]);
            foreach (var type in records)
            {
                // For example, a download file named ABC123.ddd with type 1 records produces
                // ABC123_EngineSpeed.csv. Only the types actually present get a file. A record
                // type outside 0 to 2 has no entry in RecordColumns.
                WriteRecords(Path.Combine(FolderPath, name + "_" + RecordColumns[type.Key][0] + ".csv"), type.Key, type);
            }
        }

        private static void WriteRecords(string path, int recordType, IEnumerable<DataRow> rows)
        {
            // Skip(1) drops the type name, so the headings are Time plus the value columns. A type
            // 2 value of "1,0" becomes the row time, "1", "0" under Time, D1, D2. Nothing checks
            // that the number of parts matches the number of headings.
            WriteCsv(path, new[] { "Time" }.Concat(RecordColumns[recordType].Skip(1)),
                rows.Select(row => new[] { row["RecordTime"] }.Concat(((string)row["RecordValue"]).Split(','))));
        }
    }

    /// <summary>
    /// NonShared gives each import its own instance, so selections and paths are not shared between
    /// exports.
    /// </summary>
    [Export(typeof(IExportSpecialDownloadVehicleSpeedDataToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportSpecialDownloadVehicleSpeedDataToCsv : SpecialDownloadExport, IExportSpecialDownloadVehicleSpeedDataToCsv
    {
        protected override int? RecordType
        {
            get { return 0; }
        }
    }

    [Export(typeof(IExportSpecialDownloadEngineSpeedDataToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportSpecialDownloadEngineSpeedDataToCsv : SpecialDownloadExport, IExportSpecialDownloadEngineSpeedDataToCsv
    {
        protected override int? RecordType
        {
            get { return 1; }
        }
    }

    [Export(typeof(IExportSpecialDownloadD1D2StatusToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportSpecialDownloadD1D2StatusToCsv : SpecialDownloadExport, IExportSpecialDownloadD1D2StatusToCsv
    {
        protected override int? RecordType
        {
            get { return 2; }
        }
    }

    /// <summary>
    /// A null RecordType sends DoAction down the one-file-per-type path.
    /// </summary>
    [Export(typeof(IExportSpecialDownloadMultipleToCsv))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportSpecialDownloadMultipleToCsv : SpecialDownloadExport, IExportSpecialDownloadMultipleToCsv
    {
        protected override int? RecordType
        {
            get { return null; }
        }
    }
}
