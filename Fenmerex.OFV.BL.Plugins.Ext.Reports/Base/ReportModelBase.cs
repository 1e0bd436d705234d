using System;
using System.Data;
using System.IO;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.DA.Plugins.App.Reports;

namespace Fenmerex.OFV.BL.Plugins.Ext.Reports.Base
{
    /// <summary>
    ///     A report: its definition (Reports\&lt;name&gt;.rdlc beside the program), its data source (named after the
    ///     report), the notes and the chosen dates. The data is computed when the preview asks for it.
    /// </summary>
    public abstract class ReportModelBase : IReport
    {
        private readonly string _name;

        protected ReportModelBase(string name)
        {
            _name = name;
        }

        public string Notes { get; set; }

        public DateTime FromDate { get; set; }

        /// <summary>The last chosen day.</summary>
        public DateTime ToDate { get; set; }

        /// <summary>The end of the period: the end of the last chosen day.</summary>
        protected DateTime Until
        {
            get { return ToDate.Date.AddDays(1); }
        }

        public string ReportDefinition
        {
            get { return Path.Combine("Reports", _name + ".rdlc"); }
        }

        public string ReportDataSource
        {
            get { return _name; }
        }

        public object GetReportData()
        {
            return Compute(new ReportsDP());
        }

        protected abstract DataTable Compute(ReportsDP dp);

        /// <summary>A driver's name as the lists show it: forenames and surname.</summary>
        protected static string PersonName(DataRow row)
        {
            return string.Join(" ", new[] { row["Forenames"] as string, row["Surname"] as string }).Trim();
        }

        /// <summary>An empty table with the report's fields.</summary>
        protected DataTable Table(params string[] columns)
        {
            var table = new DataTable(_name);
            foreach (var column in columns)
            {
                table.Columns.Add(column, typeof(object));
            }
            return table;
        }
    }
}
