/*
 * Defines the admin wizard for adding a user. It binds an IAddUser model to a single
 * PageEditUserViewModel page, which is also the closing page and is labelled with the AddingUser
 * resource text.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Libraries.App.Attributes;
    using BL.Contracts.Plugins.App.PageModels;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("ofvAddUser", "ThisOptionAllowsYouToAdd", WizardGroup.Admin, 200)]
    [AdminOnly]
    public sealed class AddUserWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// The preceding definition is passed unchanged to WizardDefinitionBase.
        /// </summary>
        public AddUserWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // With no AddPageOfType step, the edit page is both the first and the last page.
            return MakeWizard()
                .WithModelOfType<IAddUser>()
                
                .EndsWithPageOfType<PageEditUserViewModel>()
                .WithDescription(Fleetviewer.AddingUser);
        }
    }
}
