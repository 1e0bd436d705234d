-- The records of a special download file (tblDownloadFile.FileType 2), one per second. RecordType: 0 vehicle speed
-- (km/h), 1 engine speed (rpm), 2 D1/D2 status (as "D1,D2", each 0 or 1).
CREATE TABLE tblSpecialDownloadRecord (
    DownloadFileID INT NOT NULL,
    RecordType INT NOT NULL,
    RecordTime DATETIME NOT NULL,
    RecordValue NVARCHAR(50) NOT NULL,
    PRIMARY KEY (DownloadFileID, RecordType, RecordTime)
);
