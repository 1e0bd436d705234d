using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Fenmerex.OFV.Modules.DataViewer;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.Host.Application
{
    /// <summary>
    ///     Starts the client: composes the container and opens the main window with the login panel, after an
    ///     installation with the first-run wizard over it.
    /// </summary>
    public sealed class AppBootstrapper : BootstrapperBase
    {
        private IUnityContainer _container;

        public AppBootstrapper()
        {
            Initialize();
        }

        protected override void Configure()
        {
            _container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, new WindowManager());
        }

        /// <summary>
        ///     Where Caliburn looks for the views: this assembly, and the DataViewer module for its own.
        /// </summary>
        protected override IEnumerable<Assembly> SelectAssemblies()
        {
            return new[] { GetType().Assembly, typeof(MainWindowViewModel).Assembly, typeof(DataViewerBootstrapper).Assembly };
        }

        protected override object GetInstance(Type service, string key)
        {
            return _container.Resolve(service, key);
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return _container.ResolveAll(service);
        }

        protected override void BuildUp(object instance)
        {
            _container.BuildUp(instance.GetType(), instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            DisplayRootViewFor<MainWindowViewModel>();
            AppComposition.ShowFirstRun(_container);
        }

        /// <summary>
        ///     An exception nothing caught (such as the dongle check's error) is shown to the user, not the end of the program.
        /// </summary>
        protected override void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            AppComposition.ShowException(e.Exception);
            e.Handled = true;
        }
    }
}
