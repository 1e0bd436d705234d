-- The backup-reminder frequencies, the chosen one marked Selected.
SELECT BackupFrequencyID, ResKey, Selected
FROM tblBackupFrequency
ORDER BY BackupFrequencyID;
