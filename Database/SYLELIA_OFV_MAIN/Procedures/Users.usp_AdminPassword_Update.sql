-- Sets the built-in administrator's password.
UPDATE tblUser SET Password = @password WHERE UserName = 'admin';
