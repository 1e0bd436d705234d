-- Records a user's login time.
UPDATE tblUser SET LastLogin = GETDATE() WHERE UserName = @userName;
