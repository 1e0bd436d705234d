using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders
{
    /// <summary>Every driver, active or not.</summary>
    public interface IAllDriversLP : ISelectableFilterableDataList<IDriverDTO>
    {
    }

    /// <summary>Every vehicle, active or not.</summary>
    public interface IAllVehiclesLP : ISelectableFilterableDataList<IVehicleDTO>
    {
    }
}
