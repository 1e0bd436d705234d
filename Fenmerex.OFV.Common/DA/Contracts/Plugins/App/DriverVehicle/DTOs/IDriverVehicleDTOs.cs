namespace Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs
{
    /// <summary>A driver as the selection lists show it; inactive drivers are left out of the reports' lists.</summary>
    public interface IDriverDTO : IIdentifiable
    {
        bool IsActive { get; }
    }

    /// <summary>A vehicle as the selection lists show it; inactive vehicles are left out of the reports' lists.</summary>
    public interface IVehicleDTO : IIdentifiable
    {
        bool IsActive { get; }
    }
}
