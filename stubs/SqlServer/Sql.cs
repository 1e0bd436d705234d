// Stands for SQL Server's engine: runs batches on SQLite, translating the few T-SQL bits the callers send.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Sql
{
    const RegexOptions I = RegexOptions.IgnoreCase;

    /// <summary>Runs the statements of a batch (or procedure body): result sets, row counts, USE and "@" assignments (see Procedures).</summary>
    public static void Run(Session s, string batch, Dictionary<string, object> p, Tokens t, byte done)
    {
        foreach (var raw in Split(batch))
        {
            var stmt = Translate(raw);
            var use = Regex.Match(stmt, @"^USE\s+\[?([^\]\s]+)\]?$", I);
            if (use.Success) { s.Use(use.Groups[1].Value, t); continue; }
            // The option is ignored, so SET NOCOUNT ON still leaves row counts in the reply,
            // unlike SQL Server.
            if (Regex.IsMatch(stmt, @"^SET\s+\w+(\s*,\s*\w+)*\s+(ON|OFF)$", I)) continue; // session options (NOCOUNT, ANSI_NULLS...)
            var disk = Regex.Match(stmt, @"^(BACKUP|RESTORE)\s+DATABASE\s+(\[[^\]]+\]|@?\w+)\s+(?:TO|FROM)\s+DISK\s*=\s*('(?:[^']|'')*'|@\w+)(\s+WITH\s+[\w\s,=]+)?$", I);
            if (disk.Success)
            {
                string Value(string v) => v.StartsWith('@') ? Convert.ToString(p.GetValueOrDefault(v)) : v.StartsWith('\'') ? v[1..^1].Replace("''", "'") : v.Trim('[', ']');
                // WITH options are matched but not applied, while SQL Server honours them (INIT,
                // REPLACE, MOVE and so on).
                Databases.Copy(Value(disk.Groups[2].Value), Value(disk.Groups[3].Value), disk.Groups[1].Value.Equals("BACKUP", StringComparison.OrdinalIgnoreCase));
                t.Done(done, Tokens.More, 0);
                continue;
            }
            if (Regex.IsMatch(stmt, @"\bsys\.dm_exec_sessions\b", I)) stmt = Sessions(s, stmt);
            using var cmd = s.Connection.CreateCommand();
            cmd.CommandText = stmt;
            foreach (Match m in Regex.Matches(stmt, @"(?<!@)@\w+"))
                if (!cmd.Parameters.Contains(m.Value)) cmd.Parameters.AddWithValue(m.Value, p.GetValueOrDefault(m.Value) ?? DBNull.Value);
            using var r = cmd.ExecuteReader();
            if (r.FieldCount == 0) { t.Done(done, Tokens.More | Tokens.Count, Math.Max(0, r.RecordsAffected), 0xC5); continue; }
            var names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
            var decl = Enumerable.Range(0, r.FieldCount).Select(i => { try { return r.GetDataTypeName(i); } catch { return ""; } }).ToArray();
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[names.Length];
                r.GetValues(row);
                rows.Add(row);
            }
            if (names.All(n => n.StartsWith('@')))
            {
                for (int i = 0; i < names.Length && rows.Count > 0; i++) p[names[i]] = rows[0][i];
                continue;
            }
            // A column with no declared type and only NULLs falls through Infer to int, where SQL
            // Server would report the expression's own type.
            var types = names.Select((_, i) => Infer(decl[i], rows.Select(row => row[i]).Where(v => v is not DBNull).ToList())).ToArray();
            var set = new Tokens();
            set.ColMetadata(names, types);
            foreach (var row in rows) set.Row(types, row);
            set.Done(done, Tokens.More | Tokens.Count, rows.Count);
            t.W.Write(set.ToArray());
        }
    }

    /// <summary>sys.dm_exec_sessions: the connected sessions (session_id, database_id) as a temporary table; DB_ID() and @@SPID: this session's.</summary>
    static string Sessions(Session s, string stmt)
    {
        using (var cmd = s.Connection.CreateCommand())
        {
            cmd.CommandText = "DROP TABLE IF EXISTS temp.dm_exec_sessions; CREATE TEMP TABLE dm_exec_sessions (session_id INT, database_id INT);"
                + string.Concat(Session.Live.Select(x => $"INSERT INTO temp.dm_exec_sessions VALUES ({x.Spid}, {Databases.Id(x.Database)});"));
            cmd.ExecuteNonQuery();
        }
        stmt = Regex.Replace(stmt, @"\bsys\.dm_exec_sessions\b", "temp.dm_exec_sessions", I);
        stmt = Regex.Replace(stmt, @"\bDB_ID\s*\(\s*\)", Databases.Id(s.Database).ToString(), I);
        return Regex.Replace(stmt, @"@@SPID\b", s.Spid.ToString(), I);
    }

    /// <summary>Splits on GO lines and on ';' outside quotes, brackets and comments (comments are dropped).</summary>
    public static IEnumerable<string> Split(string text)
    {
        // SQL Server runs a batch whole and rejects GO; here GO lines and ';' both cut statements
        // apart, so a BEGIN..END body is cut at its inner ';' too.
        foreach (var batch in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | I))
        {
            var sb = new StringBuilder();
            for (int i = 0; i < batch.Length; i++)
            {
                char c = batch[i];
                if (c == '-' && i + 1 < batch.Length && batch[i + 1] == '-') { while (i < batch.Length && batch[i] != '\n') i++; sb.Append('\n'); continue; }
                if (c == '/' && i + 1 < batch.Length && batch[i + 1] == '*') { i = batch.IndexOf("*/", i + 2) is var e and >= 0 ? e + 1 : batch.Length; sb.Append(' '); continue; }
                if (c is '\'' or '"' or '[')
                {
                    char end = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < batch.Length && (batch[j] != end || (j + 1 < batch.Length && batch[j + 1] == end && c != '[' && ++j > 0))) j++;
                    sb.Append(batch, i, Math.Min(j + 1, batch.Length) - i);
                    i = j;
                    continue;
                }
                if (c == ';') { if (sb.ToString().Trim().Length > 0) yield return sb.ToString(); sb.Clear(); continue; }
                sb.Append(c);
            }
            if (sb.ToString().Trim().Length > 0) yield return sb.ToString();
        }
    }

    /// <summary>The small T-SQL bits: GETDATE(), TOP n, dbo. prefixes, N'' literals, ISNULL, SCOPE_IDENTITY().</summary>
    public static string Translate(string s)
    {
        s = s.Trim();
        // GETDATE becomes local-time text with milliseconds, not a datetime value as in SQL
        // Server, so comparisons run on strings.
        s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", I);
        s = Regex.Replace(s, @"(\[dbo\]|\bdbo)\.", "", I);
        s = Regex.Replace(s, @"\bN'", "'");
        s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", I);
        // Both become last_insert_rowid(), the connection's last inserted rowid, so SCOPE_IDENTITY
        // and @@IDENTITY no longer differ over triggers as in SQL Server.
        s = Regex.Replace(s, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY", "last_insert_rowid()", I);
        var top = Regex.Match(s, @"^(SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+|@\w+)\s*\)?\s+", I);
        // Only a TOP right after SELECT becomes LIMIT; TOP in subqueries, UPDATE or DELETE, and
        // TOP PERCENT or WITH TIES reach SQLite as written.
        if (top.Success) s = top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
        return s;
    }

    /// <summary>A parameter value as SQLite stores it (dates as text, bits as 0/1).</summary>
    public static object ToSqlite(object v) => v switch
    {
        bool b => b ? 1L : 0L,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        decimal m => (double)m,
        float f => (double)f,
        Guid g => g.ToString().ToUpperInvariant(),
        byte or short or int => Convert.ToInt64(v),
        _ => v,
    };

    /// <summary>The SQL Server type of a result column, from its declared type, else from its values.</summary>
    static TdsType Infer(string decl, List<object> values)
    {
        var d = (decl ?? "").ToUpperInvariant();
        bool fitsInt = values.All(v => v is not long l || (l >= int.MinValue && l <= int.MaxValue));
        if (d.Length == 0 && values.Count > 0)
            d = values[0] switch
            {
                long => "INT", double => "FLOAT", byte[] => "VARBINARY",
                _ => values.All(v => v is string x && Regex.IsMatch(x, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$")) ? "DATETIME" : "NVARCHAR",
            };
        if (d.Contains("BIGINT") || (d.Contains("INT") && !fitsInt)) return new TdsType { Code = 0x26, Len = 8 };
        if (d.Contains("SMALLINT")) return new TdsType { Code = 0x26, Len = 2 };
        if (d.Contains("TINYINT")) return new TdsType { Code = 0x26, Len = 1 };
        if (d.Contains("INT")) return new TdsType { Code = 0x26, Len = 4 };
        if (d.Contains("UNIQUEIDENTIFIER")) return new TdsType { Code = 0x24, Len = 16 };
        if (d.Contains("BIT") || d.Contains("BOOL")) return new TdsType { Code = 0x68, Len = 1 };
        if (d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("CLOB"))
            return new TdsType { Code = 0xE7, Len = values.Any(v => Convert.ToString(v).Length > 4000) ? 0xFFFF : 8000 };
        if (d.Contains("BIN") || d.Contains("BLOB") || d.Contains("IMAGE"))
            return new TdsType { Code = 0xA5, Len = values.Any(v => v is byte[] b && b.Length > 8000) ? 0xFFFF : 8000 };
        // date, time, datetime2 and the like all go back as datetime, unlike SQL Server, which
        // keeps each type.
        if (d.Contains("DATE") || d.Contains("TIME")) return new TdsType { Code = 0x6F, Len = 8 };
        if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB")) return new TdsType { Code = 0x6D, Len = 8 };
        if (d.Contains("DEC") || d.Contains("NUM") || d.Contains("MONEY"))
        {
            var ps = Regex.Match(d, @"\((\d+)\s*(?:,\s*(\d+))?\)");
            byte prec = (byte)(ps.Success ? int.Parse(ps.Groups[1].Value) : d.Contains("MONEY") ? 19 : 18);
            byte scale = (byte)(ps.Groups[2].Success ? int.Parse(ps.Groups[2].Value) : d.Contains("MONEY") ? 4 : 0);
            return new TdsType { Code = 0x6A, Len = prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17, Prec = prec, Scale = scale };
        }
        return new TdsType { Code = 0x26, Len = 4 };
    }
}

/// <summary>The databases: one SQLite file each in the data folder, brought up to date from Database/&lt;DB&gt;/*.sql on first use.</summary>
static class Databases
{
    static readonly HashSet<string> ready = new(StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, int> ids = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>DB_ID: a database's number, given in the order the databases are first asked for (user databases from 5).</summary>
    public static int Id(string name)
    {
        lock (ids)
        {
            // master gets its number from first use too (5 for the first database asked for),
            // whereas SQL Server's master is 1.
            if (!ids.TryGetValue(name, out var id)) ids[name] = id = 5 + ids.Count;
            return id;
        }
    }

    /// <summary>The database's script folder (names compare case-insensitively), or null.</summary>
    public static string Folder(string name) => Server.Settings.DatabasesFolders.Where(Directory.Exists).SelectMany(Directory.GetDirectories)
        .FirstOrDefault(f => Path.GetFileName(f).Equals(name, StringComparison.OrdinalIgnoreCase));

    public static SqliteConnection Open(string name)
    {
        var folder = Folder(name);
        if (folder == null && !name.Equals("master", StringComparison.OrdinalIgnoreCase))
            throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        var c = new SqliteConnection("Data Source=" + Path.Combine(Server.Settings.DataFolder, (folder == null ? "master" : Path.GetFileName(folder)) + ".sqlite"));
        c.Open();
        lock (ready)
            if (folder != null && ready.Add(name)) Apply(c, folder);
        return c;
    }

    /// <summary>BACKUP DATABASE .. TO DISK / RESTORE DATABASE .. FROM DISK: copies the database's SQLite file to / from the file
    /// (a relative name is in the data folder, as in SQL Server's backup directory).</summary>
    public static void Copy(string name, string file, bool backup)
    {
        file = Path.Combine(Server.Settings.DataFolder, file);
        if (!backup && !File.Exists(file))
            throw new SqlError(3201, $"Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.).");
        using var database = Open(name);
        using var disk = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        disk.Open();
        if (backup) database.BackupDatabase(disk);
        else disk.BackupDatabase(database);
        Console.WriteLine($"{(backup ? "backed up" : "restored")} {name} {(backup ? "to" : "from")} {file}");
    }

    /// <summary>Runs the table scripts not yet run on this file, in name order, each in one transaction.</summary>
    static void Apply(SqliteConnection c, string folder)
    {
        Execute(c, null, "CREATE TABLE IF NOT EXISTS __Scripts (Name TEXT PRIMARY KEY)", null);
        foreach (var file in Directory.GetFiles(folder, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
        {
            var name = Path.GetFileName(file);
            using var tx = c.BeginTransaction();
            using (var q = c.CreateCommand())
            {
                q.CommandText = "SELECT COUNT(*) FROM __Scripts WHERE Name = @name";
                q.Parameters.AddWithValue("@name", name);
                if ((long)q.ExecuteScalar() > 0) continue;
            }
            foreach (var stmt in Sql.Split(File.ReadAllText(file))) Execute(c, tx, Sql.Translate(stmt), null);
            Execute(c, tx, "INSERT INTO __Scripts (Name) VALUES (@name)", name);
            tx.Commit();
            Console.WriteLine($"applied {file}");
        }
    }

    static void Execute(SqliteConnection c, SqliteTransaction tx, string text, string name)
    {
        using var cmd = c.CreateCommand();
        cmd.Transaction = tx;
        cmd.CommandText = text;
        if (name != null) cmd.Parameters.AddWithValue("@name", name);
        cmd.ExecuteNonQuery();
    }
}
