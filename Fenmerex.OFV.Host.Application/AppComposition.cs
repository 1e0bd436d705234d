using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Interfaces;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Services.Contracts.Libraries.Utils.Logger;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.Services.Libraries.Utils.Logger;
using MefContrib.Integration.Unity;
using Microsoft.Practices.Unity;
using EA = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.EA;

namespace Fenmerex.OFV.Host.Application
{
    /// <summary>
    ///     The client's container: the framework's helpers, the view models and every plug-in's own registrations.
    ///     It touches no WPF type, so the tests compose the same container as the program.
    /// </summary>
    public static class AppComposition
    {
        /// <param name="folder">The client's folder, where the plug-in assemblies are.</param>
        /// <param name="windowManager">Shows the view models (Caliburn's WindowManager in the program).</param>
        public static IUnityContainer Compose(string folder, IWindowManager windowManager)
        {
            Utils.SetCulture(AppConfiguration.Settings.Language);

            var container = new UnityContainer();
            ViewModelsRegistration.RegisterTypes(container, new EventAggregator(), windowManager);
            container.RegisterType<ILogger, Logger>(new ContainerControlledLifetimeManager());
            container.RegisterType<IMainWindowPanelViewModel, LoginViewModel>();
            container.RegisterType<MainWindowViewModel>(new ContainerControlledLifetimeManager());
            // The pages that ask Caliburn's own IoC get the same container (the bootstrapper hands it on too).
            IoC.GetInstance = (service, key) => container.Resolve(service, key);
            IoC.GetAllInstances = service => container.ResolveAll(service);

            var exported = ExportedTypes(folder).ToList();
            var bootstrappers = exported.Where(typeof(IPartImportsSatisfiedNotification).IsAssignableFrom).ToList();

            // The plug-ins' other exports resolve through the container.
            container.RegisterCatalog(new TypeCatalog(exported.Except(bootstrappers)));

            // Each plug-in's bootstrapper registers its own types when MEF composes it. They run in the client's
            // folder: the wizard definitions' bootstrapper loads the BL plug-ins from ".\".
            var currentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                using (var plugins = new CompositionContainer(new TypeCatalog(bootstrappers)))
                {
                    plugins.GetExportedValues<IPartImportsSatisfiedNotification>();
                }
            }
            finally
            {
                Environment.CurrentDirectory = currentDirectory;
            }

            return container;
        }

        /// <summary>
        ///     On the first start after an installation (the installer's InstallationKey in the registry) shows the
        ///     first-run wizard; once it has finished the key is removed, so that later starts go straight to the login.
        /// </summary>
        public static void ShowFirstRun(IUnityContainer container)
        {
            if (RegistryReadWrite.GetRegistryValue("InstallationKey") != null &&
                container.Resolve<IWindowManager>().ShowDialog(new WizardShellViewModel(container.Resolve<IStartUpSequenceWizard>("FirstRun"))) == true)
            {
                RegistryReadWrite.DeleteRegistryValue("InstallationKey");
            }
        }

        /// <summary>
        ///     Hands an exception nothing caught on to be shown: by the wizard shown, else in the main window's error box.
        /// </summary>
        public static void ShowException(Exception exception)
        {
            EA.Publish(new DisplayExceptionToUserMessage(exception.Message, exception.StackTrace, Marshal.GetHRForException(exception), exception.HelpLink));
        }

        /// <summary>
        ///     The MEF parts of the client's assemblies in the folder: their types marked [Export]. The BL plug-ins
        ///     are left to the wizard definitions' bootstrapper, which loads them. (A DirectoryCatalog reflects on
        ///     the members of every type, which fails for the WPF types where WPF is missing, as under Mono.)
        /// </summary>
        private static IEnumerable<Type> ExportedTypes(string folder)
        {
            return Directory.GetFiles(folder, "Fenmerex.OFV.*.dll")
                .Select(Assembly.LoadFrom)
                .Where(assembly => !assembly.GetName().Name.Contains(".BL.Plugins."))
                .SelectMany(LoadableTypes)
                .Where(type => type.IsDefined(typeof(ExportAttribute), false));
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }
    }
}
