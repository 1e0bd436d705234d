/*
 * Defines an administrator-only wizard that works on an IEditUser model. The first page lets the
 * user pick a user from a data grid through EditUserDataGridPageViewContext. The last page,
 * PageEditUserViewModel, edits the chosen user's details.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    [WizardRoot(
         "EditUserDetails",
         "ThisOptionAllowsYouToChangeTheSelected",
         WizardFramework.Libraries.PL.Enums.WizardGroup.Administration,
         300)]
    [AdminOnly]
    public sealed class EditUserWizardDefinition : WizardDefinitionBase
    {
        public EditUserWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<WizardFramework.Contracts.PL.ViewModels.IPageViewModel>> InitialisePages()
        {
            // Each setting in the chain follows the page it configures: the data-grid context
            // belongs to the selection page and the description to the edit page. Reordering the
            // calls would attach these settings to different pages.
            return MakeWizard()
                .WithModelOfType<IEditUser>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IUserDTO>>()
                .WithPageViewContextOfType<EditUserDataGridPageViewContext>()
                .EndsWithPageOfType<PageEditUserViewModel>()
                .WithDescription(Fleetviewer.EditUserDetails);
        }
    }
}
