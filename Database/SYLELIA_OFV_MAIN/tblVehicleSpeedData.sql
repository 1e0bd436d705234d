-- A vehicle's detailed speed: one row per minute, SpeedData = its 60 speeds per second (km/h) as comma separated values.
CREATE TABLE tblVehicleSpeedData (
    VehicleID INT NOT NULL,
    SpeedDateTime DATETIME NOT NULL,
    SpeedData NVARCHAR(300) NOT NULL,
    PRIMARY KEY (VehicleID, SpeedDateTime)
);
