/*
 * Builds the manual import wizard over an IImportData model, where the user browses to a folder
 * instead of having the source found automatically. The page order is: folder browser, a choice
 * between legal and all file extensions, a multi-select of digital files, and a yes/no question.
 * These are followed by a progress page, a page for files with issues, and a finished page. A
 * subclass registers the same pages again under the Ext group. Unlike the automatic-tool variant,
 * this subclass is not sealed.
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
        "ImportData",
        "ImportDataFromAnyLegalFile",
        WizardGroup.DataCentre,
        400)]
    public class ImportDataWizardDefinition : WizardDefinitionBase
    {
        public ImportDataWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The browser page uses the same resource string for both its description and its
            // window title. The progress page gets string.Empty as its description, so only its
            // download text, ReadingFile, carries a message. Each options page preselects a value
            // taken from its own option list. End closes the progress-page builder so the chain
            // can continue. Two of the six finished-page strings are empty.
            return MakeWizard()
                .WithModelOfType<IImportData>()
                .AddBrowserPageOfType<PageBrowseForFolderExtViewModel>()
                .WithDescription(Fleetviewer.PleaseSelectTheLocationOfThe)
                .AndBrowserTitle(Fleetviewer.PleaseSelectTheLocationOfThe)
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
                .AddDownloadProgressPageWithDescription(string.Empty)
                   .WithDowloadText(
                        Fleetviewer.ReadingFile)
                   .End()
                .AddPageOfType<PageFailedFilesViewModel>()
                    .WithDescription(
                       Fleetviewer.ofvTitleIssuesImporting)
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
    /// Only the group differs from the DataCentre root above. Because the subclass overrides
    /// nothing, its constructor forwards to the base one and the wizard shows the same pages.
    /// </summary>
    [WizardRoot(
        "ImportData",
        "ImportDataFromAnyLegalFile",
        WizardGroup.Ext,
        400)]
    public class ImportDataWizardDefinitionExt : ImportDataWizardDefinition
    {
        public ImportDataWizardDefinitionExt(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }
    }
}
