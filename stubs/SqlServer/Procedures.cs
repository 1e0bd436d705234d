// Stands for SQL Server's stored procedures: runs the procedure files of Database/<DB>/Procedures/ on SQLite.
//
// Convention of a procedure file:
// - One file per procedure: Database/<DB>/Procedures/<schema>.<name>.sql (schema dbo when the caller names none;
//   names compare case-insensitively; a three-part name's first part is the database).
// - The body is one or more SQL statements that SQLite runs, separated by ';', using the caller's parameters by
//   their names (@name). A parameter the caller does not send is NULL. The T-SQL bits of Sql.Translate also apply.
// - A SELECT whose columns are ALL named after parameters, e.g. SELECT COUNT(*) AS "@Total" FROM ..., sends no rows:
//   its first row assigns those parameters. Later statements see the new values, output parameters return them, and
//   "@RETURN_VALUE" sets the procedure's return value (0 when never set).
// - Every other SELECT is a result set for the caller; other statements report the rows they touched.
namespace SqlServerStandIn;

static class Procedures
{
    public static void Run(Session s, string proc, Dictionary<string, object> p, Tokens t)
    {
        var parts = proc.Replace("[", "").Replace("]", "").Split('.');
        var database = parts.Length > 2 ? parts[^3] : s.Database;
        var name = (parts.Length > 1 ? parts[^2] : "dbo") + "." + parts[^1] + ".sql";
        var folder = Path.Combine(Databases.Folder(database) ?? "", "Procedures");
        var file = Directory.Exists(folder)
            ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileName(f).Equals(name, StringComparison.OrdinalIgnoreCase))
            : null;
        if (file == null) throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
        if (parts.Length > 2 && !database.Equals(s.Database, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(50000, $"Procedure '{proc}' must be called from its own database.");
        Sql.Run(s, File.ReadAllText(file), p, t, 0xFF);
    }
}
