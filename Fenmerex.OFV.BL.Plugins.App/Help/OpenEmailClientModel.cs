using System;
using System.Configuration;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     Opens the mail client on a support request to the support address of the client's settings (appSettings
    ///     "SupportEmailAddress").
    /// </summary>
    public sealed class OpenEmailClientModel : IOpenEmailClient
    {
        public void DoAction()
        {
            ShellStart.Open(string.Format("mailto:{0}?subject={1}",
                ConfigurationManager.AppSettings["SupportEmailAddress"], Uri.EscapeDataString(Fleetviewer.DradavikSupportRequest)));
        }
    }
}
