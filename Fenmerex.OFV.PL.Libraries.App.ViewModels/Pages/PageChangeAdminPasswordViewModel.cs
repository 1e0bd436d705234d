/*
 * Lets the user set a new admin password on a wizard page. Typed values arrive as
 * PasswordChangedMessage from the view, while Populate pushes the model's current password into
 * both fields of a loaded view. Validate checks the two view fields with the user validator, then
 * requires the model's PasswordChanged check to pass, and sets ErrorText on either failure.
 * UpdateModel writes the held password back to the model. Next is enabled as soon as a view
 * implementing IHasPassword has loaded, whatever has been typed.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.Validation;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageChangeAdminPasswordViewModel : PageViewModel, Caliburn.Micro.IHandle<PasswordChangedMessage>
    {
        internal readonly IAdminPasswordChanged _model;
        private readonly IEmbeddedPageViewContext _pageViewContext;
        private readonly IUserValidation _userValidator;
        private string _password;
        private string _passwordConfirm;
        private string _errorText;
        /// <summary>
        /// Set when a view implementing IHasPassword loads and null otherwise, which keeps Next
        /// disabled.
        /// </summary>
        private IHasPassword _pageView;

        public PageChangeAdminPasswordViewModel(IAdminPasswordChanged model, IEmbeddedPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            CanCancel = pageViewContext.CanCancel;
            CanNext = pageViewContext.CanNext;
            CanPrevious = pageViewContext.CanPrevious;
            CanFinish = pageViewContext.CanFinish;

            // The validator is resolved from the IoC container at construction rather than passed
            // in.
            _userValidator = IoC.Get<IUserValidation>();

            // Subscribing in the constructor lets password messages reach the page from
            // construction onward.
            EA.Subscribe(this);
        }

        /// <summary>
        /// The title of the page.
        /// </summary>
        public override string Description
        {
            get
            {
                return _pageViewContext.Description;
            }
        }

        /// <summary>
        /// Confirmation of the value entered for the password.
        /// </summary>
        public string PasswordConfirm
        {
            get
            {
                return _passwordConfirm;
            }
            set
            {
                _passwordConfirm = value;
                // CanNext depends only on the view, so raising it here just prompts the shell to
                // re-read navigation after each edit.
                NotifyOfPropertyChange(() => CanNext);
                ParentRefresh();
            }
        }

        /// <summary>
        /// The password entered.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                // As with the confirmation, this raises CanNext so the shell re-reads navigation.
                NotifyOfPropertyChange(() => CanNext);
                ParentRefresh();
            }
        }

        /// <summary>
        /// The error text, to be displayed if required.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return _errorText;
            }
            set
            {
                _errorText = value;
                NotifyOfPropertyChange(() => ErrorText);
            }
        }

        public override bool CanNext
        {
            get { return _pageView != null; }
        }

        protected override void OnViewLoaded(object view)
        {
            _pageView = view as IHasPassword;
            base.OnViewLoaded(view);
        }

        /// <summary>
        /// Populate the view from the model.
        /// </summary>
        public override void Populate()
        {
            Password = _model.Password;

            // Without a loaded view, only the Password property is set.
            if (_pageView != null)
            {
                _pageView.Password1 = Password;
                _pageView.Password2 = Password;
            }
        }

        /// <summary>
        /// Validate against the business rules.
        /// </summary>
        /// <returns>True if valid data.</returns>
        public override bool Validate()
        {
            // Expects a loaded view, since both fields are read directly from _pageView.
            _userValidator.ValidatePassword(_pageView.Password1, _pageView.Password2);
            if (!_userValidator.IsValid)
            {
                ErrorText = _userValidator.ErrorText;
            }
            else if (!_model.PasswordChanged(_pageView.Password1))
            {
                // Reached when the validator accepts the input but the model's PasswordChanged
                // check returns false.
                ErrorText = Fleetviewer.ForSecurityReasonsYouMustChange;
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update the model from the view.
        /// </summary>
        public override void UpdateModel()
        {
            // Writes the last value received by message or set by Populate, not the view fields
            // that Validate read.
            _model.Password = Password;
        }

        /// <summary>
        /// Updates the values of the Password properties.
        /// </summary>
        /// <param name="message">New password from the view</param>
        public void Handle(PasswordChangedMessage message)
        {
            Password = message.Password;
            PasswordConfirm = message.PasswordConfirm;
        }
    }
}
