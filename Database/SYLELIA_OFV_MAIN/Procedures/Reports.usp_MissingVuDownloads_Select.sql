-- Card activities beginning in [@from, @to) in a known vehicle, where no vehicle unit activity of that vehicle overlaps
-- them: the vehicle unit's data for them has not been downloaded.
SELECT a.VehicleID, a.VRN, a.StartTime, a.EndTime
FROM tblViewerActivity a
WHERE a.DataSource = 0 AND a.VehicleID <> 0 AND a.StartTime >= @from AND a.StartTime < @to
  AND NOT EXISTS (SELECT 1 FROM tblViewerActivity v
                  WHERE v.VehicleID = a.VehicleID AND v.DataSource = 1 AND v.StartTime < a.EndTime AND v.EndTime > a.StartTime)
ORDER BY a.StartTime, a.ActivityID;
