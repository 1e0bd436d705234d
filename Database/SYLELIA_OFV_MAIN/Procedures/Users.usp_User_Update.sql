-- Changes a user's name, password and type.
UPDATE tblUser SET UserName = @userName, Password = @password, UserType = @userType WHERE UserID = @userID;
