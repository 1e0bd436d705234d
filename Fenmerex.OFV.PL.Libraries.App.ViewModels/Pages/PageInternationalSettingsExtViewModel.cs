/*
 * Variant of the international settings page that picks the language without user input. When the
 * view loads, it reads a stored language code from the registry, maps it to a location name, saves
 * it and sets it on the model. It then publishes title and culture updates, enables Next and
 * auto-advances the wizard. UpdateModel is empty, so the base page's save and culture message on
 * leaving do not run, and Previous is always disabled.
 */
using System;

using Microsoft.Win32;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// ViewModel for International Settings page when launched from Setup Tools.
    /// </summary>
    public sealed class PageInternationalSettingsExtViewModel : PageInternationalSettingsViewModel
    {
        /// <summary>
        /// Backs CanNext because this class overrides both accessors; it stays false until the view
        /// loads.
        /// </summary>
        private bool _canNext;
        /// <summary>
        /// The same model the base class receives, held here because the base field is private.
        /// </summary>
        private readonly IInternationalSettings _model;

        public override bool CanNext 
        {
            get
            {
                return _canNext;
            }
            protected set
            {
                _canNext = value;
                NotifyOfPropertyChange(() => CanNext);
            }
        }

        public override bool CanPrevious
        {
            get
            {
                return false;
            }
        }

        public PageInternationalSettingsExtViewModel(IInternationalSettings model, IEmbeddedPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {
            _model = model;
        }
        protected override void OnViewLoaded(object view)
        {            
            SelectedLocation = GetSelectedLocationFromRegistry();
            // Saved to config and set on the model before the title and culture messages are
            // published.
            _model.SaveLangCultureNameToConfigFile(SelectedLocation);
            _model.SetSelectedLocation(SelectedLocation);              
          
            EA.Publish(new UpdateTitleMessage());
            EA.Publish(new CultureChangedMessage());

            CanNext = true;
            // Next is enabled before the auto-advance request so the shell can move on.
            EA.Publish(new AutoAdvanceWizardMessage());                 
        }

        public override void UpdateModel()
        {            
        }

        private string GetSelectedLocationFromRegistry()
        {
            // Pick the last selected setting for Language from the registry, else use default.
            try
            {
                // A read failure is traced and falls back to the United Kingdom location, as does
                // an empty value.
                var language = RegistryReadWrite.GetRegistryValue("Language");
                if (!String.IsNullOrEmpty(language))
                {
                    return GetLocationFromRegistrySetting(language);                    
                }
            }
            catch (Exception e)
            {
                DebugTrace.WriteLine(string.Format("Trying to get Location Key : Error : {0}", e.Message), false, 9999);
            }
            return Fleetviewer.ofvUnitedKingdom;
        }

        private string GetLocationFromRegistrySetting(string ofv4Location)
        {
            string location;

            // Maps the stored code to a location name. For example, "7" gives Germany, and any
            // code not listed gives the United Kingdom, the same as "0".
            switch (ofv4Location)
            {
                case "0":      
                    location = Fleetviewer.ofvUnitedKingdom;        
                    break;
                case "6":
                    location = Fleetviewer.ofvDenmark;
                    break;
                case "7":
                    location = Fleetviewer.ofvGermany;
                    break;
                case "A":
                    location = Fleetviewer.ofvSpain;
                    break;
                case "C":
                    location = Fleetviewer.ofvFrance;
                    break;
                case "10":
                    location = Fleetviewer.ofvItaly;
                    break;
                case "13":
                    location = Fleetviewer.ofvNetherlands;
                    break;
                case "1D":
                    location = Fleetviewer.ofvSweden;
                    break;
                case "819":
                    location = Fleetviewer.ofvPortugal;
                    break;
                case "19":
                    location = Fleetviewer.ofvRussianFederation;
                    break;
                default:
                    location = Fleetviewer.ofvUnitedKingdom;
                    break;
            }

            return location;
        }
    }
}
