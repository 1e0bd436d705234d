/*
 * Turns driver and vehicle rows into read-only objects whose text form is what the list providers'
 * Filter searches.
 */
using System;
using System.Data;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.DA.Plugins.App.DriverVehicle
{
    /// <summary>A row of Users.usp_Drivers_Select.</summary>
    public sealed class DriverDTO : IDriverDTO
    {
        public DriverDTO(DataRow row)
        {
            Id = Convert.ToInt32(row["DriverID"]);
            // as string gives null for a DBNull column instead of throwing; VRN and VIN below rely
            // on the same behaviour.
            CardNumber = row["CardNumber"] as string;
            // string.Join treats a null part as empty and Trim drops the leftover space, so a
            // driver with no forenames and the surname Lee is named "Lee".
            Name = string.Join(" ", new[] { row["Forenames"] as string, row["Surname"] as string }).Trim();
            IsActive = Convert.ToBoolean(row["IsActive"]);
        }

        public int Id { get; private set; }
        public string CardNumber { get; private set; }
        public string Name { get; private set; }
        public bool IsActive { get; private set; }

        public override string ToString()
        {
            // A missing card number leaves empty brackets; Filter matches either the name or the
            // card number.
            return Name + " (" + CardNumber + ")";
        }
    }

    /// <summary>A row of Users.usp_Vehicles_Select.</summary>
    public sealed class VehicleDTO : IVehicleDTO
    {
        public VehicleDTO(DataRow row)
        {
            Id = Convert.ToInt32(row["VehicleID"]);
            VRN = row["VRN"] as string;
            VIN = row["VIN"] as string;
            IsActive = Convert.ToBoolean(row["IsActive"]);
        }

        public int Id { get; private set; }
        public string VRN { get; private set; }
        public string VIN { get; private set; }
        public bool IsActive { get; private set; }

        public override string ToString()
        {
            return VRN;
        }
    }
}
