-- The result of checking a downloaded file's digital signature (tblDownloadFile), written when the server decodes it.
CREATE TABLE tblDownloadFileSignature (
    DownloadFileID INT NOT NULL PRIMARY KEY,
    SignatureValid BIT NOT NULL
);
