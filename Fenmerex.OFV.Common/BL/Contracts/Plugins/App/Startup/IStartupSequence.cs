using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.InstallerFeedback;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Startup
{
    /// <summary>
    ///     The first run: language, database, admin password, backup frequency, installer feedback.
    /// </summary>
    public interface IStartupSequence : IInternationalSettings, IPerformAction, IDatabaseSelect, IAdminPasswordChanged,
        ISelectableFilterableDataList<IBackupFrequencyDTO>, IInstallerFeedback
    {
    }
}
