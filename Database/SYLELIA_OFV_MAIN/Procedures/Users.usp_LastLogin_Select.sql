-- The time of the last login of any user (NULL before the first).
SELECT MAX(LastLogin) AS LastLogin FROM tblUser;
