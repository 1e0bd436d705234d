-- A vehicle's midnight odometer values from @from to @to (both included).
SELECT OdometerDate, Odometer
FROM tblVuOdometerMidnight
WHERE VehicleID = @vehicleID AND OdometerDate >= @from AND OdometerDate <= @to
ORDER BY OdometerDate;
