-- Card insertions beginning in [@from, @to) of one driver (@driverID) or one vehicle (@vehicleID); 0 means any.
SELECT i.DriverID, i.VehicleID, i.InsertionTime, i.WithdrawalTime, i.OdometerInsertion, i.OdometerWithdrawal,
       d.Forenames, d.Surname, v.VRN
FROM tblCardInsertion i
LEFT JOIN tblDriver d ON d.DriverID = i.DriverID
LEFT JOIN tblVehicle v ON v.VehicleID = i.VehicleID
WHERE (@driverID = 0 OR i.DriverID = @driverID) AND (@vehicleID = 0 OR i.VehicleID = @vehicleID)
  AND i.InsertionTime >= @from AND i.InsertionTime < @to
ORDER BY i.InsertionTime;
