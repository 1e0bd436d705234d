#region Imports

using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.Resources.Properties;

using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    #region Imports

    #endregion

    /// <summary>
    ///     The page user challenge view model.
    /// </summary>
    public sealed class PageUserChallengeViewModel : PageViewModel,
        IHandle<PasswordChangedMessage>
    {
        #region Data

        /// <summary>
        ///     Defines the _model
        /// </summary>
        private readonly IUserChallenge _model;

        /// <summary>
        /// Defines the _password.
        /// </summary>
        private string _password;

        /// <summary>
        ///     Defines the _attachedView
        /// </summary>
        private DependencyObject _attachedView;

        /// <summary>
        ///     Defines the _username
        /// </summary>
        private string _username;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="PageUserChallengeViewModel" />
        ///     class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="pageViewContext">The page view context</param>
        public PageUserChallengeViewModel(IUserChallenge model, IPageViewContext pageViewContext)
        {
            _model = model;
            Description = pageViewContext.Description;
            CanPrevious = true;
            EA.Subscribe(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Password.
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
                NotifyOfPropertyChange(() => Password);
            }
        }

        /// <summary>
        ///     Gets or sets Username.
        /// </summary>
        public string Username
        {
            get
            {
                return _username;
            }

            set
            {
                _username = value;
                NotifyOfPropertyChange(() => Username);
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Handles the view loaded event
        /// </summary>
        /// <param name="view">The view object.</param>
        protected override void OnViewLoaded(object view)
        {
            if (view is DependencyObject)
            {
                _attachedView = (DependencyObject)view;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        ///     Validates the specified page.
        /// </summary>
        /// <returns>
        ///     The validate.
        /// </returns>
        public override bool Validate()
        {
            if (!_model.IsValidUser(Username, Password))
            {
                MsgBox.Alert(Fleetviewer.InvalidUsernameAndPassword, _attachedView, null);
                return false;
            }

            return true;
        }

        #region IHandle<PasswordChangedMessage> Members

        public void Handle(PasswordChangedMessage message)
        {
            Password = message.Password;
        }

        #endregion

        #endregion
    }
}
