/*
 * Narrows the database-select page so the server flag always reads true, while assignments still
 * pass to the base class and raise a change notification.
 */
using System.Linq.Expressions;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageAppDatabaseSelectViewModel : PageDatabaseSelectViewModel
    {
        public PageAppDatabaseSelectViewModel(IDatabaseSelect model, IEmbeddedPageViewContext pageViewContext) : base(model, pageViewContext)
        {
        }

        /// <summary>
        /// The getter ignores the stored value, so bindings read true even after false is assigned.
        /// </summary>
        public override bool Server
        {
            get
            {
                return true;
            }
            set
            {
                base.Server = value;
                // The lambda names Server for the change notification.
                NotifyOfPropertyChange(() => Server);
            }
        }

        public override string StandAloneVisibility
        {
            get
            {
                // Returned as a string that the view binds to.
                return "Collapsed";
            }
        }
    }
}
