-- Every vehicle, active or not, by registration.
SELECT VehicleID, VRN, VIN, IsActive
FROM tblVehicle
ORDER BY VRN, VehicleID;
