-- Events and faults of the card and vehicle unit downloads, one row per record. EventFaultResKey: the resource key of
-- the event or fault type (e.g. ofvCardInsertionWhileDriving). DataSource: 0 card, 1 vehicle unit. MaxSpeed and
-- AverageSpeed (km/h): overspeeding events only.
CREATE TABLE tblEventFault (
    EventFaultID BIGINT NOT NULL PRIMARY KEY,
    IsFault BIT NOT NULL DEFAULT 0,
    EventFaultResKey NVARCHAR(100) NOT NULL,
    StartTime DATETIME NOT NULL,
    EndTime DATETIME NOT NULL,
    DataSource INT NOT NULL DEFAULT 0,
    DriverID BIGINT NOT NULL DEFAULT 0,
    DriverCardNumber NVARCHAR(20) NULL,
    VehicleID BIGINT NOT NULL DEFAULT 0,
    VRN NVARCHAR(20) NULL,
    MaxSpeed INT NULL,
    AverageSpeed INT NULL
);
