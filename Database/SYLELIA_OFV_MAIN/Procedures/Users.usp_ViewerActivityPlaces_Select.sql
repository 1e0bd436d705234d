-- Start (EntryType 0) and end (1) places of the work periods of a driver or vehicle between two times, in time order.
SELECT EntryType, Country, Place
FROM tblViewerActivityPlace
WHERE (DriverID = @entityID OR VehicleID = @entityID)
  AND EntryTime >= @startDate AND EntryTime <= @endDate
ORDER BY EntryTime;
