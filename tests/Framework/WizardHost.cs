/*
 * Sets the thread principal to a user named "user" with the roles given. It subscribes this object
 * to a new EventAggregator and registers the framework's view models in Container, passing itself
 * as the window manager. It then composes the wizard-definitions assembly through MEF. Tests
 * construct it first, add their test models to Container, then inspect Dialogs and Messages.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Caliburn.Micro;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin;
using Microsoft.Practices.Unity;

namespace OFV.Tests.Framework
{
    /// <summary>
    ///     The client's container as its start builds it: the framework's registrations, then the wizard definitions' plug-in
    ///     bootstrapper run through MEF. Records the dialogs shown and the messages published.
    /// </summary>
    internal sealed class WizardHost : IWindowManager, IHandle<object>
    {
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly List<object> Dialogs = new List<object>();
        public readonly List<object> Messages = new List<object>();

        /// <summary>
        /// With no roles passed, the user belongs to no role.
        /// </summary>
        public WizardHost(params string[] roles)
        {
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("user"), roles);
            var events = new EventAggregator();
            events.Subscribe(this);
            ViewModelsRegistration.RegisterTypes(Container, events, this);
            using (var plugins = new CompositionContainer(new AssemblyCatalog(typeof(AddUserWizardDefinition).Assembly)))
            {
                // Getting these exports creates the parts and satisfies their imports; the list is
                // discarded, and the MEF container is disposed straight after.
                plugins.GetExportedValues<IPartImportsSatisfiedNotification>().ToList();
            }
        }

        /// <summary>
        /// Records the model and answers null, as if the dialog were closed without a result.
        /// </summary>
        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Dialogs.Add(rootModel);
            return null;
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Dialogs.Add(rootModel);
        }

        public void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Dialogs.Add(rootModel);
        }

        /// <summary>
        /// Subscribed for object, so every published message lands here in publish order.
        /// </summary>
        public void Handle(object message)
        {
            Messages.Add(message);
        }
    }
}
