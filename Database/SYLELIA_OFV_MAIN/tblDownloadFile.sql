-- The downloaded tachograph files as imported: one row per file with its bytes. FileType: 0 driver card, 1 vehicle
-- unit, 2 special download (detailed speed, engine speed, D1/D2 status). DriverID (card) or VehicleID (vehicle unit,
-- special download) is the owner the file's decoding found (0 until decoded).
CREATE TABLE tblDownloadFile (
    DownloadFileID INTEGER NOT NULL PRIMARY KEY,
    FileName NVARCHAR(260) NOT NULL,
    DownloadDate DATETIME NOT NULL,
    FileType INT NOT NULL DEFAULT 0,
    DriverID INT NOT NULL DEFAULT 0,
    VehicleID INT NOT NULL DEFAULT 0,
    FileData IMAGE NOT NULL
);
