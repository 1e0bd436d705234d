using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Fenmerex.OFV.UI.Libraries.App.ViewHelpers
{
    /// <summary>
    ///     The report viewer of the preview pages; a click anywhere on it raises OnControlClick (to enlarge the preview).
    /// </summary>
    public class SREReportControl : ReportViewer
    {
        public event EventHandler OnControlClick;

        public SREReportControl()
        {
            Click += RaiseControlClick;
            ControlAdded += (sender, e) => e.Control.Click += RaiseControlClick;
        }

        private void RaiseControlClick(object sender, EventArgs e)
        {
            var handler = OnControlClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
