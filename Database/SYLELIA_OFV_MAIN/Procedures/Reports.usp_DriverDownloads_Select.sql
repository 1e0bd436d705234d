-- The active drivers, each with the dates of its card downloads (one row per download; one row with a NULL date when
-- never downloaded).
SELECT d.DriverID AS ID, d.Forenames, d.Surname, f.DownloadDate
FROM tblDriver d
LEFT JOIN tblDownloadFile f ON f.FileType = 0 AND f.DriverID = d.DriverID
WHERE d.IsActive = 1
ORDER BY d.Surname, d.Forenames, d.DriverID;
