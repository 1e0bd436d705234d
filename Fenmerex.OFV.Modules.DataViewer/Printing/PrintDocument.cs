/*
 * Builds and prints a fixed document for an activity view, in landscape for one day or portrait
 * for the whole view. The constructor picks a document builder and reads, from the source's UI,
 * whether to skip the print dialog. Print takes the default queue, shows the dialog unless the
 * default printer is forced, and sizes the page from the ticket. It then asks the builder for the
 * document and writes it to the queue as XPS.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Printing;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Printing.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;

namespace Fenmerex.OFV.Modules.DataViewer.Printing
{
    public class PrintDocument<T> : FixedDocument where T : IPrintDocumentType
    {
        /// <summary>
        /// Chosen once by the constructor; the VU constructor supplies a PrintVUDocumentBuilder
        /// carrying the vrn instead of the plain builder.
        /// </summary>
        private readonly PrintDocumentBuilder<T> printDocumentBuilder;

        /// <summary>
        /// When true, Print skips the dialog and uses the default queue and its default ticket.
        /// </summary>
        private bool _useDefaultPrinter = false;

        //Constructor - portrait and landscape layouts
        public PrintDocument(IPrintDocumentSource printDocumentSource, int dayIndex = -1)
        {
            PrintDocumentSource = printDocumentSource;
            printDocumentBuilder = new PrintDocumentBuilder<T>(this);
            DayIndex = dayIndex;

            // Must run after PrintDocumentSource and DayIndex are set, because it reads both.
            UpdateDefaultPrinter();
        }
        //Constructor - portrait and landscape layouts w/ VU number
        public PrintDocument(IPrintDocumentSource printDocumentSource, string vrn, int dayIndex = -1)
        {
            PrintDocumentSource = printDocumentSource;
            DayIndex = dayIndex;
            printDocumentBuilder = new PrintVUDocumentBuilder<T>(this, vrn);

            UpdateDefaultPrinter();
        }


        public IPrintDocumentSource PrintDocumentSource { get; private set; }
        public int DayIndex { get; private set; }

        /// <summary>
        /// Print
        /// </summary>
        public void Print()
        {
            // Starts from the machine's default queue and ticket, which are used as they stand
            // when the dialog is skipped.
            PrintDialog pd = new PrintDialog(){ PrintQueue = LocalPrintServer.GetDefaultPrintQueue() };
            pd.PrintTicket = pd.PrintQueue.DefaultPrintTicket;
            Size pageSize = GetPrintableSize(pd);

            bool? result = false;
            if (!_useDefaultPrinter)
                result = pd.ShowDialog();
            if (result == true || _useDefaultPrinter)
                try
                {
                    // Measured again because the user may have changed the printer or ticket in
                    // the dialog.
                    pageSize = GetPrintableSize(pd);
                    // DayIndex of -1 means the whole view in portrait; any index from 0 up gets a
                    // landscape page for that day, sized to the printable area.
                    FixedDocument doc =
                        DayIndex > -1 ? printDocumentBuilder.BuildLandscapeDocument(pageSize) : printDocumentBuilder.BuildDocument();
                    pd.PrintQueue.CurrentJobSettings.Description = "Dradavik";
                    XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(pd.PrintQueue);
                    // The write is asynchronous, so Print returns before the job has been fully
                    // spooled.
                    writer.WriteAsync(doc, pd.PrintTicket);
                }
                catch (Exception ex)
                {
                    DebugTrace.WriteLine(ex.Message, false, 9999);
                    MessageBox.Show(ex.Message);
                }
        }



        /// <summary>
        /// Uses the ticket's media size when it is set, otherwise the queue's imageable area, and
        /// swaps width and height for landscape.
        /// </summary>
        private Size GetPrintableSize(PrintDialog pd)
        {
            double printableAreaWidth;
            double printableAreaHeight;

            //Check to see if a custom layout
            if (pd.PrintTicket.PageMediaSize.Width != null)
            {
                printableAreaWidth = (double)pd.PrintTicket.PageMediaSize.Width;
                printableAreaHeight = (double)pd.PrintTicket.PageMediaSize.Height;
            }
            else
            {
                PrintQueue pq = pd.PrintQueue;
                PrintCapabilities printCap = pq.GetPrintCapabilities();

                printableAreaWidth = printCap.PageImageableArea.ExtentWidth;
                printableAreaHeight = printCap.PageImageableArea.ExtentHeight;
            }

            Size pageSize = new Size();

            // Sets the ticket's orientation from DayIndex, so the swap below follows the document
            // type and not the user's choice.
            pd.PrintTicket.PageOrientation = DayIndex > -1 ? PageOrientation.Landscape : PageOrientation.Portrait;

            if (pd.PrintTicket != null && pd.PrintTicket.PageOrientation == PageOrientation.Landscape)
            {
                pageSize.Width = printableAreaHeight;
                pageSize.Height = printableAreaWidth;
            }
            else
            {
                pageSize.Width = printableAreaWidth;
                pageSize.Height = printableAreaHeight;
            }

            return pageSize;
        }

        private void UpdateDefaultPrinter()
        {
            if (DayIndex > -1)
            {
                // When DayIndex is 0 or more, the source's chart at that index must be an
                // ActivityDayViewer; otherwise the source itself must be an ActivityViewerHost.
                // Any other type makes the cast throw.
                _useDefaultPrinter = ((ActivityDayViewer)PrintDocumentSource.UIChildrenCharts[DayIndex]).DayTotalsBar.UseDefaultPrinter;
            }
            else
            {
                _useDefaultPrinter = ((ActivityViewerHost)PrintDocumentSource).ParentDialog.DefaultPrinter.IsChecked ?? false;
            }
        }
    }
}
