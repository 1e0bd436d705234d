-- The database backups, one row each (the backup-log report lists them). BackupType: 0 desktop (to a file the user
-- chose), 1 server (in the server's backup folder). FileName: the backup file as the server was given it.
CREATE TABLE tblBackupLog (
    BackupLogID INTEGER NOT NULL PRIMARY KEY,
    BackupDate DATETIME NOT NULL,
    BackupType INT NOT NULL DEFAULT 0,
    FileName NVARCHAR(260) NOT NULL,
    UserName NVARCHAR(50) NULL
);
