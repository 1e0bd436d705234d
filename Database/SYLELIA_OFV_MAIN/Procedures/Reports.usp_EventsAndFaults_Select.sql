-- Events and faults beginning in [@from, @to); with @typeKey only those of that type.
SELECT EventFaultID, IsFault, EventFaultResKey, StartTime, EndTime, DriverCardNumber, VRN, MaxSpeed, AverageSpeed
FROM tblEventFault
WHERE StartTime >= @from AND StartTime < @to AND (@typeKey IS NULL OR EventFaultResKey = @typeKey)
ORDER BY StartTime, EventFaultID;
