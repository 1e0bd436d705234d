-- Activities of a driver (@entityType 0, by DriverID) or vehicle (1, by VehicleID) in one slot (@slot) starting
-- between @startDate and @endDate (with @fromBefore also those begun before @startDate that run into it). Without
-- @allData only the entity's own downloads: card and manual entries for a driver, vehicle unit data for a vehicle.
SELECT ActivityID, ActivityTypeID, StartTime, EndTime, Slot, DataSource, CardStatus, DrivingStatus, OutOfScope, Withdrawal,
       DailyRecordID, CardID, DriverID, DriverCardNumber, DriverForenames, DriverSurname, VehicleID, VRN, VIN
FROM tblViewerActivity
WHERE ((@entityType = 0 AND DriverID = @entityID) OR (@entityType = 1 AND VehicleID = @entityID))
  AND Slot = @slot
  AND (StartTime >= @startDate OR (@fromBefore = 1 AND EndTime > @startDate)) AND StartTime <= @endDate
  AND (@allData = 1 OR (@entityType = 0 AND DataSource <> 1) OR (@entityType = 1 AND DataSource = 1))
ORDER BY StartTime, ActivityID;
