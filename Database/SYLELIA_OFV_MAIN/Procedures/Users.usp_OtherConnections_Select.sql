-- The number of other connections to this database: its sessions on the server, this one left out.
SELECT COUNT(*) AS Connections FROM sys.dm_exec_sessions WHERE database_id = DB_ID() AND session_id <> @@SPID;
