-- The vehicles known from the vehicle unit downloads. IsActive: 0 hides the vehicle from the selection lists that show active ones.
CREATE TABLE tblVehicle (
    VehicleID INT NOT NULL PRIMARY KEY,
    VRN NVARCHAR(20) NOT NULL,
    VIN NVARCHAR(20) NULL,
    IsActive BIT NOT NULL DEFAULT 1
);
