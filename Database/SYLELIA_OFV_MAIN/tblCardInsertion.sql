-- Periods a driver card was inserted in a vehicle, with the odometer values (km) at insertion and withdrawal: the
-- vehicles-used records of the card downloads and the card insertion records of the vehicle unit downloads.
CREATE TABLE tblCardInsertion (
    DriverID INT NOT NULL,
    VehicleID INT NOT NULL,
    InsertionTime DATETIME NOT NULL,
    WithdrawalTime DATETIME NOT NULL,
    OdometerInsertion INT NOT NULL,
    OdometerWithdrawal INT NOT NULL,
    PRIMARY KEY (DriverID, VehicleID, InsertionTime)
);
