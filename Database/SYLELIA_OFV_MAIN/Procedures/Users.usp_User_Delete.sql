-- Removes a user.
DELETE FROM tblUser WHERE UserID = @userID;
