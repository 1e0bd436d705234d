-- Events and faults of a driver (@entityType 0: from cards, by DriverID) or a vehicle (1: from vehicle units, by
-- VehicleID) starting from @startDate up to, not including, @endDate, in time order.
SELECT IsFault, EventFaultResKey, StartTime, EndTime, DriverCardNumber, VRN, MaxSpeed, AverageSpeed
FROM tblEventFault
WHERE ((@entityType = 0 AND DriverID = @entityID AND DataSource = 0) OR (@entityType = 1 AND VehicleID = @entityID AND DataSource = 1))
  AND StartTime >= @startDate AND StartTime < @endDate
ORDER BY StartTime, EventFaultID;
