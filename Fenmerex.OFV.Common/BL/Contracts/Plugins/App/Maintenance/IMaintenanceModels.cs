using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance
{
    public interface IBackupDesktopDatabase : IRequiresFilePath, IPerformAction
    {
    }

    public interface IBackupDatabase : IPerformAction
    {
    }

    /// <summary>Deletes data older than its minimum age (constructor parameter "minimumAge") once the user is confirmed.</summary>
    public interface IDeleteOldData : IUserChallenge, IPerformAction
    {
    }

    public interface IRestoreDesktopDatabase : IRequiresFilePath, IPerformAction
    {
    }

    public interface IRestoreDatabase : IRestoreServerDatabase, IPerformAction
    {
    }
}
