// Stands for sqlcmd: `sqlcmd -S server -U user -P password -d database -i file [-i file…]` runs each file's batches (split on GO lines).
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

static class Program
{
    static int Main(string[] args)
    {
        var cs = new SqlConnectionStringBuilder { ConnectTimeout = 15 };
        var files = new System.Collections.Generic.List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            switch (args[i])
            {
                case "-S": cs.DataSource = value; break;
                case "-U": cs.UserID = value; break;
                case "-P": cs.Password = value; break;
                case "-d": cs.InitialCatalog = value; break;
                case "-i": files.Add(value); break;
                case "-E": cs.IntegratedSecurity = true; continue;
                // Options besides -S, -U, -P, -d, -i and -E are refused here, unlike sqlcmd, which
                // has many more.
                default: Console.Error.WriteLine("Sqlcmd: '" + args[i] + "': Unexpected argument."); return 1;
            }
            if (value == null) { Console.Error.WriteLine("Sqlcmd: '" + args[i] + "': Missing argument."); return 1; }
            i++;
        }
        int failed = 0;
        try
        {
            using (var connection = new SqlConnection(cs.ConnectionString))
            {
                connection.InfoMessage += (s, e) =>
                {
                    foreach (SqlError info in e.Errors)
                        if (info.Class <= 10) Console.WriteLine(info.Message);
                };
                connection.Open();
                foreach (var file in files)
                {
                    var path = File.Exists(file) ? file : file.Replace('\\', '/');
                    foreach (var batch in Regex.Split(File.ReadAllText(path), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        if (batch.Trim().Length == 0) continue;
                        try
                        {
                            var command = new SqlCommand(batch, connection) { CommandTimeout = 0 };
                            command.StatementCompleted += (s, e) => Console.WriteLine("(" + e.RecordCount + " rows affected)");
                            using (var reader = command.ExecuteReader())
                            {
                                do
                                {
                                    while (reader.Read())
                                    {
                                        var values = new object[reader.FieldCount];
                                        reader.GetValues(values);
                                        // Rows print as tab-separated values with no column
                                        // headers, unlike sqlcmd's default output.
                                        Console.WriteLine(string.Join("\t", values));
                                    }
                                } while (reader.NextResult());
                            }
                        }
                        catch (SqlException e)
                        {
                            failed++;
                            foreach (SqlError error in e.Errors)
                                Console.WriteLine("Msg " + error.Number + ", Level " + error.Class + ", State " + error.State + ", Server " + error.Server + ", Line " + error.LineNumber + "\n" + error.Message);
                        }
                    }
                }
            }
        }
        catch (Exception e) when (e is SqlException || e is IOException || e is ArgumentException || e is UnauthorizedAccessException)
        {
            Console.Error.WriteLine("Sqlcmd: Error: " + (e is SqlException se ? se.Errors[0].Message : e.Message));
            return 1;
        }
        // Any failed batch makes the exit code 1 here, unlike sqlcmd, which returns 0 after batch
        // errors unless -b is given.
        return failed == 0 ? 0 : 1;
    }
}
