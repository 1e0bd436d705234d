/*
 * Once MEF has satisfied this exported part's imports, registers the import file collection with
 * the shared Unity container so it is built through its single-string constructor.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;

namespace Fenmerex.OFV.Services.Plugins.DataImport
{

    [Export(typeof(IPartImportsSatisfiedNotification))]
    internal sealed class PluginBootstrapper : IPartImportsSatisfiedNotification
    {

        public void OnImportsSatisfied()
        {
            BuildContainer();
        }


        private static void BuildContainer()
        {
            var container = IoC.Get<IUnityContainer>();
            // With no lifetime manager, each resolve builds a new instance, and Unity uses the
            // constructor taking one string.
            container.RegisterType<IImportFileCollection, ImportFileCollection>(new InjectionConstructor(typeof(string)));
        }
    }
}
