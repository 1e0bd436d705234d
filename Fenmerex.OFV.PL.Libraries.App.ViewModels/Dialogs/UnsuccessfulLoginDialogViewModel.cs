using Caliburn.Micro;

using Fenmerex.OFV.Resources.Properties;

using IScreen = Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels.IScreen;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel for an unsuccessful login code.
    /// </summary>
    public sealed class UnsuccessfulLoginDialogViewModel : Screen
    {

        #region Private fields

        /// <summary>
        /// The message text.
        /// </summary>
        private readonly string _strMessage = string.Empty;

        /// <summary>
        /// The secret code.
        /// </summary>
        private readonly string _secretCode = string.Empty;

        #endregion Private fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsuccessfulLoginDialogViewModel"/> class.
        /// </summary>
        public UnsuccessfulLoginDialogViewModel(string strMessage, string strSecretCode)
        {
            _strMessage = strMessage;
            _secretCode = strSecretCode;
            
            DisplayName = Fleetviewer.DradavikFleetViewer;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Get the message text.
        /// </summary>
        public string messageText
        {
            get
            {
                return _strMessage;
            }
        }
        
        /// <summary>
        /// Get the OK button text.
        /// </summary>
        public string butOkText
        {
            get
            {
                return Fleetviewer.ofvOK;
            }
        }

        /// <summary>
        /// Get the secret code.
        /// </summary>
        public string secretCode
        {
            get
            {
                return _secretCode;
            }
        }

        #endregion Public Properties

        #region Public methods

        /// <summary>
        /// Called when the user wants to ok.
        /// </summary>
        public void OK()
        {
            TryClose();
        }

        #endregion Public methods
    }
}
