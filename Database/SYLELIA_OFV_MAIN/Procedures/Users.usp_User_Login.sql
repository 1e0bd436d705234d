-- The user with this name and password (no row: refused).
SELECT UserID, UserName, UserType
FROM tblUser
WHERE UserName = @userName AND Password = @password;
