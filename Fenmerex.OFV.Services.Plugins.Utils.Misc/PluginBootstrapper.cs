/*
 * Once MEF has satisfied this exported part's imports, registers the USB key functions and the
 * dongle model with the shared Unity container.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Dongle;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc
{
    [Export(typeof(IPartImportsSatisfiedNotification))]
    internal sealed class PluginBootstrapper : IPartImportsSatisfiedNotification
    {
        public void OnImportsSatisfied()
        {
            var container = IoC.Get<IUnityContainer>();
            container.RegisterType<IUSBKeyFunctions, USBKeyFunctions>();
            container.RegisterType<IDongleModel, DongleModel>();
        }
    }
}
