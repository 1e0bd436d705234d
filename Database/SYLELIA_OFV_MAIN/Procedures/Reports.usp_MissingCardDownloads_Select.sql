-- Vehicle unit activities beginning in [@from, @to) with a driver card inserted, where no card (or manual) activity of
-- that driver overlaps them: the card's data for them has not been downloaded.
SELECT a.DriverID, a.DriverForenames AS Forenames, a.DriverSurname AS Surname, a.StartTime, a.EndTime
FROM tblViewerActivity a
WHERE a.DataSource = 1 AND a.CardStatus = 0 AND a.DriverID <> 0 AND a.StartTime >= @from AND a.StartTime < @to
  AND NOT EXISTS (SELECT 1 FROM tblViewerActivity c
                  WHERE c.DriverID = a.DriverID AND c.DataSource <> 1 AND c.StartTime < a.EndTime AND c.EndTime > a.StartTime)
ORDER BY a.StartTime, a.ActivityID;
