-- The records of a special download file, by record type and time.
SELECT RecordType, RecordTime, RecordValue
FROM tblSpecialDownloadRecord
WHERE DownloadFileID = @downloadFileID
ORDER BY RecordType, RecordTime;
