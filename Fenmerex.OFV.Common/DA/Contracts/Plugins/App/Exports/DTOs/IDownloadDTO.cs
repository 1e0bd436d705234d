namespace Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs
{
    /// <summary>One download (card or vehicle unit) as the selection lists show it.</summary>
    public interface IDownloadDTO : IIdentifiable
    {
    }
}
