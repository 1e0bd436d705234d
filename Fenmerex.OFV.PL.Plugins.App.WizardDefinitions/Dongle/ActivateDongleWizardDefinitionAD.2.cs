/*
 * Defines the activate-key wizard for the Advanced group. It is exported through MEF as
 * IActivateDongleWizardDefinitionAD, with a new instance per import, and is also registered
 * against the same interface in PluginBootstrapper's Unity container. Its page list holds a single
 * finish page telling the user that the software and dongle are already activated, so the wizard
 * has no key entry step.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using System.ComponentModel.Composition;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    /// <summary>
    ///   Implements the activate Dongle wizard for advanced defender
    /// </summary>
    [Export(typeof(IActivateDongleWizardDefinitionAD))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [WizardRoot("ActivationKey", "thisOptionLetsYouChangeYourActivation", WizardGroup.Advanced, int.MaxValue)]
    public sealed class ActivateDongleWizardDefinitionAD : WizardDefinitionBase, IActivateDongleWizardDefinitionAD
    {
        /// <summary>
        /// Passes null as the previous definition, so this wizard is not chained after another one.
        /// </summary>
        public ActivateDongleWizardDefinitionAD()
            : base(null)
        {
        }

        #region augmented methods

        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            var activateDongleModel = IoC.Get<IActivateDongleModel>("model", typeof(IActivateDongleModel));

            // The page is wrapped in Lazy, so the IoC lookups for the view model and its
            // description context run only when the page's Value is first read, not when this list
            // is built.
            var pages = new List<Lazy<IPageViewModel>>
            {
                new Lazy<IPageViewModel>(() => IoC.Get<PageFinishedOKViewModel>( "pageViewContext"
                    , IoC.Get<IPageViewContext>(
                        "description", Fleetviewer.SoftwareAndDongleHaveAlreadyBeenActivated ))),
            };

            return pages;
        }

        #endregion
    }
}
