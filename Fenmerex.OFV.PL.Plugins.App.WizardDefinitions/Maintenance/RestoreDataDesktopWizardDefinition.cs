/*
 * Defines the Maintenance menu entry, at order 700, for restoring the desktop database over an
 * IRestoreDesktopDatabase model. The user browses for a backup file to open, an auto-advancing
 * page runs while data is restored, and a finish page ends the wizard. Unlike the delete wizard,
 * it has no AdminOnly attribute and no constructor logic.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
[WizardRoot( "RestoreDatabase", "ThisWizardAllowsTheRestorationOf", WizardGroup.Maintenance, 700 )]
public sealed class RestoreDataDesktopWizardDefinition : WizardDefinitionBase
{
public RestoreDataDesktopWizardDefinition( WizardDefinitionBase previousDefinition ) : base( previousDefinition )
{
}

protected override IList<Lazy<IPageViewModel>> InitialisePages()
{
return MakeWizard().
WithModelOfType<IRestoreDesktopDatabase>().
AddPageOfType<PageBrowseForOpenFileViewModel>().WithDescription( Fleetviewer.PleaseSelectTheBackupFileTo ).
AddPageOfType<PageAutoAdvanceViewModel>().WithDescription( Fleetviewer.RestoringData ).
EndsWithFinishPageWithDescription( Fleetviewer.DataHasBeenRestored, true );
}
}
}
