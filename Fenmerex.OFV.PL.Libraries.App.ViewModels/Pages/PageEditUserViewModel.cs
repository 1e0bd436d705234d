using System;

using Caliburn.Micro;

using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.Validation;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using IHasPassword = Fenmerex.OFV.Common.Libraries.App.XCut.IHasPassword;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

using IWizardPageViewModel = Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels.IPageViewModel;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// PageEditUserViewModel is the ViewModel for a page used to enter data for a user.
    /// </summary>
    public sealed class PageEditUserViewModel
        : PageViewModel
        , IHandle<WizardFinishedMessage>
        , IHandle<WizardCancelledMessage>
        , IHandle<WizardPreviousMessage>
    {
        /// <summary>
        /// The model layer interface.
        /// </summary>
        private readonly IAddUser _model;

        /// <summary>
        /// The user validator.
        /// </summary>
        private readonly IUserValidation _userValidator;
        private IHasPassword _pageView;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageEditUserViewModel"/> class.
        /// </summary>
        /// <param name="model">The model layer interface.</param>
        /// <param name="pageViewContext">The WizardFramework page view context.</param>
        public PageEditUserViewModel( IAddUser model, IPageViewContext pageViewContext )
        {
            CanNext = false;
            CanFinish = false;
            CanPrevious = true;

            Description = pageViewContext.Description;

            _model = model;

            if ( IsNewUser )
            {
                _model.ResetUser();
            }

            _userValidator = IoC.Get<IUserValidation>( "model", model );

            EA.Subscribe( this );
        }

        /// <summary>
        /// Field for the UserName property.
        /// </summary>
        private string _username;

        /// <summary>
        /// Get/set the UserName property.
        /// </summary>
        public string UserName
        {
            get
            {
                return _username;
            }

            set
            {
                _username = value;
                ParentRefresh();
            }
        }

        /// <summary>
        /// Field for the PasswordConfirm property.
        /// </summary>
        private string _passwordConfirm;

        /// <summary>
        /// Get/set the PasswordConfirm property.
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
                ParentRefresh();
            }
        }

        /// <summary>
        /// Field for the Password property.
        /// </summary>
        private string _password;

        /// <summary>
        /// Get/set the Password property.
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
                ParentRefresh();
            }
        }

        /// <summary>
        /// Field for the Admin property.
        /// </summary>
        private bool _isAdmin;

        /// <summary>
        /// Get/set the Admin property.
        /// </summary>
        public bool Admin
        {
            get
            {
                return _isAdmin;
            }

            set
            {
                _isAdmin = value;
                ParentRefresh();
            }
        }

        /// <summary>
        /// Field for the ErrorText property.
        /// </summary>
        private string _errorText;

        /// <summary>
        /// Get/set the ErrorText property.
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
                NotifyOfPropertyChange( () => ErrorText );
            }
        }

        /// <summary>
        /// Get whether IsNewUser.
        /// </summary>
        public bool IsNewUser
        {
            get
            {
                return _model.Id == -1;
            }
        }

        /// <summary>
        /// Determines whether this wizard page can be finished.
        /// </summary>
        public override bool CanFinish
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Called when the view is loaded.
        /// </summary>
        /// <param name="view">The Framework element loaded.</param>
        protected override void OnViewLoaded( object view )
        {
            _pageView = view as IHasPassword;
            if ( _pageView == null )
            {
                return;
            }

            _pageView.Password1 = Password;
            _pageView.Password2 = PasswordConfirm;

            ParentRefresh();
        }

        /// <summary>
        /// Populate the wizard page field values from the corresponding model property.
        /// </summary>
        public override void Populate()
        {
            UserName = _model.UserName;
            Password = _model.Password;
            PasswordConfirm = _model.Password;
            _isAdmin = _model.UserType == UserType.Admin;
        }

        /// <summary>
        /// Handles a wizard finished message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle( WizardFinishedMessage message )
        {
            _model.UserName = UserName;
            _model.Password = _pageView.Password1;
            _model.UserType = Admin ? UserType.Admin : UserType.Limited;
            _model.Save( _model );
            EA.Unsubscribe( this );
        }

        /// <summary>
        /// Handles a wizard cancel message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle( WizardCancelledMessage message )
        {
            EA.Unsubscribe( this );
        }

        /// <summary>
        /// Handles a wizard WizardPrevious message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle( WizardPreviousMessage message )
        {
            EA.Unsubscribe( this );
        }

        /// <summary>
        /// Validate the page fields.
        /// </summary>
        /// <returns>True if valid else False.</returns>
        public override bool Validate()
        {
            _userValidator.ValidateUser( UserName, _pageView.Password1, _pageView.Password2 );
            ErrorText = _userValidator.ErrorText;
            return _userValidator.IsValid;
        }
    }
}
