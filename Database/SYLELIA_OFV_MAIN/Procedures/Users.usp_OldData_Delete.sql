-- Deletes the downloaded data dated before @cutOff: activities, places, speeds, events and faults, card insertions,
-- midnight odometer values, download files with their signatures, and special download records.
DELETE FROM tblViewerActivity WHERE StartTime < @cutOff;
DELETE FROM tblViewerActivityPlace WHERE EntryTime < @cutOff;
DELETE FROM tblVehicleSpeedData WHERE SpeedDateTime < @cutOff;
DELETE FROM tblEventFault WHERE StartTime < @cutOff;
DELETE FROM tblSpecialDownloadRecord WHERE RecordTime < @cutOff;
DELETE FROM tblCardInsertion WHERE InsertionTime < @cutOff;
DELETE FROM tblVuOdometerMidnight WHERE OdometerDate < @cutOff;
DELETE FROM tblDownloadFileSignature WHERE DownloadFileID IN (SELECT DownloadFileID FROM tblDownloadFile WHERE DownloadDate < @cutOff);
DELETE FROM tblDownloadFile WHERE DownloadDate < @cutOff;
