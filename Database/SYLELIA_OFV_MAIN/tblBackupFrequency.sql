-- How often the backup reminder asks for a backup: 1 daily, 2 weekly, 3 monthly, 4 never (ResKey: the text's key).
-- Selected = 1 on the frequency the administrator chose.
CREATE TABLE tblBackupFrequency (
    BackupFrequencyID INT NOT NULL PRIMARY KEY,
    ResKey NVARCHAR(20) NOT NULL,
    Selected BIT NOT NULL DEFAULT 0
);
INSERT INTO tblBackupFrequency (BackupFrequencyID, ResKey, Selected) VALUES (1, 'Daily', 1);
INSERT INTO tblBackupFrequency (BackupFrequencyID, ResKey, Selected) VALUES (2, 'Weekly', 0);
INSERT INTO tblBackupFrequency (BackupFrequencyID, ResKey, Selected) VALUES (3, 'Monthly', 0);
INSERT INTO tblBackupFrequency (BackupFrequencyID, ResKey, Selected) VALUES (4, 'Never', 0);
