/*
 * Registers wizard definition types in a Unity container with a fixed menu-wizard constructor
 * argument.
 */
using System;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Utils
{
    static class UnityExtensions
    {
        [Obsolete("Don't use this method unless you need to overload for other specific constructor parameter injections for WizardDefinitions")]
        internal static IUnityContainer RegisterWizard<T>(this IUnityContainer container, WizardGroup wizardGroup) 
            where T : IWizardDefinition
        {
            // The IMenuWizard is resolved once, at registration, with wizardGroup overridden.
            // Unity then injects that same instance into every T it builds, so T needs a
            // constructor taking one such argument.
            return container.RegisterType<T>(
                    new InjectionConstructor(
                        container.Resolve<IMenuWizard>(
                            new ParameterOverride("wizardGroup", wizardGroup)))
                    );
        }
    }
}
