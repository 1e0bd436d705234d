-- Sets a vehicle active (1) or inactive (0).
UPDATE tblVehicle SET IsActive = @isActive WHERE VehicleID = @vehicleID;
