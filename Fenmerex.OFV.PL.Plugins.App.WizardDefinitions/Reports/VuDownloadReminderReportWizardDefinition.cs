/*
 * Defines the VU download-reminder report wizard. It derives from ReportWizardDefinition over
 * IVUDownloadReminderReport and builds its pages through BuildReportWizard instead of MakeWizard.
 * It adds one reminder multi-select page and then the report end pages, labelled with the preview
 * text.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    using System;
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Libraries.App.CaliburnMicroExtensions;
    using Contracts.Plugins.App.WizardDefinitions;
    using BL.Contracts.Plugins.Ext.Reports;
    using Libraries.App.ViewContexts.MultiSelectItemPages;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("VuDownloadReminderReport", "ofvDownloadReminderDescriptionVU", WizardGroup.Reports, 800)]
    public sealed class VuDownloadReminderReportWizardDefinition : ReportWizardDefinition<IVUDownloadReminderReport>
    {
        public VuDownloadReminderReportWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // WithModelOfType names the same type as the base class's generic argument. The
            // multi-select page comes before the end pages, so reminders are chosen before the
            // report pages appear. Those end pages are produced inside
            // EndWithReportWizardEndPagesWithDescription.
            return BuildReportWizard()
                .WithModelOfType<IVUDownloadReminderReport>()

                .AddPageWithViewContextOfType
                    <PageMultiAllSelectedItemViewModel<IReminder>, VUReminderMultiSelectViewContext>()

                .EndWithReportWizardEndPagesWithDescription(Fleetviewer.VuDownloadReminderPreview);
        }
    }
}
