/*
 * Declares an import wizard over an IImportData model. It reads the tool automatically, then asks
 * whether to show legal or all file extensions (legal by default) and lets the user pick digital
 * files from a multi-select list. It then asks a yes/no question that defaults to no, and shows a
 * download progress page, a page for files that had import issues, and a finished page.
 * InitialisePages holds the only logic and returns the page list built by one fluent chain.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.DataCentre
{
public sealed class ImportDataFromDradavikToolWizardDefinition : WizardDefinitionBase, IAutoDownloaderWizard
{
/// <summary>
/// Passes null to the base, while the menu-rooted definitions here forward the previous definition
/// they receive. This class has no WizardRoot attribute and implements IAutoDownloaderWizard
/// instead.
/// </summary>
public ImportDataFromDradavikToolWizardDefinition() :
base( null )
{
}

protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
{
return MakeWizard().
WithModelOfType<IImportData>().
AddPageOfType<PageAutoFindDradavikToolViewModel>().
WithDescription(Fleetviewer.ReadingDradavikTool).
AddOptionsPageWithInitialValue().
WithDescription(Fleetviewer.SelectWhetherYouWouldLikeTo).
AndOptions(Fleetviewer.LegalFileExtensions,Fleetviewer.AllFileExtensions).
AndInitialValue(Fleetviewer.LegalFileExtensions).
AddPageOfType<PageMultiSelectItemViewModel<IDigitalFile>>().
WithPageViewContextOfType<DigitalFileMultiSelectViewContext>().
AddOptionsPageWithInitialValue().
WithDescription(Fleetviewer.DoYouWantTheImportFile).
AndOptions(Fleetviewer.ofvYes,Fleetviewer.ofvNo).
AndInitialValue(Fleetviewer.ofvNo).
AddDownloadProgressPageWithDescription( Fleetviewer.SavingFile).
WithDowloadText(Fleetviewer.ImportingData, false).
End().
AddPageOfType<PageFailedFilesViewModel>().
WithDescription(Fleetviewer.ofvTitleIssuesImporting).
EndsWithPageOfType<PageFinishedViewModel>().
WithFinishedPageViewContext( Fleetviewer.DataHasBeenImported, string.Empty, Fleetviewer.DataTransactionCompleteYourDownloadHas,
Fleetviewer.DataImportNotSuccessful, string.Empty, Fleetviewer.PleaseClickTheFinishButtonAnd);
}
}
}
