-- The resource key of a vehicle's registering nation.
SELECT NationResKey
FROM tblVehicleAdditionalDetails
WHERE VehicleID = @vehicleID;
