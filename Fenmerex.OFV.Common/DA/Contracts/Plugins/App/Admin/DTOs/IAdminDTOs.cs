namespace Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs
{
    /// <summary>A user of the client as the selection lists show it.</summary>
    public interface IUserDTO : IIdentifiable
    {
    }

    /// <summary>A backup-reminder frequency (daily, weekly, monthly, never).</summary>
    public interface IBackupFrequencyDTO : IIdentifiable
    {
    }
}
