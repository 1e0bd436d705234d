/*
 * Previews a report from the IHandlesReports model in an embedded report control and prints it.
 * The constructor localises the definition and loads it into a new control. Data is bound only
 * when the wizard calls Populate, which refills the data sources and fills whichever known
 * parameters the report defines. ReportPreview is set to null and back around changes, raising
 * change notifications each time. Clicking the preview or calling OpenReport hands the same
 * control to a large preview dialog, then restores it with its click handler. Print either asks
 * for a copy count or shows the control's own print dialog.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.UI.Libraries.App.ViewHelpers;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using System.Linq;
using Caliburn.Micro;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
	[SuppressMessage("Composite", "CA1001: Types that own disposable fields should be disposable", Justification = "Used by IoC")]
	public sealed class PagePrintPreviewViewModel : PageViewModel, IPagePrintPreviewViewModel
	{
		private readonly IHandlesReports _model;
		/// <summary>
		/// Holds the localised definition, which LoadReport reads once.
		/// </summary>
		private readonly TextReader _reportReader;
		private readonly IPageViewContext _pageViewContext;
		private SREReportControl _reportPreview;
		private bool _defaultPrinter;

		public bool DefaultPrinter
		{
			get { return _defaultPrinter; }
			set
			{
				_defaultPrinter = value;
				NotifyOfPropertyChange(() => DefaultPrinter);
			}
		}

		public SREReportControl ReportPreview
		{
			get
			{
				return _reportPreview;
			}
			set
			{
				_reportPreview = value;
				NotifyOfPropertyChange(() => ReportPreview);
				ParentRefresh();
			}
		}

		public PagePrintPreviewViewModel(IHandlesReports model, IPageViewContext pageViewContext)
		{
			CanPrevious = true;
			CanFinish = true;
			CanCancel = false;
			// Backup-log standalone reports disable Next; other models leave CanNext at the base
			// value.
			if (model is IBackupLogStandAloneReport)
			{
				CanNext = false;
			}
			DefaultPrinter = true;
			_model = model;
			this._pageViewContext = pageViewContext;
			_reportReader = ViewContexts.ReportPrintPreviewPageViewContext.LocaliseReportDefinition(_model.ReportDefinition);
			// LoadReport sets the backing field directly, so no notification fires here. The
			// control must exist before the subscription on the next line.
			LoadReport();
			ReportPreview.OnControlClick += MyReportClick;
		}

		private void LoadReport()
		{
			var r = new SREReportControl();
			r.Reset();
			r.LocalReport.LoadReportDefinition(_reportReader);
			r.AutoScroll = false;
			r.ShowToolBar = false;
			r.ZoomMode = ZoomMode.PageWidth;
			_reportPreview = r;
		}

		private void RefreshReport()
		{
			var oldr = ReportPreview;
			ReportPreview = null;
			// Clearing first stops repeated Populate calls from piling up duplicate data sources.
			oldr.LocalReport.DataSources.Clear();
			oldr.LocalReport.DataSources.Add(new ReportDataSource(_model.ReportDataSource, _model.GetReportData()));
			// The Notes source always has exactly one row, and a null note becomes an empty
			// string.
			oldr.LocalReport.DataSources.Add(new ReportDataSource("Notes", new List<object> { new {Note = _model.Notes ?? "" }}));
			oldr.LocalReport.EnableExternalImages = true;
			
			// The parameters are read once. Each block below sets a value only when the report
			// defines that parameter, so other reports skip it.
			var ps = oldr.LocalReport.GetParameters();
			if (ps.Where(t => t.Name == "P").Count() > 0)
			{
				// The value is the application base directory followed by an Images folder.
				oldr.LocalReport.SetParameters(new ReportParameter("P", AppDomain.CurrentDomain.BaseDirectory + "\\Images\\",true));
			}

			if (ps.Where(t => t.Name == "CreationDate").Count() > 0)
			{
				// Produces the translated date label followed by today's date in the same day,
				// month and year format.
				var a = string.Format("{0} {1}", Resources.Utils.Translate("ofvDateCreated"), DateTime.Parse(DateTime.Now.ToString()).ToString("dd MMM yyyy").Trim());
				oldr.LocalReport.SetParameters(new ReportParameter("CreationDate", a,true));
			}

			// All three card parameters must exist. Item1 appears in the green and amber texts,
			// and Item2 in the amber and red texts.
			if (ps.Where(t => t.Name == "CardGreenParam").Count() > 0)
			{
				if (ps.Where(t => t.Name == "CardAmberParam").Count() > 0)
				{
					if (ps.Where(t => t.Name == "CardRedParam").Count() > 0)
					{
						var dp = IoC.Get<IBackupReminderDP>();
						var settings = dp.GetReminderReportSettingsFormatted();
						oldr.LocalReport.SetParameters(new ReportParameter("CardGreenParam", String.Format(Resources.Properties.Fleetviewer.ofvDownloadReminderGreen, settings.Item1), true));
						oldr.LocalReport.SetParameters(new ReportParameter("CardAmberParam", String.Format(Resources.Properties.Fleetviewer.ofvDownloadReminderAmber, settings.Item1, settings.Item2), true));
						oldr.LocalReport.SetParameters(new ReportParameter("CardRedParam", String.Format(Resources.Properties.Fleetviewer.ofvDownloadReminderRed, settings.Item2), true));
					}
				}
			}

			// Same pattern for the VU parameters, using Item3 and Item4.
			if (ps.Where(t => t.Name == "VUGreenParam").Count() > 0)
			{
				if (ps.Where(t => t.Name == "VUAmberParam").Count() > 0)
				{
					if (ps.Where(t => t.Name == "VURedParam").Count() > 0)
					{
						var dp = IoC.Get<IBackupReminderDP>();
						var settings = dp.GetReminderReportSettingsFormatted();
						oldr.LocalReport.SetParameters(new ReportParameter("VUGreenParam", String.Format(Resources.Properties.Fleetviewer.ofvDownloadReminderGreen, settings.Item3), true));
						oldr.LocalReport.SetParameters(new ReportParameter("VUAmberParam", String.Format(Resources.Properties.Fleetviewer.ofvDownloadReminderAmber, settings.Item3, settings.Item4), true));
						oldr.LocalReport.SetParameters(new ReportParameter("VURedParam", String.Format(Resources.Properties.Fleetviewer.ofvDownloadReminderRed, settings.Item4), true));
					}
				}
			}
			// Reassigning the filled control raises the notification and parent refresh again.
			ReportPreview = oldr;
		}

		public override void Populate()
		{
			RefreshReport();
			Description = _pageViewContext.Description;
		}

		public override void UpdateModel()
		{
			// Releases the report sandbox only when a control exists.
			if (_reportPreview != null)
			{
				_reportPreview.LocalReport.ReleaseSandboxAppDomain();
			}
		}

		public IEnumerable<IResult> Print()
		{
			// As a Caliburn coroutine, this yields the copy-count dialog and resumes after it
			// closes. A cancelled dialog prints nothing, and otherwise Result is used as the
			// number of copies.
			if (this.DefaultPrinter)
			{
				var dialog = new DialogShellViewModel(new PrintDialogPageViewModel());
				yield return dialog;
				if (!dialog.Cancelled) 
					DoPrint((int) dialog.Result);
			}
			else
			{
				_reportPreview.PrintDialog();
			}
		}

		private void DoPrint(int p)
		{
			var pd = new ReportPrintDocument(_reportPreview.LocalReport)
			{
				PrinterSettings =
				{
					Copies = (short) p
				}
			};
			pd.Print();
		}

		private void MyReportClick(object sender, EventArgs e)
		{
			// The control is taken out of ReportPreview and unsubscribed while the dialog holds
			// it. After Execute returns, it is reset to the compact preview and its click handler
			// is attached again.
			this.ReportPreview = null;
			var r = (SREReportControl)sender;
			r.OnControlClick -= MyReportClick;
			var pp = new LargePrintPreviewDialogViewModel(r, this.Description);
			pp.Execute(null);
			r.ShowToolBar = false;
			r.ZoomMode = ZoomMode.PageWidth;
			this.ReportPreview = r;
			this.ReportPreview.OnControlClick += MyReportClick;
		}

		public void OpenReport()
		{
			// Same steps as MyReportClick, but it takes the current ReportPreview instead of the
			// clicked sender.
			var r = this.ReportPreview;
			this.ReportPreview = null;
			r.OnControlClick -= MyReportClick;
			var pp = new LargePrintPreviewDialogViewModel(r, this.Description);
			pp.Execute(null);
			r.ShowToolBar = false;
			r.ZoomMode = ZoomMode.PageWidth;
			this.ReportPreview = r;
			this.ReportPreview.OnControlClick += MyReportClick;
		}
	}
}
