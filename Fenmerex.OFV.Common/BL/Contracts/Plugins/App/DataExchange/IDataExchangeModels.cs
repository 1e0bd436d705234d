using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange
{
    /// <summary>Backs up the chosen data.</summary>
    public interface IDataBackupModel : IPerformAction
    {
    }

    /// <summary>Which data to back up, and where.</summary>
    public interface IChooseBackupDataModel : IRequiresFolderPath
    {
    }
}
