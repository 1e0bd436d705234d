// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, not served): holds the report definition, data sources and parameters it is given; it renders nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode
    {
        FullPage,
        PageWidth,
        Percent
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Values = new List<string> { value };
            Visible = visible;
        }

        public string Name { get; set; }

        public List<string> Values { get; private set; }

        public bool Visible { get; set; }
    }

    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public sealed class RenderingExtension
    {
        internal RenderingExtension(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    ///     A report processed on this machine: its definition (RDL text), data sources and parameter values.
    /// </summary>
    public sealed class LocalReport
    {
        private readonly Dictionary<string, ReportParameter> _parameters = new Dictionary<string, ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportDefinition { get; private set; }

        public ReportDataSourceCollection DataSources { get; private set; }

        public bool EnableExternalImages { get; set; }

        public IDictionary<string, ReportParameter> Parameters
        {
            get { return _parameters; }
        }

        public void LoadReportDefinition(TextReader reader)
        {
            ReportDefinition = reader.ReadToEnd();
        }

        /// <summary>
        ///     The parameters the definition declares (its ReportParameter elements).
        /// </summary>
        public IList<ReportParameterInfo> GetParameters()
        {
            if (string.IsNullOrEmpty(ReportDefinition))
            {
                return new List<ReportParameterInfo>();
            }
            var document = System.Xml.Linq.XDocument.Parse(ReportDefinition);
            return document.Descendants().Where(e => e.Name.LocalName == "ReportParameter")
                .Select(e => new ReportParameterInfo((string)e.Attribute("Name"))).ToList();
        }

        public void SetParameters(ReportParameter parameter)
        {
            // Replaces any parameter of the same name without checking the definition, whereas the
            // real LocalReport rejects a name the report does not declare.
            _parameters[parameter.Name] = parameter;
        }

        /// <summary>
        /// Does nothing here; the real method unloads the sandbox application domain used for
        /// report processing.
        /// </summary>
        public void ReleaseSandboxAppDomain()
        {
        }
    }

    /// <summary>
    ///     The viewer control: a tool strip with the real viewer's item names above an empty page.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private static readonly string[] ToolStripItemNames =
        {
            "FirstPage", "PreviousPage", "CurrentPage", "labelOf", "TotalPages", "NextPage", "LastPage", "back", "Stop", "Refresh",
            "Print", "PrintPreview", "PageSetup", "zoom", "textToFind", "find", "FindNext"
        };

        private readonly ToolStrip _toolStrip;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            _toolStrip = new ToolStrip { Name = "toolStrip1" };
            foreach (var name in ToolStripItemNames)
            {
                _toolStrip.Items.Add(new ToolStripButton { Name = name });
            }
            var export = new ToolStripDropDownButton { Name = "Export" };
            export.DropDownItems.Add(new ToolStripMenuItem { Tag = new RenderingExtension("Excel") });
            export.DropDownItems.Add(new ToolStripMenuItem { Tag = new RenderingExtension("PDF") });
            _toolStrip.Items.Add(export);
            Controls.Add(_toolStrip);
            ZoomPercent = 100;
        }

        public LocalReport LocalReport { get; private set; }

        public bool ShowToolBar
        {
            get { return _toolStrip.Visible; }
            set { _toolStrip.Visible = value; }
        }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; }

        /// <summary>
        /// Only swaps in an empty LocalReport, while the real Reset returns the whole control to
        /// its defaults.
        /// </summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
        }

        /// <summary>
        /// Shows a plain print dialog and prints nothing, unlike the real viewer, which prints the
        /// rendered report.
        /// </summary>
        public DialogResult PrintDialog()
        {
            using (var dialog = new PrintDialog())
            {
                return dialog.ShowDialog();
            }
        }
    }
}
