using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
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
    /// Represents the wizard definition for the DeleteUser report.
    /// </summary>
    [WizardRoot("ofvDeleteUser", "ThisOptionAllowsYouToDelete", WizardGroup.Admin, 350)]
    [AdminOnly]
    public sealed class DeleteUserWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DeleteUserWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public DeleteUserWizardDefinition(WizardDefinitionBase previousDefinition)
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
                .WithModelOfType<IDeleteUser>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IUserDTO>>()
                    .WithPageViewContextOfType<DeleteUserDataGridPageViewContext>().EndsWithPageOfType<PageConfirmDeleteUserViewModel>().WithDescription(Res.DeletingData);
        }
    }
}
