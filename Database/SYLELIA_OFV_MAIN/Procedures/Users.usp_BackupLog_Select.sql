-- The logged backups of one type (@backupType 0 desktop, 1 server; NULL both), latest first.
SELECT BackupDate AS backup_date, FileName
FROM tblBackupLog
WHERE @backupType IS NULL OR BackupType = @backupType
ORDER BY BackupDate DESC;
