/*
 * Defines an administrator-only wizard that deletes old data through an IDeleteOldData model set
 * to MinimumAge.Sixty. Construction itself can trigger a start confirmation: if the current
 * thread's principal holds the SuperAdministrator or Administrator role, a message carrying the
 * delete warning is published. After that, the pages ask the user to pass a challenge, show a page
 * while deleting, and finish.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.Common.Libraries.App.XCut.Resources;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using MinimumAge = Fenmerex.OFV.Common.Libraries.App.XCut.Enums.MinimumAge;
using UserType = Fenmerex.OFV.Common.Libraries.App.XCut.Enums.UserType;
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    [AdminOnly]
    [WizardRoot(
        "DeleteMonthsOrGreater09510",
        "ThisWizardAllowsTheDeletionOfDataThat",
        WizardFramework.Libraries.PL.Enums.WizardGroup.Maintenance,
        300)]
    public sealed class DeleteSixtyMonthsDataWizardDefinition : WizardDefinitionBase
    {
        public DeleteSixtyMonthsDataWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
             // Role names come from the enum members' ToString, so renaming either UserType member
             // changes the role string checked. A principal in neither role gets no message, and
             // construction carries on normally.
             var isInRolePrincipal = Thread.CurrentPrincipal.IsInRole(UserType.SuperAdministrator.ToString()) || Thread.CurrentPrincipal.IsInRole(UserType.Administrator.ToString());
            if(isInRolePrincipal)
            {
                IUserNeedsToConfirmWizardStartMessage message = IoC.Get<IUserNeedsToConfirmWizardStartMessage>("message", Fleetviewer.YouAreAboutToDeleteAllDataOlder);
                EA.Publish(message);
            }
            
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithInitialisedModelOfType<IDeleteOldData>()
                .Set("minimumAge").ToValue(MinimumAge.Sixty)
                .AddPageOfType<PageUserChallengeViewModel>()
                .WithDescription(Fleetviewer.ToConfirmThisRequestToDelete)
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.DeletingDataThisMayTakeSome)
                .EndsWithFinishPageWithDescription(
                    Fleetviewer.TheDataHasBeenSuccessfullyDeleted,
                    true);
        }
    }
}
