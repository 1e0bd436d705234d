-- @maxSpeed OUTPUT and @count OUTPUT: the top speed and number of readings of @vehicleID.
SELECT MAX(Speed) AS "@maxSpeed", COUNT(*) AS "@count" FROM tblReading WHERE VehicleID = @vehicleID;
