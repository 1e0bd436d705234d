using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Plugins.App.Exports;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     The common part of the export models: the date range, file format, file or folder path their pages set, and
    ///     the writing of CSV files and of stored download files. The action page runs <see cref="DoAction"/>.
    /// </summary>
    public abstract class ExportModelBase : IPerformAction
    {
        #region Data

        /// <summary>Dates and times in the CSV files.</summary>
        protected const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly Lazy<ExportsDP> _dataProvider = new Lazy<ExportsDP>(() => new ExportsDP());

        private string _fileFormat;

        #endregion

        #region Properties

        /// <summary>Sets the first day of the range.</summary>
        public DateTime FromDate
        {
            set { StartDate = value.Date; }
        }

        /// <summary>Sets the last day of the range (all of it is included).</summary>
        public DateTime ToDate
        {
            set { EndDate = value.Date.AddDays(1); }
        }

        public string FilePath { protected get; set; }

        public string FolderPath { protected get; set; }

        protected DateTime StartDate { get; private set; }

        /// <summary>The day after the range.</summary>
        protected DateTime EndDate { get; private set; }

        protected ExportsDP DataProvider
        {
            get { return _dataProvider.Value; }
        }

        #endregion

        #region Methods

        public abstract void DoAction();

        /// <summary>The file format of the download files: ofvRestOfEurope, ofvSpain or ofvFrance.</summary>
        public void SelectedOption(string option)
        {
            _fileFormat = option;
        }

        /// <summary>Writes the stored download files into the folder, named by the chosen file format.</summary>
        protected void WriteDownloads(IEnumerable<int> downloadIds)
        {
            foreach (var id in downloadIds)
            {
                var file = DataProvider.GetDownloadFile(id);
                var name = Path.GetFileNameWithoutExtension((string)file["FileName"]);
                File.WriteAllBytes(Path.Combine(FolderPath, name + Extension(Convert.ToInt32(file["FileType"]))), (byte[])file["FileData"]);
            }
        }

        /// <summary>Writes a CSV file: the header line, then one line per row.</summary>
        protected static void WriteCsv(string path, IEnumerable<string> header, IEnumerable<IEnumerable<object>> rows)
        {
            File.WriteAllLines(path, new[] { header }.Concat(rows).Select(row => string.Join(",", row.Select(CsvValue))));
        }

        private static string CsvValue(object value)
        {
            var text = value is DateTime ? ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture)
                : Convert.ToString(value is DBNull ? null : value, CultureInfo.InvariantCulture) ?? string.Empty;
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>Spain: .TGD; France: .C1B for a card, .V1B for a vehicle unit; rest of Europe: .DDD.</summary>
        private string Extension(int fileType)
        {
            if (_fileFormat == Fleetviewer.ofvSpain)
            {
                return ".TGD";
            }

            if (_fileFormat == Fleetviewer.ofvFrance)
            {
                return fileType == 0 ? ".C1B" : ".V1B";
            }

            return ".DDD";
        }

        #endregion
    }
}
