/*
 * Member-less wizard definition interfaces. Each gives a wizard its own type, so the container can
 * map it to a concrete definition and code can resolve that exact wizard.
 */
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions
{
    // The wizards resolved by name rather than from a menu.
    public interface IBackupFrequencyReminderWizard : IWizardDefinition { }
    public interface IBackupReminderPopUpWizard : IWizardDefinition { }
    public interface IStartUpSequenceWizard : IWizardDefinition { }
    public interface IAutoDownloaderWizard : IWizardDefinition { }
    public interface IDongleWizardDefinition : IWizardDefinition { }
    /// <summary>
    /// Each AD variant is a separate interface, so it can be mapped to a different definition from
    /// its partner.
    /// </summary>
    public interface IDongleWizardDefinitionAD : IWizardDefinition { }
    public interface IActivateDongleWizardDefinition : IWizardDefinition { }
    public interface IActivateDongleWizardDefinitionAD : IWizardDefinition { }
    public interface IExpiredDongleWizardDefinition : IWizardDefinition { }
    public interface IExpiredDongleWizardDefinitionAD : IWizardDefinition { }
    public interface IOverCookedDongleWizardDefinition : IWizardDefinition { }
    public interface IOverCookedDongleWizardDefinitionAD : IWizardDefinition { }
    public interface IDongleNearlyExpiredWizardDefinition : IWizardDefinition { }
    public interface IDongleNearlyExpiredWizardDefinitionAD : IWizardDefinition { }
    public interface IBackupDataDesktopFinishedWizardDefinition : IWizardDefinition { }
}
