-- A stored download file's name, type and bytes.
SELECT FileName, FileType, FileData
FROM tblDownloadFile
WHERE DownloadFileID = @downloadFileID;
