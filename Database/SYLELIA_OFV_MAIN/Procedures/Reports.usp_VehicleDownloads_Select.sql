-- The active vehicles, each with the dates of its vehicle unit downloads (one row per download; one row with a NULL
-- date when never downloaded).
SELECT v.VehicleID AS ID, v.VRN, f.DownloadDate
FROM tblVehicle v
LEFT JOIN tblDownloadFile f ON f.FileType = 1 AND f.VehicleID = v.VehicleID
WHERE v.IsActive = 1
ORDER BY v.VRN, v.VehicleID;
