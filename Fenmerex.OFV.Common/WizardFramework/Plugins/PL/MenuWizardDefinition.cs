/*
 * Builds the one-page menu wizard of a main-menu group. It searches the loaded assemblies for
 * wizard types tagged with WizardRootAttribute for this group, lists them on the menu page, and on
 * Next builds the chosen wizard with this object as its previous definition. The menu page gets
 * this object as its "model". It calls GetWizardsExt to fill the list and SelectedWizard to record
 * the choice, which NextDefinition then reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.WizardFramework.Plugins.PL
{
    /// <summary>
    ///     The wizard menu of a main-menu group: the loaded root wizards of the group, in their order;
    ///     Next starts the one chosen, which comes back here from its first page.
    /// </summary>
    public sealed class MenuWizardDefinition : WizardDefinitionBase, IMenuWizard, IAvailableWizards
    {
        /// <summary>
        /// Fixed at construction. Because enum aliases share a value, building with Viewer gives
        /// the same menu as DataViewer.
        /// </summary>
        private readonly WizardGroup _wizardGroup;
        /// <summary>
        /// Stays null until the page reports a choice, and while it is null NextDefinition returns
        /// null.
        /// </summary>
        private WizardMenuItemModel _selectedWizard;

        /// <summary>
        /// The base receives null as the previous definition, because the menu is where a group's
        /// wizards start.
        /// </summary>
        public MenuWizardDefinition(WizardGroup wizardGroup)
            : base(null)
        {
            _wizardGroup = wizardGroup;
        }

        /// <summary>
        ///     The group's welcome text.
        /// </summary>
        public string Description
        {
            get
            {
                // Each case label also covers its aliases, since they share a value. Admin covers
                // Administration and EditSettings, and the DataCentreXP label is the value 8, so
                // Ext gets the Data Centre text as well.
                switch (_wizardGroup)
                {
                    case WizardGroup.Admin:
                        return Fleetviewer.WelcomeToTheSettingsWizardThis;
                    case WizardGroup.DataCentre:
                    case WizardGroup.DataCentreXP:
                        return Fleetviewer.WelcomeToTheDataCentreThis;
                    case WizardGroup.Help:
                        return Fleetviewer.WelcomeToTheHelpWizardThis;
                    case WizardGroup.DataViewer:
                        return Fleetviewer.WelcomeToTheViewingDataWizard;
                    case WizardGroup.Export:
                        return Fleetviewer.WelcomeToTheExportCentreThis;
                    case WizardGroup.Maintenance:
                        return Fleetviewer.WelcomeToTheMaintenanceWizardThis;
                    case WizardGroup.Reports:
                        return Fleetviewer.WelcomeToTheReportCentreThis;
                    // Advanced, and any value the enum does not name, has no welcome text.
                    default:
                        return string.Empty;
                }
            }
        }

        public IEnumerable<WizardMenuItemModel> GetWizardsExt()
        {
            // Only assemblies that are not dynamic and that reference the assembly declaring
            // WizardDefinitionBase are scanned. An assembly does not list itself among its
            // references, so that assembly's own types are not searched. The attribute is read
            // without inheritance, so a subclass is listed only when it carries its own attribute.
            // Ties in Order are broken by full type name, which keeps the list stable. Every call
            // scans again and returns a new list.
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == typeof(WizardDefinitionBase).Assembly.GetName().Name))
                .SelectMany(LoadableTypes)
                .Select(t => new { Type = t, Root = (WizardRootAttribute)Attribute.GetCustomAttribute(t, typeof(WizardRootAttribute), false) })
                .Where(w => w.Root != null && w.Root.Group == _wizardGroup && !w.Type.IsAbstract && typeof(WizardDefinitionBase).IsAssignableFrom(w.Type))
                .OrderBy(w => w.Root.Order)
                .ThenBy(w => w.Type.FullName)
                .Select(w => new WizardMenuItemModel(w.Root.NameKey.Translate(), w.Root.DescriptionKey.Translate(), w.Type))
                .ToList();
        }

        public void SelectedWizard(WizardMenuItemModel wizard)
        {
            _selectedWizard = wizard;
        }

        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // The menu page is created on first display, with this definition bound to its
            // constructor parameter "model".
            return new List<Lazy<IPageViewModel>> { new Lazy<IPageViewModel>(() => IoC.Get<IPageWizardsMenuViewModel>("model", this)) };
        }

        protected override bool LeadsToWizard
        {
            get { return true; }
        }

        protected override WizardDefinitionBase NextDefinition()
        {
            // Every call builds a new instance of the chosen type and passes this object as
            // "previousDefinition", so the wizard can return to the menu.
            return _selectedWizard == null
                ? null
                : (WizardDefinitionBase)IoC.Build(_selectedWizard.Type, new Dictionary<string, object> { { "previousDefinition", this } });
        }

        /// <summary>
        /// When some types of an assembly cannot be loaded, the types that did load are still used
        /// instead of losing the whole assembly.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
