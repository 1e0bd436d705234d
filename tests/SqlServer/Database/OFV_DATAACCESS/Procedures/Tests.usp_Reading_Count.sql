-- How many readings @vehicleID has.
SELECT COUNT(*) FROM tblReading WHERE VehicleID = @vehicleID;
