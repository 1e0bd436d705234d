-- The start times of a driver's (@entityType 0, by DriverID) or vehicle's (1, by VehicleID) activities, to mark the
-- days with data. Without @allData only the entity's own downloads: card and manual entries for a driver, vehicle
-- unit data for a vehicle.
SELECT DISTINCT StartTime
FROM tblViewerActivity
WHERE ((@entityType = 0 AND DriverID = @entityID) OR (@entityType = 1 AND VehicleID = @entityID))
  AND (@allData = 1 OR (@entityType = 0 AND DataSource <> 1) OR (@entityType = 1 AND DataSource = 1))
ORDER BY StartTime;
