/*
 * Defines the card import wizard over an ISmartCardImportData model. It starts with a download
 * progress page showing separate texts while searching, downloading and saving, then a page
 * listing files that had import problems, then a finished page. End() closes the progress page's
 * own settings and returns to the main chain, so the following AddPageOfType starts a new page.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.DataCentre
{
    [WizardRoot(
        "ofvSmartCardReader",
        "DownloadDataFromaDriverOr",
        WizardFramework.Libraries.PL.Enums.WizardGroup.DataCentre,
        300)]
    public sealed class ImportDataFromSmartCardWizardDefinition : WizardDefinitionBase
    {
        public ImportDataFromSmartCardWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }


        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<ISmartCardImportData>()
                .AddDownloadProgressPageWithDescription(Fleetviewer.WelcomeToTheCardDownloadCentre)
                .WithSearchText(Fleetviewer.Searching)
                .WithDowloadText(Fleetviewer.Downloading, false)
                .WithSaveText(Fleetviewer.Saving)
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
}
