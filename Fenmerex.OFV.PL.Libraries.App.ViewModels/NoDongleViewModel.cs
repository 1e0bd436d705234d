/*
 * Wizard shell with no behaviour of its own that passes the wizard definition to
 * WizardShellViewModel.
 */
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
	public sealed class NoDongleViewModel : WizardShellViewModel
	{
		public NoDongleViewModel(IWizardDefinition wizardDefinition) : base (wizardDefinition)
		{
		}
	}
}
