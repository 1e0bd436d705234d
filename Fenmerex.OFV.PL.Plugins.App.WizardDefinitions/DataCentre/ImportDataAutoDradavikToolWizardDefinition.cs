/*
 * Builds an import wizard over an IImportData model that first locates a download tool
 * automatically, then leads the user through filtering, picking and importing files.
 * InitialisePages returns the pages in the order the fluent chain adds them: the automatic search,
 * a choice between legal and all file extensions, a multi-select of digital files, and a yes/no
 * question. These are followed by a progress page, a page listing files that had issues, and a
 * finished page. A sealed subclass registers the same wizard a second time under the Ext group
 * without changing any page.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.DataCentre
{
    [WizardRoot(
        "ofvDradavikDownloadTool",
        "DownloadsDataFromAnDradavikDownload",
        WizardGroup.DataCentre,
        100)]
    public class ImportDataAutoDradavikToolWizardDefinition : WizardDefinitionBase
    {
        public ImportDataAutoDradavikToolWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // Each options page takes its initial value from its own option list
            // (LegalFileExtensions, then ofvNo), so the preselected answer is one of the listed
            // choices. AddDownloadProgressPageWithDescription opens a nested builder that
            // WithDowloadText configures, and End closes it before the chain goes on. In
            // WithFinishedPageViewContext, the second and fifth of the six strings are
            // string.Empty, so those slots get no text.
            return MakeWizard()
                .WithModelOfType<IImportData>()
                .AddPageOfType<PageAutoFindDradavikToolViewModel>()
                .WithDescription(Fleetviewer.ReadingDradavikTool)
                .AddOptionsPageWithInitialValue()
                .WithDescription(Fleetviewer.SelectWhetherYouWouldLikeTo)
                .AndOptions(Fleetviewer.LegalFileExtensions, Fleetviewer.AllFileExtensions)
                .AndInitialValue(Fleetviewer.LegalFileExtensions)
                .AddPageOfType<PageMultiSelectItemViewModel<IDigitalFile>>()
                    .WithPageViewContextOfType<DigitalFileMultiSelectViewContext>()
                .AddOptionsPageWithInitialValue()
                .WithDescription(Fleetviewer.DoYouWantTheImportFile)
                .AndOptions(Fleetviewer.ofvYes, Fleetviewer.ofvNo)
                .AndInitialValue(Fleetviewer.ofvNo)
                .AddDownloadProgressPageWithDescription(Fleetviewer.SavingFile)
                    .WithDowloadText(Fleetviewer.ImportingData)
                    .End()
                .AddPageOfType<PageFailedFilesViewModel>()
                    .WithDescription(Fleetviewer.ofvTitleIssuesImporting)                
                .EndsWithPageOfType<PageFinishedViewModel>()
                    .WithFinishedPageViewContext(
                        Fleetviewer.DataHasBeenImported,
                        string.Empty,
                        Fleetviewer.DataTransactionCompleteYourDownloadHas,
                        Fleetviewer.DataImportNotSuccessful,
                        string.Empty,
                        Fleetviewer.PleaseClickTheFinishButtonAnd);
        }
    }

    /// <summary>
    /// Name, description and fourth argument match the DataCentre root exactly, and only the group
    /// differs. The subclass has no override, so its pages come unchanged from the base
    /// InitialisePages.
    /// </summary>
    [WizardRoot(
        "ofvDradavikDownloadTool",
        "DownloadsDataFromAnDradavikDownload",
        WizardGroup.Ext,
        100)]
    public sealed class ImportDataAutoDradavikToolWizardDefinitionExt : ImportDataAutoDradavikToolWizardDefinition
    {
        public ImportDataAutoDradavikToolWizardDefinitionExt(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }
    }
}
