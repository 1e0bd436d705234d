using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;

namespace Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs
{
    /// <summary>A user of the client as the selection lists show it.</summary>
    public interface IUserDTO : IIdentifiable
    {
        string UserName { get; }

        UserType UserType { get; }
    }

    /// <summary>A backup-reminder frequency (1 daily, 2 weekly, 3 monthly, 4 never).</summary>
    public interface IBackupFrequencyDTO : IIdentifiable
    {
        /// <summary>The frequency's text.</summary>
        string Name { get; }
    }
}
