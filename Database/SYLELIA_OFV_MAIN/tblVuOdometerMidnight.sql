-- A vehicle's odometer value (km) at midnight at the start of each day, from its vehicle unit downloads.
CREATE TABLE tblVuOdometerMidnight (
    VehicleID INT NOT NULL,
    OdometerDate DATETIME NOT NULL,
    Odometer INT NOT NULL,
    PRIMARY KEY (VehicleID, OdometerDate)
);
