-- Vehicle details of the vehicle unit downloads: the resource key of the registering nation.
CREATE TABLE tblVehicleAdditionalDetails (
    VehicleID INT NOT NULL PRIMARY KEY,
    NationResKey NVARCHAR(50) NOT NULL
);
