/*
 * Lets the user pick one of the model's available backup dates to restore, then confirms the
 * restore before the wizard moves on. The chosen date is stored on the model rather than here, and
 * DateTime.MinValue means nothing is chosen, which keeps Next disabled. When the wizard calls
 * UpdateModel, a three-way prompt decides whether to back up first or close the wizard. If users
 * are still connected, a second prompt decides whether to stay or close.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
	public sealed class ServerDatabaseRestoreDialogPageViewModel : PageViewModel
	{
		private readonly IRestoreServerDatabase _model;
		private readonly IRestoreServerDatabaseViewContext _pageViewContext;
		private IList<DateTime> _availableBackups;
		private DependencyObject _attachedView;

		public ServerDatabaseRestoreDialogPageViewModel(IRestoreServerDatabase model, IRestoreServerDatabaseViewContext pageViewContext)
		{
			this._pageViewContext = pageViewContext;
			this._model = model;

			this.Description = this._pageViewContext.Description;
			// The CanNext override below ignores this stored value and derives the result from
			// SelectedBackup.
			this.CanNext = this._pageViewContext.CanNext;
			this.CanCancel = this._pageViewContext.CanCancel;
			this.CanFinish = this._pageViewContext.CanFinish;
			this.CanPrevious = this._pageViewContext.CanPrevious;
			// Writes MinValue through to the model, so CanNext starts false until a real date is
			// picked.
			SelectedBackup = DateTime.MinValue;
			AvailableBackups = model.AvailableBackups;
		}

		public DateTime SelectedBackup
		{
			get
			{
				return this._model.SelectedBackup;
			}
			set
			{
				this._model.SelectedBackup = value;
				// CanNext reads the model, so its notification must follow the write;
				// ParentRefresh lets the wizard re-read its button state.
				this.NotifyOfPropertyChange(() => CanNext);
				this.ParentRefresh();
			}
		}

		public IList<DateTime> AvailableBackups
		{
			get
			{
				return this._availableBackups;
			}
			set
			{
				this._availableBackups = value;
				this.NotifyOfPropertyChange(() => AvailableBackups);
			}
		}

		public override bool CanNext
		{
			get
			{
				// No selection (MinValue) gives false; any picked backup date gives true.
				return SelectedBackup != DateTime.MinValue;
			}
		}

		protected override void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);

			// A view that is not a DependencyObject leaves _attachedView null, and null is then
			// passed as the message box owner.
			if (view is DependencyObject)
			{
				this._attachedView = (DependencyObject)view;
			}
		}

		public override void UpdateModel()
		{
			// Yes means back up before restoring, No means restore without a backup, and Cancel
			// closes the wizard.
			var doit = MsgBox.YesNoCancel(Resources.Properties.Fleetviewer.WarningRestoringaDatabaseWillOverwrite, this._attachedView);

			// just close the wizard if they cancel
			if (doit == MessageBoxResult.Cancel)
			{
				EA.Publish(new Common.Libraries.App.Messages.PL.CloseWizardMessage());
				return;
			}

			// if they want to create a backup
			this._model.BackupDatabase = doit == MessageBoxResult.Yes;

			// now check for connected users
			if (!this._model.UsersConnected())
			{
				// With nobody connected, the method returns with the backup flag already set on
				// the model.
				return;
			}

			// people are still connected
			doit = MsgBox.YesNo(Resources.Properties.Fleetviewer.ThereAreCurrentlyUsersConnectedTo, this._attachedView);

			// stay in restore
			if (doit == MessageBoxResult.Yes)
			{
				// Yes keeps the user in the restore; No falls through to closing the wizard.
				return;
			}

			// otherwise cancel the restore.
			EA.Publish(new Common.Libraries.App.Messages.PL.CloseWizardMessage());
		}
	}
}
