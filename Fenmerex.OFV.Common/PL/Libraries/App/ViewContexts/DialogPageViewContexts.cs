using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts
{
    /// <summary>The licence page, which ends its wizard.</summary>
    public sealed class LicenceInfoViewContext : EmbeddedPageViewContext, ILicenceInfoViewContext
    {
        public LicenceInfoViewContext()
            : base(Fleetviewer.LicenceInformationAndCountdown, true, true, false, true)
        {
        }
    }

    /// <summary>The installed components page, which ends its wizard.</summary>
    public sealed class ToolsAndSettingsViewContext : EmbeddedPageViewContext, IToolsAndSettingsViewContext
    {
        public ToolsAndSettingsViewContext()
            : base(Fleetviewer.ViewTheInstalledComponentsOfThis, true, true, false, true)
        {
        }
    }

    /// <summary>The choice of the server backup to restore, before the restore runs.</summary>
    public sealed class RestoreServerDatabaseViewContext : EmbeddedPageViewContext, IRestoreServerDatabaseViewContext
    {
        public RestoreServerDatabaseViewContext()
            : base(Fleetviewer.PleaseSelectaBackupToRestore, true, true, true, false)
        {
        }
    }
}
