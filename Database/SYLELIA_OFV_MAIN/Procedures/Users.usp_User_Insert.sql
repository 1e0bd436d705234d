-- Adds a user with the next free id.
INSERT INTO tblUser (UserID, UserName, Password, UserType)
SELECT ISNULL(MAX(UserID), 0) + 1, @userName, @password, @userType FROM tblUser;
