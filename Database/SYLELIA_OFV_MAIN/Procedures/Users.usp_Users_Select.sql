-- Every user, by name.
SELECT UserID, UserName, Password, UserType
FROM tblUser
ORDER BY UserName;
