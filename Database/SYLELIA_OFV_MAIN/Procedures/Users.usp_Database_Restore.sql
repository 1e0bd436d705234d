-- Replaces the database @databaseName with the backup in the file @filePath (relative: the server's backup folder).
RESTORE DATABASE @databaseName FROM DISK = @filePath WITH REPLACE;
