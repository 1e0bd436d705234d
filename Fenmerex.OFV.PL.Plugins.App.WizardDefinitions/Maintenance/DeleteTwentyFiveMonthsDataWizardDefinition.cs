/*
 * Defines the admin wizard that deletes data of at least twenty-five months' age. At construction
 * it may publish a confirmation warning. It then builds pages over an IDeleteOldData model whose
 * minimumAge member is preset: a user-challenge page, an auto-advancing deletion page, and a
 * finish page.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    using System.Threading;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Contracts.Libraries.App.Messages.PL;
    using Common.Libraries.App.Attributes;
    using Common.Libraries.App.CaliburnMicroExtensions;
    using Common.Libraries.App.XCut.Enums;
    using System.Collections.Generic;
    using BL.Contracts.Plugins.App.Maintenance;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("DeleteMonthsOrGreater09501", "ThisWizardAllowsTheDeletionOfData", WizardGroup.Settings, 200)]
    [AdminOnly]
    public sealed class DeleteTwentyFiveMonthsDataWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// The role check runs each time the definition is constructed, before InitialisePages
        /// builds the pages. Role names come from the UserType enum's ToString, so the member names
        /// Admin and SuperAdmin must match the principal's role strings. A principal in neither
        /// role gets no warning.
        /// </summary>
        public DeleteTwentyFiveMonthsDataWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
            if (Thread.CurrentPrincipal.IsInRole(UserType.Admin.ToString()) || Thread.CurrentPrincipal.IsInRole(UserType.SuperAdmin.ToString()))
            {
                //warn the user first!
                var warning = IoC.Get<IUserNeedsToConfirmWizardStartMessage>("message", Fleetviewer.YouAreAboutToDeleteAllData);
                // The message is created through IoC with the warning text under the name
                // "message" and then published on EA.
                EA.Publish(warning);
            }
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // WithInitialisedModelOfType followed by Set and ToValue stores
            // MinimumAge.TwentyFiveMonths in the model's minimumAge member as the wizard starts.
            // The user-challenge page comes before the auto-advance page, so confirmation is
            // requested before the deletion page is reached.
            return MakeWizard()
                .WithInitialisedModelOfType<IDeleteOldData>()
                .Set("minimumAge")
                .ToValue(MinimumAge.TwentyFiveMonths)

                .AddPageOfType<PageUserChallengeViewModel>()
                .WithDescription(Fleetviewer.ToConfirmThisRequestToDelete)

                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.DeletingDataThisMayTakeSome)

                .EndsWithFinishPageWithDescription(Fleetviewer.TheDataHasBeenSuccessfullyDeleted, true);
        }
    }
}
