-- The readings of @vehicleID from @from on, in time order.
SELECT ReadingTime, Speed FROM tblReading WHERE VehicleID = @vehicleID AND ReadingTime >= @from ORDER BY ReadingTime;
