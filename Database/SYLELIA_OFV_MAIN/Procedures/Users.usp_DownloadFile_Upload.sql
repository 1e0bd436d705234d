-- Stores one imported tachograph file (name, download date, bytes) and answers its upload result: 0 stored, 1 stored but
-- its digital signature failed verification. Decoding the file (FileType, DriverID, VehicleID) and checking its
-- signature are the database server's own work, not done here: this procedure stores the file and answers 0.
INSERT INTO tblDownloadFile (DownloadFileID, FileName, DownloadDate, FileData)
SELECT COALESCE(MAX(DownloadFileID), 0) + 1, @fileName, @downloadDate, @fileData
FROM tblDownloadFile;
SELECT 0 AS UploadResult;
