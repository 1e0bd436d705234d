-- Every driver, active or not, by name.
SELECT DriverID, CardNumber, Forenames, Surname, IsActive
FROM tblDriver
ORDER BY Surname, Forenames, DriverID;
