-- A vehicle's speed records (one per minute) from @startDate up to, not including, @endDate.
SELECT SpeedDateTime, SpeedData
FROM tblVehicleSpeedData
WHERE VehicleID = @vehicle_ID AND SpeedDateTime >= @startDate AND SpeedDateTime < @endDate
ORDER BY SpeedDateTime;
