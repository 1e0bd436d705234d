-- Sets a driver active (1) or inactive (0).
UPDATE tblDriver SET IsActive = @isActive WHERE DriverID = @driverID;
