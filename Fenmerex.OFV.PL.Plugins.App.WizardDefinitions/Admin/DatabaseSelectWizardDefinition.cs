using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    /// <summary>
    /// Represents the wizard definition for the DatabaseSelect report.
    /// </summary>
    [WizardRoot("DatabaseSettings", "ThisOptionAllowsYouToConfigure", WizardGroup.Admin, 400)]
    public sealed class DatabaseSelectWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DatabaseSelectWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public DatabaseSelectWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        /// <summary>
        /// Called to initialise the pages for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Lazy{T}"/> of <see cref="IPageViewModel"/> objects.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IDatabaseSelect>()
                .AddPageOfType<PageAutoAdvanceViewModel>()
                    .WithDescription(Res.Loading)
                .AddPageOfType<PageDatabaseSelectViewModel>()
                    .WithContextDetailsOf(Res.DatabaseConfiguration, true, false, true)
                .EndsWithFinishPageWithDescriptionWithLogout(Res.YourSettingsHaveBeenSuccessfullyStored);
        }
    }
}
