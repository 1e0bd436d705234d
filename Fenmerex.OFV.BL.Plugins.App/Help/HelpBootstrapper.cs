/*
 * Maps interfaces to classes in the client's Unity container once MEF has composed this exported
 * part and calls OnImportsSatisfied. Nothing is built here: the pages resolve the Help, Dongle and
 * View Data models and three description-message view contexts later, through these mappings. Each
 * message-typed context starts from the last message of its type published through
 * DescriptionMessages.Publish, so a page opened after the publish still shows that text.
 */
using System.ComponentModel.Composition;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.BL.Contracts.Plugins.App.ViewData;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.BL.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Plugins.App.ViewData;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     Registers the Help, Dongle and View Data models in the client's container when the wizard definitions'
    ///     bootstrapper composes the BL plug-ins (the dongle model itself is the USB-key utilities'), and the view contexts of the pages
    ///     that show the texts those models publish.
    /// </summary>
    [Export(typeof(IPartImportsSatisfiedNotification))]
    public sealed class HelpBootstrapper : IPartImportsSatisfiedNotification
    {
        public void OnImportsSatisfied()
        {
            // No lifetime manager is given, so Unity builds a new instance at every resolve and no
            // model state is shared between two resolves.
            var container = IoC.Get<IUnityContainer>();
            container.RegisterType<IDiagnoseDradavikTool, DiagnoseDradavikToolModel>();
            container.RegisterType<IInstalledComponents, InstalledComponentsModel>();
            container.RegisterType<IOpenEmailClient, OpenEmailClientModel>();
            container.RegisterType<IShowManuals, ShowManualsModel>();
            // The closed generic type picks the message: a page resolving
            // IPageViewContext<IDaysToExpirationMessage> gets a context seeded from the last
            // published days-to-expiration text, else from the description it is constructed with.
            container.RegisterType<IOptionPageViewContext<IErrorDescriptionMessage>, LastMessageOptionPageViewContext<IErrorDescriptionMessage>>();
            container.RegisterType<IPageViewContext<ILastDownloadDescriptionMessage>, LastMessagePageViewContext<ILastDownloadDescriptionMessage>>();
            container.RegisterType<IPageViewContext<IDaysToExpirationMessage>, LastMessagePageViewContext<IDaysToExpirationMessage>>();

            container.RegisterType<IActivateDongleModel, ActivateDongleModel>();
            container.RegisterType<IExportAllData, ExportAllDataModel>();

            container.RegisterType<IDownloadedCardActivityDataViewer, DownloadedCardActivityDataViewerModel>();
            container.RegisterType<IDownloadedVuActivityDataViewer, DownloadedVuActivityDataViewerModel>();
            container.RegisterType<IAllDriverActivitiesDataViewer, AllDriverActivitiesDataViewerModel>();
            container.RegisterType<IAllVehicleActivitiesDataViewer, AllVehicleActivitiesDataViewerModel>();
            container.RegisterType<IVehicleSpeedDataViewer, VehicleSpeedDataViewerModel>();
        }
    }
}
