/*
 * When MEF composes this exported part and calls OnImportsSatisfied, it fetches the host's Unity
 * container through IoC and registers SpeedViewerDataProvider as the ISpeedViewerDataProvider
 * implementation.
 */
namespace Fenmerex.OFV.Modules.DataViewer
{
    using Common.Libraries.App.CaliburnMicroExtensions;
    using Contracts.DA;
    using Data.SpeedViewer;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using Microsoft.Practices.Unity;

    [Export(typeof(IPartImportsSatisfiedNotification))]
    internal sealed class PluginBootstrapper : IPartImportsSatisfiedNotification
    {
        public void OnImportsSatisfied()
        {

            BuildContainer();
        }

        static void BuildContainer()
        {
            IUnityContainer m_Container = IoC.Get<IUnityContainer>(); 

            // With no lifetime manager given, Unity creates a new provider on each resolve.
            m_Container.RegisterType<ISpeedViewerDataProvider,SpeedViewerDataProvider>();
        }
    }
}
