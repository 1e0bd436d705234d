namespace Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels
{
    /// <summary>
    /// Page model of the speed viewer: the vehicle's details on top of the viewer's range.
    /// </summary>
    public interface ISpeedViewerPageModel : IDataViewerPageModel
    {
        /// <summary>
        /// Gets the vehicle registration.
        /// </summary>
        string Registration { get; }

        /// <summary>
        /// Gets the vehicle identification number.
        /// </summary>
        string Vin { get; }

        /// <summary>
        /// Gets the resource key of the vehicle's nation.
        /// </summary>
        string VehicleNationResKey { get; }
    }
}
