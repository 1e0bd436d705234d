-- The client's users. UserType: 0 administrator, 1 limited. The user "admin" is the built-in administrator whose
-- password the first run asks to change (default "admin").
CREATE TABLE tblUser (
    UserID INT NOT NULL PRIMARY KEY,
    UserName NVARCHAR(50) NOT NULL UNIQUE,
    Password NVARCHAR(50) NOT NULL,
    UserType INT NOT NULL DEFAULT 1,
    LastLogin DATETIME NULL
);
INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (1, 'admin', 'admin', 0);
