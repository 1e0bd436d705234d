using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace OFV.Tests.SqlServer
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer, started by stubs/SqlServer/start.sh) through Mono's own SqlClient:
    /// login by port and by the SQL Browser's answer, batches, stored procedures, errors.
    /// </summary>
    public class SqlServerStandInTests
    {
        private static readonly int Port = ReadPort();

        private static int ReadPort()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "stubs", "SqlServer", "settings.json")))
            {
                repo = Path.GetDirectoryName(repo);
            }
            string settings = File.ReadAllText(Path.Combine(repo, "stubs", "SqlServer", "settings.json"));
            return int.Parse(Regex.Match(settings, @"""Port""\s*:\s*(\d+)").Groups[1].Value);
        }

        private static SqlConnection Open(string dataSource, string database)
        {
            var connection = new SqlConnection("Data Source=" + dataSource + ";Initial Catalog=" + database + ";User Id=sa;Password=pw;Connect Timeout=5;");
            connection.Open();
            return connection;
        }

        [Theory]
        [InlineData("127.0.0.1,{0}")]
        [InlineData(@".\FLEETVIEWER")]
        public void Batch_ReadsTheDatabaseVersion(string dataSource)
        {
            using (var connection = Open(string.Format(dataSource, Port), "SYLELIA_OFV_MAIN"))
            {
                object version = new SqlCommand("SELECT DatabaseVersion FROM tblDatabaseVersion", connection).ExecuteScalar();

                Assert.Equal("SYLELIA_OFV_MAIN", connection.Database);
                Assert.Matches(@"^\d+(\.\d+)+$", Assert.IsType<string>(version));
            }
        }

        [Fact]
        public void StoredProcedure_ReturnsRowsOutputAndReturnValue()
        {
            using (var connection = Open("127.0.0.1," + Port, "OFV_TEST"))
            {
                var command = new SqlCommand("Tests.usp_Counter_Add", connection) { CommandType = CommandType.StoredProcedure };
                string name = Guid.NewGuid().ToString();
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@amount", 60);
                command.Parameters.AddWithValue("@total", 0).Direction = ParameterDirection.Output;
                command.Parameters.Add("@result", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                var table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                Assert.Equal(60, command.Parameters["@total"].Value);
                Assert.Equal(0, command.Parameters["@result"].Value);
                Assert.Equal(name, table.Rows[0]["Name"]);

                command.Parameters["@amount"].Value = 50;
                command.ExecuteNonQuery();

                Assert.Equal(110, command.Parameters["@total"].Value);
                Assert.Equal(1, command.Parameters["@result"].Value);
            }
        }

        [Fact]
        public void Errors_RaiseSqlExceptionAndTheConnectionGoesOn()
        {
            using (var connection = Open("127.0.0.1," + Port, "OFV_TEST"))
            {
                var batch = Assert.Throws<SqlException>(() => new SqlCommand("SELECT Missing FROM tblCounter", connection).ExecuteScalar());
                var procedure = Assert.Throws<SqlException>(() => new SqlCommand("Tests.usp_Missing", connection) { CommandType = CommandType.StoredProcedure }.ExecuteNonQuery());
                var command = new SqlCommand("SELECT COUNT(*) FROM tblCounter WHERE Name = @name", connection);
                command.Parameters.AddWithValue("@name", "none");

                Assert.Contains("no such column: Missing", batch.Message);
                Assert.Equal(2812, procedure.Number);
                Assert.Equal(0, command.ExecuteScalar());
            }
        }

        [Fact]
        public void Login_ToAnUnknownDatabase_Fails()
        {
            var error = Assert.Throws<SqlException>(() => Open("127.0.0.1," + Port, "NO_SUCH_DB"));

            Assert.Equal(4060, error.Number);
        }
    }
}
