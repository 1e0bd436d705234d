using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// Database select page that picks the configured server and advances automatically.
    /// </summary>
    public class PageDatabaseSelectExtViewModel : PageDatabaseSelectViewModel
    {
        /// <summary>
        /// Field for the CanNext property.
        /// </summary>
        private bool _canNext;

        /// <summary>
        /// The dialog model.
        /// </summary>
        private readonly IDatabaseSelect _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDatabaseSelectExtViewModel"/> class.
        /// </summary>
        /// <param name="model">The dialog model.</param>
        /// <param name="pageViewContext">The embedded page view context.</param>
        public PageDatabaseSelectExtViewModel( IDatabaseSelect model, IEmbeddedPageViewContext pageViewContext )
            : base( model, pageViewContext )
        {
            _model = model;
            _standAlone = true;
            _server = false;
            CanPrevious = false;
        }

        /// <summary>
        /// Determine whether to allow navigation to a next page.
        /// </summary>
        public override bool CanNext
        {
            get
            {
                return _canNext;
            }
        }

        /// <summary>
        /// Determine whether to allow navigation to a previous page.
        /// </summary>
        public override bool CanPrevious
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Called when the view is loaded; selects the configured server and advances the wizard.
        /// </summary>
        /// <param name="view">The view loaded.</param>
        protected override void OnViewLoaded( object view )
        {
            _model.StandAlone = false;
            SelectedServer = AppConfiguration.Settings.ServerLocation;
            _model.CheckServerNameIsvalid( SelectedServer );
            _model.SaveSelectedServer( SelectedServer );
            _canNext = true;
            EA.Publish( new AutoAdvanceWizardMessage() );
        }
    }
}
