using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
    /// <summary>
    ///     Runs a wizard: shows its pages one at a time (Next, Previous, Cancel, Finish), follows the pages'
    ///     auto-advance and auto-previous requests, and moves into the wizards a menu or option page leads to.
    ///     A page is populated each time the wizard moves forward onto it; it is validated and updates the model before the wizard moves on.
    /// </summary>
    public class WizardShellViewModel : Conductor<IPageViewModel>,
        IHandle<AutoAdvanceWizardMessage>,
        IHandle<AutoPreviousWizardMessage>,
        IHandle<CloseWizardMessage>,
        IHandle<RefreshRequestedMessage>,
        IHandle<PageValidationFailedMessage>,
        IHandle<TaskBarMessage>,
        IHandle<DisplayExceptionToUserMessage>,
        IHandle<ReactivateWizardMessage>,
        IHandle<DeactivateWizardMessage>,
        IHandle<IUserNeedsToConfirmWizardStartMessage>
    {
        #region Fields

        private readonly HashSet<IPageViewModel> _populatedPages = new HashSet<IPageViewModel>();
        private WizardDefinitionBase _definition;
        private bool _startConfirmed;
        private bool _showingPage;
        private System.Action _moveWhenShown;
        private bool _wizardVisible = true;
        private string _validationMessage;

        #endregion

        #region Construction

        public WizardShellViewModel(IWizardDefinition wizardDefinition)
        {
            _definition = (WizardDefinitionBase)wizardDefinition;
            DisplayName = Fleetviewer.DradavikFleetViewer;
        }

        #endregion

        #region Properties

        public string Description
        {
            get { return ActiveItem == null ? null : ActiveItem.Description; }
        }

        public bool CanNext
        {
            get { return ActiveItem != null && ActiveItem.CanNext && _definition.HasNext; }
        }

        public bool CanPrevious
        {
            get { return ActiveItem != null && ActiveItem.CanPrevious && _definition.HasPrevious; }
        }

        public bool CanCancel
        {
            get { return ActiveItem != null && ActiveItem.CanCancel; }
        }

        public bool CanFinish
        {
            get { return ActiveItem != null && ActiveItem.CanFinish; }
        }

        /// <summary>False while the wizard's window is hidden behind a window it opened (the data viewer).</summary>
        public bool WizardVisible
        {
            get { return _wizardVisible; }
            private set
            {
                _wizardVisible = value;
                NotifyOfPropertyChange(() => WizardVisible);
            }
        }

        /// <summary>Why the page refused to move on, for the view to show.</summary>
        public string ValidationMessage
        {
            get { return _validationMessage; }
            private set
            {
                _validationMessage = value;
                NotifyOfPropertyChange(() => ValidationMessage);
            }
        }

        /// <summary>The progress to show on the task bar button.</summary>
        public TaskBarMessage TaskBar { get; private set; }

        #endregion

        #region Commands

        public void Next()
        {
            var page = ActiveItem;
            if (page == null || !page.Validate())
            {
                return;
            }
            page.UpdateModel();

            var menu = page as PageWizardsMenuViewModel;
            if (menu != null && menu.SelectedWizard != null && IsRefused(menu.SelectedWizard.Type))
            {
                return;
            }

            _startConfirmed = true;
            var next = _definition.Next(page.NextOption);
            if (next != null && _startConfirmed)
            {
                Show(next, true);
            }
        }

        public void Previous()
        {
            EA.Publish(new WizardPreviousMessage());
            var previous = _definition.Previous(ActiveItem == null ? null : ActiveItem.PreviousOption);
            if (previous != null)
            {
                Show(previous, false);
            }
        }

        public virtual void Cancel()
        {
            EA.Publish(new WizardCancelledMessage());
            DoCompletionAction(GetOnCancel(), false);
        }

        public virtual void Finish()
        {
            var page = ActiveItem;
            if (page == null || !page.Validate())
            {
                return;
            }
            page.UpdateModel();
            EA.Publish(new WizardFinishedMessage());
            DoCompletionAction(GetOnFinish(), GetOnFinishState());
        }

        #endregion

        #region Completion

        /// <summary>True when the page allows the wizard to be cancelled as it stands.</summary>
        protected bool GetOnCancelState()
        {
            return ActiveItem != null && ActiveItem.CancelState;
        }

        /// <summary>
        ///     True when the wizard has finished successfully on its page. A dongle wizard (a dialog wizard) succeeds only
        ///     on a page that reports the key's state: its plain "finished OK" page (after exporting all data) does not.
        /// </summary>
        protected bool GetOnFinishState()
        {
            return ActiveItem != null && ActiveItem.FinishState && !(this is DialogWizardShellViewModel && ActiveItem is PageFinishedOKViewModel);
        }

        protected Action<bool> GetOnCancel()
        {
            return Close;
        }

        protected Action<bool> GetOnFinish()
        {
            return Close;
        }

        protected void DoCompletionAction(Action<bool> action, bool finished)
        {
            action(finished);
        }

        #endregion

        #region Message handlers

        public void Handle(AutoAdvanceWizardMessage message)
        {
            WhenShown(Next);
        }

        public void Handle(AutoPreviousWizardMessage message)
        {
            WhenShown(Previous);
        }

        /// <summary>A page that moves on while it is being activated moves on once it is the active page.</summary>
        private void WhenShown(System.Action move)
        {
            if (_showingPage)
            {
                _moveWhenShown = move;
                return;
            }
            move();
        }

        public void Handle(CloseWizardMessage message)
        {
            Close(false);
        }

        public void Handle(RefreshRequestedMessage message)
        {
            Refresh();
        }

        public void Handle(PageValidationFailedMessage message)
        {
            ValidationMessage = message.Message;
        }

        public void Handle(TaskBarMessage message)
        {
            TaskBar = message;
            NotifyOfPropertyChange(() => TaskBar);
        }

        public void Handle(DisplayExceptionToUserMessage message)
        {
            message.Handled = true;
            ShowPage(new PageAnExceptionHasOccurredViewModel(message));
        }

        public void Handle(ReactivateWizardMessage message)
        {
            WizardVisible = true;
        }

        public void Handle(DeactivateWizardMessage message)
        {
            WizardVisible = false;
        }

        /// <summary>
        ///     A wizard being started asks the user first; a no keeps the wizard where it is.
        /// </summary>
        public void Handle(IUserNeedsToConfirmWizardStartMessage message)
        {
            _startConfirmed = ConfirmStart(message.Message);
        }

        #endregion

        #region Screen

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ShowPage(_definition.CurrentPage);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            EA.Subscribe(this);
            EA.Publish(new WizardStatusMessage(true));
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            if (close)
            {
                EA.Unsubscribe(this);
                EA.Publish(new WizardStatusMessage(false));
            }
        }

        #endregion

        #region Helpers

        protected virtual bool ConfirmStart(string message)
        {
            return MsgBox.YesNo(message, null) == MessageBoxResult.Yes;
        }

        /// <summary>
        ///     An admin-only wizard is refused, with the admin-only dialog, to a user not in the admin role.
        /// </summary>
        private static bool IsRefused(Type wizard)
        {
            if (!Attribute.IsDefined(wizard, typeof(AdminOnlyAttribute)) || Thread.CurrentPrincipal.IsInRole(UserType.Admin.ToString()))
            {
                return false;
            }
            WM.ShowDialog(new AdminOnlyDialogViewModel());
            return true;
        }

        private void Show(Tuple<IWizardDefinition, IPageViewModel> wizardPage, bool forward)
        {
            _definition = (WizardDefinitionBase)wizardPage.Item1;
            ShowPage(wizardPage.Item2, forward);
        }

        private void ShowPage(IPageViewModel page, bool forward = false)
        {
            ValidationMessage = null;
            if (_populatedPages.Add(page) || forward)
            {
                page.Populate();
            }
            page.InitialisationAction();
            _showingPage = true;
            ChangeActiveItem(page, false);
            _showingPage = false;
            Refresh();
            var move = _moveWhenShown;
            _moveWhenShown = null;
            if (move != null)
            {
                move();
            }
        }

        private void Close(bool dialogResult)
        {
            TryClose(dialogResult);
        }

        #endregion
    }
}
