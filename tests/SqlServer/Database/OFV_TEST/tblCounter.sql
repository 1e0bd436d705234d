-- Test database of the SQL Server stand-in's tests: named counters.
CREATE TABLE tblCounter (Name NVARCHAR(50) NOT NULL PRIMARY KEY, Total INT NOT NULL);
