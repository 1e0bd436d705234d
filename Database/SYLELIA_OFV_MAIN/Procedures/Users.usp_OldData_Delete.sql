-- Deletes the downloaded data dated before @cutOff: activities, places, speeds, events and faults, download files
-- and their special download records.
DELETE FROM tblViewerActivity WHERE StartTime < @cutOff;
DELETE FROM tblViewerActivityPlace WHERE EntryTime < @cutOff;
DELETE FROM tblVehicleSpeedData WHERE SpeedDateTime < @cutOff;
DELETE FROM tblEventFault WHERE StartTime < @cutOff;
DELETE FROM tblSpecialDownloadRecord WHERE RecordTime < @cutOff;
DELETE FROM tblDownloadFile WHERE DownloadDate < @cutOff;
