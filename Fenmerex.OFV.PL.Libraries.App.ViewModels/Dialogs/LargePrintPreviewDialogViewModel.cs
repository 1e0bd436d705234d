/*
 * Hosts a report viewer control as a modal print-preview dialog that runs as a step of a
 * Caliburn.Micro coroutine. The constructor sets up the control it is given and stores it through
 * ReportPreview. It then finds the control's inner tool strip and replaces item captions and
 * tooltips with localized resource strings. Execute shows the dialog through the window manager
 * and raises Completed once it returns, so the coroutine can continue. The Export drop-down gets a
 * handler that relabels its format entries each time it opens.
 */
namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    using System;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using Caliburn.Micro;

    using Microsoft.Reporting.WinForms;

    using Fenmerex.OFV.UI.Libraries.App.ViewHelpers;
    using Fenmerex.OFV.Resources.Properties;

    /// <summary>
    /// Class <see cref="LargePrintPreviewDialogViewModel" />.
    /// </summary>
    public sealed class LargePrintPreviewDialogViewModel : Caliburn.Micro.Screen, IResult
    {
        #region Constants and Fields

        /// <summary>
        /// The report preview.
        /// </summary>
        private SREReportControl _reportPreview;

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [completed].
        /// </summary>
        public event EventHandler<ResultCompletionEventArgs> Completed = delegate { };

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the tool strip.
        /// </summary>
        /// <value>The tool strip.</value>
        public ToolStrip ToolStrip { get; set; }

        /// <summary>
        /// Gets or sets the report preview.
        /// </summary>
        /// <value>The report preview.</value>
        public SREReportControl ReportPreview
        {
            get
            {
                return this._reportPreview;
            }

            set
            {
                this._reportPreview = value;
                // The change notification lets a bound view pick up a replaced control. The
                // constructor relies on this setter to fill _reportPreview before it looks up the
                // tool strip.
                this.NotifyOfPropertyChange(() => this.ReportPreview);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LargePrintPreviewDialogViewModel"/> class.
        /// </summary>                        
        /// <param name="report">The report.</param>
        /// <param name="title">The title.</param>
        public LargePrintPreviewDialogViewModel(SREReportControl report, string title)
        {
            // Shows the control's own toolbar and opens the preview fitted to a whole page at 100
            // percent.
            report.ShowToolBar = true;
            report.ZoomMode = ZoomMode.FullPage;
            report.ZoomPercent = 100;

            report.Width = 1;
            report.Height = 1;

            this.Title = title;
            this.ReportPreview = report;

            // This line reads _reportPreview, so it must come after the ReportPreview assignment
            // above. Controls.Find with true searches every nested child control for the name
            // "toolStrip1", and the first match is cast to ToolStrip.
            this.ToolStrip = (ToolStrip)this._reportPreview.Controls.Find("toolStrip1", true)[0];

            if (this.ToolStrip != null)
            {
                this.CustomToolTipsItems();
            }
        }
        #endregion

        #region Implementation of IResult

        /// <summary>
        /// Executes the result using the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Execute(CoroutineExecutionContext context)
        {
            // Resolves the window manager from the IoC container. ShowDialog shows this view model
            // modally, so Completed below is raised only after the dialog closes.
            var windowManager = IoC.Get<IWindowManager>();
            windowManager.ShowDialog(this);

            // Completed starts out as an empty delegate, so it can be invoked without a null check
            // even when nothing has subscribed. Raising it tells the coroutine to move on to its
            // next result.
            this.Completed(this, new ResultCompletionEventArgs());
        }
        #endregion

        /// <summary>
        /// Looks up each tool strip item by name and assigns resource text. The labelOf, find and
        /// FindNext items also get their visible Text replaced, while the others only get a new
        /// tooltip.
        /// </summary>
        public void CustomToolTipsItems()
        {
            if (this.ToolStrip != null)
            {

                this.ToolStrip.Items["labelOf"].Text = Resources.Properties.Fleetviewer.Of;
                this.ToolStrip.Items["FirstPage"].ToolTipText = Resources.Properties.Fleetviewer.FirstPage;
                this.ToolStrip.Items["PreviousPage"].ToolTipText = Resources.Properties.Fleetviewer.PreviousPage;
                this.ToolStrip.Items["CurrentPage"].ToolTipText = Resources.Properties.Fleetviewer.CurrentPage;
                this.ToolStrip.Items["NextPage"].ToolTipText = Resources.Properties.Fleetviewer.NextPage;
                this.ToolStrip.Items["LastPage"].ToolTipText = Resources.Properties.Fleetviewer.LastPage;
                this.ToolStrip.Items["Stop"].ToolTipText = Resources.Properties.Fleetviewer.Stop;
                this.ToolStrip.Items["Refresh"].ToolTipText = Resources.Properties.Fleetviewer.Refresh;
                this.ToolStrip.Items["Print"].ToolTipText = Resources.Properties.Fleetviewer.Print;
                this.ToolStrip.Items["PrintPreview"].ToolTipText = Resources.Properties.Fleetviewer.PrintPreview;
                this.ToolStrip.Items["PageSetup"].ToolTipText = Resources.Properties.Fleetviewer.PageSetup;
                this.ToolStrip.Items["Export"].ToolTipText = Resources.Properties.Fleetviewer.Export;
                this.ToolStrip.Items["zoom"].ToolTipText = Resources.Properties.Fleetviewer.ZoomMode;

                
                this.ToolStrip.Items["find"].ToolTipText = Resources.Properties.Fleetviewer.Find;
                this.ToolStrip.Items["find"].Text = Resources.Properties.Fleetviewer.Find;

                this.ToolStrip.Items["FindNext"].ToolTipText = Resources.Properties.Fleetviewer.FindNext;
                this.ToolStrip.Items["FindNext"].Text = Resources.Properties.Fleetviewer.ofvNext;

                this.ToolStrip.Items["textToFind"].ToolTipText = Resources.Properties.Fleetviewer.textToFind;

                this.ToolStrip.Items["TotalPages"].ToolTipText = Resources.Properties.Fleetviewer.TotalPages;

                this.ToolStrip.Items["back"].ToolTipText = Resources.Properties.Fleetviewer.ofvrptBackToParentReport;

                // The Export item is wired for relabelling only when it is a drop-down button. Any
                // other item type ends the method here without a handler.
                var exportButton = this.ToolStrip.Items["Export"] as ToolStripDropDownButton;
                if (exportButton == null)
                {
                    return;
                }

                // The handler runs on every opening, so the format labels are applied again each
                // time the menu is shown, not just once.
                exportButton.DropDownOpened += this.OnExportOpened;                
            }
        }

        private void OnExportOpened(object sender, EventArgs e)
        {
            if (sender is ToolStripDropDownButton)
            {
                var button = (ToolStripDropDownButton)sender;

                foreach (var reportItem in button.DropDownItems)
                {
                    // Each drop-down entry's Tag is read as its rendering extension. Entries whose
                    // Tag is null keep their caption and are skipped.
                    var extension = (RenderingExtension)((ToolStripItem)(reportItem)).Tag;
                    if (null == extension)
                    {
                        continue;
                    }

                    // Matching uses the extension's Name. Only Excel, PDF and WORD get localized
                    // text, and any other format keeps the caption it already has.
                    switch (extension.Name)
                    {
                        case "Excel":
                            ((ToolStripItem)(reportItem)).Text = Resources.Properties.Fleetviewer.Excel;
                            break;
                        case "PDF":
                            ((ToolStripItem)(reportItem)).Text = Resources.Properties.Fleetviewer.PDF;
                            break;
                        case "WORD":
                            ((ToolStripItem)(reportItem)).Text = Resources.Properties.Fleetviewer.MSWORD;
                            break;
                    }
                      
                }
            }
        }
    }
}
