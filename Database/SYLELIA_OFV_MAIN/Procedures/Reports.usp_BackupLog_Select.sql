-- Every logged database backup, latest first.
SELECT BackupDate, BackupType, FileName, UserName
FROM tblBackupLog
ORDER BY BackupDate DESC, BackupLogID DESC;
