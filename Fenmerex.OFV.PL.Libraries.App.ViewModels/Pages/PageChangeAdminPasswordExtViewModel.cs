/*
 * Lets the wizard skip the admin password page when the stored password is no longer a default. On
 * view load the default check runs first, and only if it starts no skip does the base load run and
 * Next take the base's state. While skipping, Validate passes without base checks.
 */
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Base;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageChangeAdminPasswordExtViewModel : PageChangeAdminPasswordViewModel
    {
        bool _canNext = false;

        bool _advancing = false;

        public override bool CanNext
        {
            get
            {
                return _canNext;
            }
        }

        public override bool CanPrevious
        {
            get
            {
                return  false;
            }
        }

        public PageChangeAdminPasswordExtViewModel(
            IAdminPasswordChanged model
            , IEmbeddedPageViewContext pageViewContext
            )
            : base(model, pageViewContext)
        {
        }

        protected override void OnViewLoaded(object view)
        {
            System.Diagnostics.Trace.WriteLine("[PageChangeAdminPasswordExtViewModel][OnViewLoaded]");

            // Reset on each load so an earlier skip cannot block the base load later.
            _advancing = false;

            CheckForDefaultPassword();
            if(!_advancing)
            {
                base.OnViewLoaded(view);
                // Copied once, so later base.CanNext changes are not seen.
                _canNext = base.CanNext;
            }
        }

        public override bool Validate()
        {
            // Lets the skip pass though the password input was cleared.
            if (_advancing)
                return true;
            return base.Validate();
        }

        public override void UpdateModel()
        {
            // The skip keeps the password the user already changed.
            if (!_advancing)
                base.UpdateModel();
        }
        
        void CheckForDefaultPassword()
        {
            const string DefaultPassword = "<DEFAULT_ADMIN_PASSWORD>";
            const string NewDefaultPassword = "admin";
            // Both checks must report a change; either default keeps the page shown.
            if (_model.PasswordChanged(DefaultPassword) && _model.PasswordChanged(NewDefaultPassword) )
            {
                _advancing = true;
                Password =  string.Empty;
                _canNext = true;
                // Raised so bindings re-read the field-backed CanNext.
                NotifyOfPropertyChange(() => CanNext);

                EA.Publish(new AutoAdvanceWizardMessage());
            }
        }
    }    
}
