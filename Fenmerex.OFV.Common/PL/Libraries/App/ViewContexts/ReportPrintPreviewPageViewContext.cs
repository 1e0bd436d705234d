using System;
using System.IO;
using System.Text.RegularExpressions;
using Fenmerex.OFV.Resources;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts
{
    public static class ReportPrintPreviewPageViewContext
    {
        /// <summary>
        ///     Reads a report definition (.rdlc, relative to the program's folder) with each ${Key} replaced by its text.
        /// </summary>
        public static TextReader LocaliseReportDefinition(string reportDefinition)
        {
            var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, reportDefinition));
            return new StringReader(Regex.Replace(text, @"\$\{(\w+)\}", m => m.Groups[1].Value.Translate()));
        }
    }
}
