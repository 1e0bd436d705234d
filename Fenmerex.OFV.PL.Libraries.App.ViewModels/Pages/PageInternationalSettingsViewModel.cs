/*
 * Lets the user pick a location from the model's list and applies it as the application language.
 * Populate selects the entry matching the current thread culture, and UpdateModel applies the
 * entry at SelectedLocationIndex. Both set the location on the model, save it to the config file
 * and refresh the title, description and parent. Only UpdateModel also publishes a culture change
 * message.
 */
using System.Collections.Generic;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageInternationalSettingsViewModel : PageViewModel
    {
        private readonly IInternationalSettings _model;
        private readonly IEmbeddedPageViewContext _pageViewContext;

        public PageInternationalSettingsViewModel(IInternationalSettings model, IEmbeddedPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            CanCancel = pageViewContext.CanCancel;
            CanNext = pageViewContext.CanNext;
            CanPrevious = pageViewContext.CanPrevious;
            CanFinish = pageViewContext.CanFinish;
        }

        public override void Populate()
        {
            SelectedLocationIndex = _model.GetCurrentLanguageIndex(Thread.CurrentThread.CurrentCulture.Name);
            // The index returned by the model must fall within Locations, or the indexer throws.
            SelectedLocation = _model.Locations[SelectedLocationIndex];
            _model.SetSelectedLocation(SelectedLocation);
            _model.SaveLangCultureNameToConfigFile(SelectedLocation);
            UpdateUIValues();
        }

        public override string Description
        {
            get 
            { 
                return Fleetviewer.InternationalSettings;
            }
        }

        public IList<string> Locations
        {
            get
            {
                return _model.Locations;
            }
        }

        /// <summary>
        /// UpdateModel derives the location from the index, so only the index needs to be current
        /// when the page is left.
        /// </summary>
        public string SelectedLocation { get; set; }

        public int SelectedLocationIndex { get; set; }

        public override void UpdateModel()
        {
            SelectedLocation = _model.Locations[SelectedLocationIndex];
            _model.SetSelectedLocation(SelectedLocation);
            _model.SaveLangCultureNameToConfigFile(SelectedLocation);
            UpdateUIValues();
            EA.Publish(new CultureChangedMessage());         
        }   
     
        private void UpdateUIValues()
        {           
            EA.Publish(new UpdateTitleMessage());
            // Description reads a resource string, so notifying it makes the view re-read it in
            // the new culture.
            NotifyOfPropertyChange(() => Description);
            ParentRefresh();
        }
    }
}
