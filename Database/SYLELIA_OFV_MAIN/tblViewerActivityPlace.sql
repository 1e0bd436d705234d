-- Places where daily work periods began (EntryType 0) or ended (EntryType 1).
CREATE TABLE tblViewerActivityPlace (
    DriverID BIGINT NOT NULL DEFAULT 0,
    VehicleID BIGINT NOT NULL DEFAULT 0,
    EntryTime DATETIME NOT NULL,
    EntryType INT NOT NULL,
    Country NVARCHAR(50) NOT NULL,
    Place NVARCHAR(100) NULL
);
