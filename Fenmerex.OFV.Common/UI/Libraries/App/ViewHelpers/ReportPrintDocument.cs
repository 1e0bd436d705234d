/*
 * Turns every row of the local report's data sources into one text line when printing begins, then
 * draws those lines down the page inside the margins. OnBeginPrint builds the full list and stores
 * one enumerator in _rows. Each OnPrintPage call goes on from the row where the previous page
 * stopped, so OnBeginPrint has to run before the first page. A page ends when the next line would
 * pass the bottom margin or when the rows run out.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;

namespace Fenmerex.OFV.UI.Libraries.App.ViewHelpers
{
    /// <summary>
    ///     Prints a local report without a dialog: the rows of its data sources (tables or lists), one line each,
    ///     a row's values in the data's column order.
    /// </summary>
    public sealed class ReportPrintDocument : PrintDocument
    {
        private readonly LocalReport _report;
        /// <summary>
        /// Shared by OnBeginPrint, which creates it, and OnPrintPage, which advances it across
        /// pages.
        /// </summary>
        private IEnumerator _rows;

        public ReportPrintDocument(LocalReport report)
        {
            _report = report;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            var rows = new ArrayList();
            foreach (var source in _report.DataSources)
            {
                var table = source.Value as DataTable;
                // A DataTable itself is not enumerable, so its Rows collection is used instead.
                // Any other source value that is not an IEnumerable is skipped.
                var items = table != null ? table.Rows : source.Value as IEnumerable;
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        // A row's values are joined with two spaces. For example, a row holding 7
                        // and "Oil" becomes "7  Oil", and a null value joins as an empty string.
                        rows.Add(string.Join("  ", Values(item)));
                    }
                }
            }
            // The list is rebuilt on every print, so printing the same document again starts from
            // the first row.
            _rows = rows.GetEnumerator();
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            {
                float y = e.MarginBounds.Top;
                // A line is drawn only if it fits completely above the bottom margin. For example,
                // with top 100, bottom 1000 and a font height of 15, lines go at y = 100, 115, …
                // 985, which is 60 lines, because 985 + 15 = 1000 still fits.
                while (y + font.Height <= e.MarginBounds.Bottom)
                {
                    if (!_rows.MoveNext())
                    {
                        // With no rows left, HasMorePages is false, and this page is the last one.
                        e.HasMorePages = false;
                        return;
                    }
                    // Formatting with "{0}" turns a null line into an empty string instead of
                    // failing.
                    e.Graphics.DrawString(string.Format("{0}", _rows.Current), font, Brushes.Black, e.MarginBounds.Left, y);
                    y += font.Height;
                }
                // The page is full, so another page is requested. The next call draws from the
                // following row.
                e.HasMorePages = true;
            }
        }

        /// <summary>A table row's values, or an object's property values (the notes), in their order.</summary>
        private static IEnumerable<object> Values(object item)
        {
            var row = item as DataRow;
            // A DataRow gives its ItemArray in column order. Any other object gives the values of
            // its public properties, read by reflection in the order GetProperties returns them.
            return row != null ? row.ItemArray : item.GetType().GetProperties().Select(p => p.GetValue(item, null));
        }
    }
}
