-- Activity periods of the card and vehicle unit downloads, as the activity viewer shows them (one row per period).
-- ActivityTypeID: 0 break/rest, 1 available, 2 other work, 3 drive, 4 ferry, 5 out of scope. Slot: 0 driver, 1 crew.
-- DataSource: 0 card, 1 vehicle unit, 2 manual entry. CardStatus: 0 inserted, 1 not inserted.
CREATE TABLE tblViewerActivity (
    ActivityID BIGINT NOT NULL PRIMARY KEY,
    ActivityTypeID INT NOT NULL,
    StartTime DATETIME NOT NULL,
    EndTime DATETIME NOT NULL,
    Slot BIT NOT NULL DEFAULT 0,
    DataSource INT NOT NULL DEFAULT 0,
    CardStatus INT NOT NULL DEFAULT 0,
    DrivingStatus INT NOT NULL DEFAULT 0,
    OutOfScope BIT NOT NULL DEFAULT 0,
    Withdrawal BIT NOT NULL DEFAULT 0,
    DailyRecordID BIGINT NOT NULL DEFAULT 0,
    CardID BIGINT NOT NULL DEFAULT 0,
    DriverID BIGINT NOT NULL DEFAULT 0,
    DriverCardNumber NVARCHAR(20) NULL,
    DriverForenames NVARCHAR(50) NULL,
    DriverSurname NVARCHAR(50) NULL,
    VehicleID BIGINT NOT NULL DEFAULT 0,
    VRN NVARCHAR(20) NULL,
    VIN NVARCHAR(20) NULL
);
