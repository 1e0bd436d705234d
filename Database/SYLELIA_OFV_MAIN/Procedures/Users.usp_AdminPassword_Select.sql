-- The built-in administrator's password.
SELECT Password FROM tblUser WHERE UserName = 'admin';
