-- Downloads made in [@from, @to) whose digital signature was found invalid.
SELECT f.DownloadFileID, f.DownloadDate, f.FileName, f.FileType
FROM tblDownloadFile f
INNER JOIN tblDownloadFileSignature s ON s.DownloadFileID = f.DownloadFileID
WHERE s.SignatureValid = 0 AND f.DownloadDate >= @from AND f.DownloadDate < @to
ORDER BY f.DownloadDate, f.DownloadFileID;
