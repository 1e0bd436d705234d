/*
 * Defines the Help menu entry, at order 700, that opens the OFV manual with the same chain as the
 * tool-manual wizard. That chain is an IShowManuals model preset with "manual" set to
 * ShowManualTypes.OFV, an auto-advancing page with no description, and a finish page. The previous
 * definition is forwarded unchanged to the base.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Help
{
[WizardRoot("ViewTheOfvManual", "OpenTheOfvManualInYourPdfViewer", WizardFramework.Libraries.PL.Enums.WizardGroup.Help, 700)]
public sealed class ShowOfvManualsWizardDefinition : WizardDefinitionBase
{
public ShowOfvManualsWizardDefinition( WizardDefinitionBase previousDefinition ) : base( previousDefinition )
{
}

protected override IList<Lazy<IPageViewModel>> InitialisePages()
{
return MakeWizard().
WithInitialisedModelOfType<IShowManuals>().Set( "manual" ).ToValue( ShowManualTypes.OFV ).
AddPageOfType<PageAutoAdvanceViewModel>().WithDescription(string.Empty).
EndsWithFinishPageWithDescription( Fleetviewer.ClickFinishToEndTheWizard, true );
}
}
}
