/*
 * Exposes operating system, helpline, version and build details plus the installed component list
 * for the tools and settings dialog. Each value is read from the assembly-list model on every
 * property access, so nothing is cached. Navigation flags and the description are copied once from
 * the view context in the constructor.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    /// <summary>
    /// View model for the tools and settings dialog.
    /// </summary>
    public sealed class ToolsAndSettingsDialogPageViewModel : PageViewModel
    {
        /// <summary>
        /// The single source for every displayed value on this dialog.
        /// </summary>
        private readonly IAssemblyList model;

        /// <summary>
        /// Gets name of the operating system on which this application is running.
        /// </summary>
        public string OperatingSystemName
        {
            get { return model.GetOsVersion(); }
        }

        /// <summary>
        /// Gets helpline telephone number. 
        /// </summary>
        public string HelplineTelephoneNumber
        {
            get { return model.GetHelpLineTelephoneNumber(); }
        }

        public string VersionNumber
        {
            get { return model.GetVersionNumber(); }
        }

        public string BuildNumber
        {
            get { return model.GetBuildNumber(); }
        }

        public ToolsAndSettingsDialogPageViewModel(IAssemblyList model, IToolsAndSettingsViewContext context)
        {
            this.model = model;
            CanCancel = context.CanCancel;
            CanPrevious = context.CanPrevious;
            CanNext = context.CanNext;
            CanFinish = context.CanFinish;
            // The description is read through a cast to IPageViewContext, so the supplied context
            // must also implement that interface or the cast throws InvalidCastException.
            Description = ((IPageViewContext)(context)).Description;
        }


        public IList<IToolsAndSettings> InstalledComponents
        {
            get
            {
                return model.AssemblyList;
            }
        }
    }
}
