/*
 * Launches the activity data viewer when the page's view loads, and returns the wizard to the
 * previous page when the viewer closes or has no data. Closing enables Previous, stops listening
 * for close messages, and publishes messages to reactivate the wizard and step back.
 */
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.Modules.DataViewer;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageDataViewerLauncherViewModel : PageViewModel, IPageDataViewerLauncherViewModel, IHandle<ClosingActivityViewMessage>
    {
        private readonly IPageViewContext _pageViewContext;
        private readonly IDataViewerPageModel _model;
        private DataViewerBootstrapper _dataViewerBootstrapper;

        public PageDataViewerLauncherViewModel(IDataViewerPageModel model, IPageViewContext pageViewContext, bool canPrevious)
        {
            _pageViewContext = pageViewContext;
            _model = model;
            CanPrevious = canPrevious;
            CanNext = false;
            CanFinish = true;
        }

        /// <summary>
        /// Enables Previous by default.
        /// </summary>
        public PageDataViewerLauncherViewModel(IDataViewerPageModel model, IPageViewContext pageViewContext)
            : this(model, pageViewContext, true)
        {
        }

        public override string Description
        {
            get
            {
                return Fleetviewer.ViewActivityDataInGraphicalFormat;
            }
        }

        protected override void OnViewLoaded(object view)
        {           
            // A new bootstrapper is built on each load, replacing any earlier one.
            _dataViewerBootstrapper = new DataViewerBootstrapper(_model);          
            EA.Subscribe(this);
            // With no data the page closes at once, so the wizard steps straight back.
            if (_dataViewerBootstrapper.HasNoData)
            {
                CanPrevious = true;
                CloseViewModel();
            }
        }

        public void Handle(ClosingActivityViewMessage message)
        {           
            CloseViewModel();
        }

        private void CloseViewModel()
        {
            CanPrevious = true;
            NotifyOfPropertyChange(() => CanPrevious);
            // Unsubscribing keeps later close messages from running this again until the next load
            // subscribes.
            EA.Unsubscribe(this); 
            EA.Publish(new ReactivateWizardMessage());
            EA.Publish(new AutoPreviousWizardMessage());
        }
    }
}
