-- The database version the installer checks after each update script (its scripts set it, e.g. UPDATE tblDatabaseVersion SET DatabaseVersion = '6.1').
CREATE TABLE tblDatabaseVersion (DatabaseVersion NVARCHAR(20) NOT NULL);
INSERT INTO tblDatabaseVersion (DatabaseVersion) VALUES ('6.0');
