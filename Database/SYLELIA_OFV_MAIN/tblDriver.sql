-- The drivers known from the card downloads. IsActive: 0 hides the driver from the selection lists that show active ones.
CREATE TABLE tblDriver (
    DriverID INT NOT NULL PRIMARY KEY,
    CardNumber NVARCHAR(20) NOT NULL,
    Forenames NVARCHAR(50) NULL,
    Surname NVARCHAR(50) NULL,
    IsActive BIT NOT NULL DEFAULT 1
);
