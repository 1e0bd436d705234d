/*
 * Builds an administration wizard for choosing how often a backup reminder appears. It has one
 * options page offering Daily, Weekly, Monthly and Never, followed by a finish page. Before the
 * pages are built, the stored frequency is read through an IBackupFrequencyReminder resolved from
 * the container. That value is turned into one of the same option strings, so the options page
 * opens on the current setting.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using CaliburnMicroExtensions = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
      [WizardRoot(
            "BackupReminder",
            "ThisOptionAllowsYouToSetThe",
            WizardFramework.Libraries.PL.Enums.WizardGroup.Administration,
            100)]
    public sealed class BackupFrequencyReminderWizardDefinition: WizardDefinitionBase, IBackupFrequencyReminderWizard
    {
        /// <summary>
        /// Used where no wizard comes before this one: the base receives null as the previous
        /// definition.
        /// </summary>
        public BackupFrequencyReminderWizardDefinition()
            : base(null)
        {

        }

        public BackupFrequencyReminderWizardDefinition(WizardDefinitionBase previousDefinition)
          : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // Read every time the pages are initialised, so the options page reflects the
            // frequency stored at that moment.
            var initialValue = InitialValue();
            return MakeWizard()
                .WithModelOfType<IBackupFrequencyReminder>()
                .AddOptionsPageWithInitialValue()
                .WithDescription(Fleetviewer.SelectTheIntervalAtWhichYou)
                .AndOptions(Fleetviewer.Daily, 
                            Fleetviewer.Weekly, 
                            Fleetviewer.Monthly, 
                            Fleetviewer.Never)
                .AndInitialValue(initialValue)
                .EndsWithFinishPageWithDescription(
                    Fleetviewer.YourSettingsHaveBeenSuccessfullyStored,
                    true);
        }

        private string InitialValue()
        {
            var backUpFrequency =  CaliburnMicroExtensions.Get<IBackupFrequencyReminder>();
             int service = backUpFrequency.GetBackUpFrequency();
             string result;

            // Maps the stored code to the matching option text: 1 is Daily, 2 Weekly, 3 Monthly
            // and 4 Never. Any other value, such as 0 or 5, falls back to Daily, so the result is
            // always one of the four strings passed to AndOptions.
            switch (service)
            {
                    case 1:
                        result = Fleetviewer.Daily;
                        break;
                    case 2:
                        result = Fleetviewer.Weekly;
                        break;
                    case 3:
                        result = Fleetviewer.Monthly;
                        break;
                    case 4:
                        result = Fleetviewer.Never;
                        break;
                    default:
                        result = Fleetviewer.Daily;
                        break;

                
            }
            return result;
        }
    }
}
