using System;
using System.Collections.Generic;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    /// <summary>
    /// Represents the wizard definition for the ExportAllDataByDownloadDate report.
    /// </summary>
    [WizardRoot("ExportAllDataByDownloadDate", "ThisWizardAllowsYouToExportAll", WizardGroup.Export, 500)]
    [AdminOnly]
    public sealed class ExportAllDataByDownloadDateExportWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="ExportAllDataByDownloadDateExportWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public ExportAllDataByDownloadDateExportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        /// <summary>
        /// Called to initialise the pages for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Lazy{T}"/> of <see cref="IPageViewModel"/> objects.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<BL.Contracts.Plugins.Ext.Exports.IExportAllDataByDownloadDate>()
                .AddPageOfType<PageDateRangeViewModel>().WithDescription(Res.SelectDateRange)
                .AddOptionsPageWithInitialValue()
                .WithDescription(Res.ChooseWhichFileFormatYouWish)
                .AndOptions(Res.ofvRestOfEurope, Res.ofvSpain, Res.ofvFrance)
                .AndInitialValue(Res.ofvRestOfEurope)
                .AddBrowserPageOfType<PageBrowseForFolderViewModel>()
                .WithDescription(Res.PleaseSelectTheFileLocationForThe).AndBrowserTitle(Res.PleaseSelectTheFileLocationForThe)
                .AddPageOfType<PageAutoAdvanceViewModel>().WithDescription(Res.PleaseSelectTheFileLocationForThe)
                .EndsWithFinishPageWithDescription(Res.DataHasBeenExportedToThe, suspectOnMoreInformation: false);
        }
    }
}
