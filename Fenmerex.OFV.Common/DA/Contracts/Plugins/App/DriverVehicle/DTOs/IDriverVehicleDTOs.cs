namespace Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs
{
    /// <summary>A driver as the selection lists show it.</summary>
    public interface IDriverDTO : IIdentifiable
    {
    }

    /// <summary>A vehicle as the selection lists show it.</summary>
    public interface IVehicleDTO : IIdentifiable
    {
    }
}
