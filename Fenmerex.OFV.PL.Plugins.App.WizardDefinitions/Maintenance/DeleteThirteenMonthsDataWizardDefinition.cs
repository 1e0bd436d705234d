/*
 * Defines an AdminOnly Maintenance wizard that deletes old data. Its constructor checks the
 * current thread principal and, for admins, publishes a confirmation message as the definition is
 * built. The page chain presets the IDeleteOldData model's "minimumAge" to MinimumAge.Thirteen. It
 * then asks the user to pass a challenge, runs an auto-advancing deletion page, and finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;


namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
[WizardRoot( "DeleteMonthsOrGreater", "ThisWizardAllowsTheDeletionOf", WizardGroup.Maintenance, 100 )]
[AdminOnly]
public sealed class DeleteThirteenMonthsDataWizardDefinition : WizardDefinitionBase
{
public DeleteThirteenMonthsDataWizardDefinition( WizardDefinitionBase previousDefinition ) : base( previousDefinition )
{
// Admin and SuperAdmin both count. The role names come from UserType's ToString, so they have to
// equal the role strings the principal holds.
var currentUserIsAdmin = Thread.CurrentPrincipal.IsInRole( UserType.Admin.ToString() ) || Thread.CurrentPrincipal.IsInRole( UserType.SuperAdmin.ToString() ) ;

if( currentUserIsAdmin )
{
// Non-admin users skip this publish. The warning text reaches IoC.Get under the key "message".
var message = IoC.Get<IUserNeedsToConfirmWizardStartMessage>("message" ,Fleetviewer.YouAreAboutToDeleteAll);
EA.Publish( message );
}
}

protected override IList<Lazy<IPageViewModel>> InitialisePages()
{
return MakeWizard().
WithInitialisedModelOfType<IDeleteOldData>().Set( "minimumAge" ).ToValue( MinimumAge.Thirteen).
AddPageOfType<PageUserChallengeViewModel>().
WithDescription( Fleetviewer.ToConfirmThisRequestToDelete ).
AddPageOfType<PageAutoAdvanceViewModel>().
WithDescription(Fleetviewer.DeletingDataThisMayTakeSome ).
EndsWithFinishPageWithDescription( Fleetviewer.TheDataHasBeenSuccessfullyDeleted, true );
}
}
}
