-- Chooses the backup-reminder frequency.
UPDATE tblBackupFrequency SET Selected = CASE WHEN BackupFrequencyID = @backupFrequencyID THEN 1 ELSE 0 END;
