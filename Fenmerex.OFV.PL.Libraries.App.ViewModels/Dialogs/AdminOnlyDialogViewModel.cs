using Caliburn.Micro;

using Fenmerex.OFV.Resources.Properties;

using IScreen = Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels.IScreen;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel for an admin only message.
    /// </summary>
    public sealed class AdminOnlyDialogViewModel : Screen
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminOnlyDialogViewModel"/> class.
        /// </summary>
        public AdminOnlyDialogViewModel()
        {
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
                return Fleetviewer.OnlyAdminUsersCanUseThis;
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
