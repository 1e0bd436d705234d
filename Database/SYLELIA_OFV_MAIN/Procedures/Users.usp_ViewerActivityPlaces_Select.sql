-- Start (EntryType 0) and end (1) places of the work periods of a driver (@entityType 0, by DriverID) or vehicle
-- (1, by VehicleID) between two times, in time order.
SELECT EntryType, Country, Place
FROM tblViewerActivityPlace
WHERE ((@entityType = 0 AND DriverID = @entityID) OR (@entityType = 1 AND VehicleID = @entityID))
  AND EntryTime >= @startDate AND EntryTime <= @endDate
ORDER BY EntryTime;
