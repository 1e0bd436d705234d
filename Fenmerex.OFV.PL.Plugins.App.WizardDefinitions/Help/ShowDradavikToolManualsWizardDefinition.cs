/*
 * Defines the Help menu entry, at order 600, that opens the tool manual. The wizard starts with an
 * IShowManuals model whose "manual" member is preset to ShowManualTypes.DradavikTool, passes
 * through an auto-advancing page with an empty description, and ends on a finish page.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Help
{
[WizardRoot("ViewTheDradavikToolManual", "OpenTheDradavikToolManualInYourPdfViewer", WizardFramework.Libraries.PL.Enums.WizardGroup.Help, 600)]
public sealed class ShowDradavikToolManualsWizardDefinition : WizardDefinitionBase
{
public ShowDradavikToolManualsWizardDefinition( WizardDefinitionBase previousDefinition ) : base( previousDefinition )
{
}

protected override IList<Lazy<IPageViewModel>> InitialisePages()
{
// Only the ShowManualTypes value and the WizardRoot texts and order set this apart from the OFV
// manual wizard, which sits at 700.
return MakeWizard().
WithInitialisedModelOfType<IShowManuals>().Set( "manual" ).ToValue( Common.Libraries.App.XCut.Enums.ShowManualTypes.DradavikTool ).
AddPageOfType<PageAutoAdvanceViewModel>().WithDescription(string.Empty).
EndsWithFinishPageWithDescription( Fleetviewer.ClickFinishToEndTheWizard, true );
}
}
}
