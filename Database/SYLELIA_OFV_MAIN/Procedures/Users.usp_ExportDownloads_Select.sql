-- Stored download files of one type (@fileType 0 card, 1 vehicle unit, 2 special download; NULL: cards and vehicle
-- units) of one owner (@ownerID: the driver of a card, the vehicle of the others; NULL: any) downloaded from
-- @startDate up to, not including, @endDate (NULL: any date), latest first.
SELECT DownloadFileID, FileName, DownloadDate, FileType
FROM tblDownloadFile
WHERE (FileType = @fileType OR (@fileType IS NULL AND FileType < 2))
  AND (@ownerID IS NULL OR (FileType = 0 AND DriverID = @ownerID) OR (FileType > 0 AND VehicleID = @ownerID))
  AND (@startDate IS NULL OR DownloadDate >= @startDate) AND (@endDate IS NULL OR DownloadDate < @endDate)
ORDER BY DownloadDate DESC, DownloadFileID;
