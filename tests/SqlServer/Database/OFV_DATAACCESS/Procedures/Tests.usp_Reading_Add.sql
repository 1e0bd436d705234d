-- Adds one reading of @vehicleID.
INSERT INTO tblReading (VehicleID, ReadingTime, Speed) VALUES (@vehicleID, @readingTime, @speed);
