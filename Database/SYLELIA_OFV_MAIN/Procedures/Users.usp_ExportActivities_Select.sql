-- Activities of a driver (@entityType 0: card and manual entries, by DriverID) or a vehicle (1: vehicle unit data,
-- by VehicleID) running between @startDate and, not including, @endDate (also those begun before @startDate), in time order.
SELECT ActivityTypeID, StartTime, EndTime, Slot, DriverCardNumber, DriverForenames, DriverSurname, VRN, VIN
FROM tblViewerActivity
WHERE ((@entityType = 0 AND DriverID = @entityID AND DataSource <> 1) OR (@entityType = 1 AND VehicleID = @entityID AND DataSource = 1))
  AND (StartTime >= @startDate OR EndTime > @startDate) AND StartTime < @endDate
ORDER BY StartTime, ActivityID;
