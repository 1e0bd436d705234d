-- The minutes of a vehicle's speed records, to mark the days with data.
SELECT SpeedDateTime
FROM tblVehicleSpeedData
WHERE VehicleID = @vehicleID
ORDER BY SpeedDateTime;
