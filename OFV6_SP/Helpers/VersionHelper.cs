/*
 * Reads the version stored in the database's tblDatabaseVersion table and throws OfvException when
 * it differs from the expected version.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using NLog;
using OFV6_SP.Exceptions;
using OFV6_SP.Models;

namespace OFV6_SP.Helpers
{
    public class VersionHelper
    {
        private readonly Logger _logger;

        public VersionHelper(Logger logger)
        {
            _logger = logger;
        }

        public void ValidateDatabaseVersion(DatabaseConfig databaseConfig, string expectedVersion)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string currentVersion = GetDatabaseVersion(databaseConfig);

            // Exact, case-sensitive string match, so 1.0 and 1.00 count as different versions.
            if (!currentVersion.Equals(expectedVersion))
            {
                throw new OfvException(string.Format("Invalid Database Version : {0}   Expected Database Version: {1}", currentVersion, expectedVersion));
            }
        }

        private string GetDatabaseVersion(DatabaseConfig databaseConfig)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            var result = string.Empty;
            var connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};Connect Timeout={4};", databaseConfig.InstanceName, databaseConfig.DatabaseName, databaseConfig.UserName, databaseConfig.Password, 5);

            using (var sqlConnection = new SqlConnection(connectionString))
            {
                // Failures to open are not caught here, so they reach the caller as the
                // connection's own exceptions rather than OfvException.
                sqlConnection.Open();

                using (var command = new SqlCommand
                {
                    CommandType = System.Data.CommandType.Text,
                    CommandText = "SELECT DatabaseVersion FROM tblDatabaseVersion",
                    Connection = sqlConnection
                })
                {
                    // ExecuteScalar returns the first column of the first row. A NULL value gives
                    // DBNull, which becomes an empty string, while an empty table gives null and
                    // ToString then throws NullReferenceException.
                    result = command.ExecuteScalar().ToString();
                }
            }

            return result;
        }
    }
}
