    /*
     * Defines a report wizard for the backup log over an IBackupLogStandAloneReport model. It has
     * no input pages: the chain from the static BuildReportWizard goes straight to the report end
     * pages with a preview description.
     */
    using System.Collections.Generic;
    using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
    using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
    using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

    namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
    {
        [WizardRoot(
            "BackupLogStandAlone",
            "PrintsaListOfAllBackups",
            WizardFramework.Libraries.PL.Enums.WizardGroup.Reports,
            850)]
        public sealed class BackupLogStandAloneReportWizardDefinition : ReportWizardDefinition<IBackupLogStandAloneReport>
        {
            public BackupLogStandAloneReportWizardDefinition(WizardDefinitionBase previousDefinition)
                : base(previousDefinition)
            {
            }

            protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
            {
                // Uses the base class's BuildReportWizard rather than MakeWizard. The report
                // interface appears in the base type, this call and WithModelOfType, and all three
                // name the same interface.
                return ReportWizardDefinition<IBackupLogStandAloneReport>
                   .BuildReportWizard()
                   .WithModelOfType<IBackupLogStandAloneReport>()
                   .EndWithReportWizardEndPagesWithDescription(
                       Fleetviewer.ReportIsGeneratedBelowUseThe
                       );
            }

        }
    }
