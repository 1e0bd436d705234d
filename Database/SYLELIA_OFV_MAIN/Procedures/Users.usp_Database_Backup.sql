-- Backs up the database @databaseName to the file @filePath (relative: the server's backup folder) and logs the backup.
BACKUP DATABASE @databaseName TO DISK = @filePath WITH INIT;
INSERT INTO tblBackupLog (BackupDate, BackupType, FileName, UserName)
VALUES (GETDATE(), @backupType, @filePath, @userName);
