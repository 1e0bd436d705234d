-- Adds @amount to counter @name (created at 0); @total OUTPUT = the new total; returns 1 when it passed 100, else 0.
INSERT INTO tblCounter (Name, Total) SELECT @name, 0 WHERE NOT EXISTS (SELECT 1 FROM tblCounter WHERE Name = @name);
UPDATE tblCounter SET Total = Total + @amount WHERE Name = @name;
SELECT Total AS "@total", Total > 100 AS "@RETURN_VALUE" FROM tblCounter WHERE Name = @name;
SELECT Name, Total FROM tblCounter WHERE Name = @name;
