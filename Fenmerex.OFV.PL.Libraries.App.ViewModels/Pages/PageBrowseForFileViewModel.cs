/*
 * Wizard page that asks for a backup file location through an IFileBrowser resolved from IoC. The
 * constructor builds the page description from the desktop backup data provider and names the
 * first recorded backup date when there is one. Browse configures the browser, attaches the
 * completion handler once and runs it against the loaded view. An OK result stores the path and
 * enables Next, and UpdateModel copies that path to the model.
 */
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
	using System;
	using System.Data;

	public sealed class PageBrowseForFileViewModel : PageViewModel, IHandlesABrowserDialog
	{
		private readonly IRequiresFilePath _model;
		private readonly IFileBrowserPageViewContext _pageViewContext;
		private IDesktopBackupDP _deskbakDP;
		private DependencyObject _attachedView;
		private string _selectedFile;

		/// <summary>
		/// Resolved when the instance is created, before the constructor body runs, and reused by
		/// every Browse call.
		/// </summary>
		IFileBrowser fb = Common.Libraries.App.CaliburnMicroExtensions.IoC.Get<IFileBrowser>();

		public PageBrowseForFileViewModel(IRequiresFilePath model, IFileBrowserPageViewContext pageViewContext, IDesktopBackupDP provider)
		{
			_model = model;
			CanPrevious = true;
			CanNext = false;
			_pageViewContext = pageViewContext;
			_deskbakDP = provider;

			// Must come after _deskbakDP is assigned, because GetDesktopBackups reads it.
			Description = GetDesktopBackups(); 
		}

		public string SelectedFile
		{
			get
			{
				return _selectedFile;
			}
			set
			{
				_selectedFile = value;
				NotifyOfPropertyChange(() => SelectedFile);
			}
		}

		private void FileBrowserCompleted(object sender, ResultCompletionEventArgs e)
		{
			// Any result other than OK leaves SelectedFile and CanNext unchanged, so Next stays
			// disabled until a file is accepted.
			if (fb.Result != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			this.SelectedFile = fb.FilePath;
			this.CanNext = true;
			this.ParentRefresh();
		}

		protected override void OnViewLoaded(object view)
		{
			if (view is DependencyObject)
			{
				this._attachedView = (DependencyObject)view;
			}
		}

		public void SetupDialogBox()
		{
			fb.SetDefaultExtension(".SBF").SetFilter(Resources.Properties.Fleetviewer.FenmerexBackupFileSbfSbf).SetTitle(Description);
			// Removing the handler before adding it keeps one subscription even when this runs
			// repeatedly.
			fb.Completed -= FileBrowserCompleted;
			fb.Completed += FileBrowserCompleted;
		}

		public void Browse()
		{
			fb.SetDefaultExtension(".SBF").SetFilter(Resources.Properties.Fleetviewer.FenmerexBackupFileSbfSbf).SetTitle(Description);
			fb.Completed -= FileBrowserCompleted;
			fb.Completed += FileBrowserCompleted;
			fb.Execute(new ActionExecutionContext()
			{
				View = this._attachedView
			});
		}

		public override void UpdateModel()
		{
			_model.FilePath = SelectedFile; 
		}

		public string GetDesktopBackups()
		{
			DataTable dt = _deskbakDP.GetDesktopBackups();
			int qty = dt.Rows.Count;

			// produce display message
			if (qty > 0 && dt.Rows[0]["backup_date"].ToString() != string.Empty)
			{
				// Formats the date as a two-digit day, abbreviated month and four-digit year after
				// the prompt text.
				return String.Format("{0} {1}", Resources.Properties.Fleetviewer.PleaseSelectTheFileLocationFor, DateTime.Parse(dt.Rows[0]["backup_date"].ToString()).ToString("dd MMM yyyy").Trim());
			}
			return Resources.Properties.Fleetviewer.FileLocationFirstBackup;
		}
	}
}
