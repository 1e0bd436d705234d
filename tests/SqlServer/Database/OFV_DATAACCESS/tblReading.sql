-- Test table of the data-provider tests: speed readings of a vehicle.
CREATE TABLE tblReading (
    VehicleID INT NOT NULL,
    ReadingTime DATETIME NOT NULL,
    Speed INT NOT NULL
);
