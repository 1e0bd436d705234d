/*
 * These tests run the data-provider base's fluent stored-procedure calls against the
 * OFV_DATAACCESS database, at the server named in the client's settings. They cover inserting
 * rows, filling a table, reading an int scalar, collecting output parameters and passing on a
 * server error. A second test opens and closes the two obsolete, parameterless connection classes.
 * Each test instance draws its own vehicle ID, so rows left by earlier runs do not change the
 * counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Xunit;

namespace OFV.Tests.DataAccess
{
    /// <summary>
    /// The data-provider base against the SQL Server stand-in (started by stubs/SqlServer/start.sh), reaching it
    /// through the client's settings file (server location, SQL login); test database OFV_DATAACCESS.
    /// </summary>
    public class DataProviderBaseTests
    {
        /// <summary>
        /// The count assertions (3 readings) hold only if no earlier run used this vehicle ID. A
        /// fresh random ID per instance makes that very likely.
        /// </summary>
        private readonly int _vehicle = new Random().Next(1, int.MaxValue);

        private static IDataProviderBase Provider()
        {
            // Each call builds a new provider on a new SqlServerAccess, so the tests share no
            // connection state.
            return new DataProviderBase(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, "OFV_DATAACCESS"));
        }

        [Fact]
        public void StoredProcedures_WithParameters_FillTable_Scalar_OutputValues_AndServerErrors()
        {
            var provider = Provider();
            // The readings are (hour, speed): 09:00 → 50, 08:00 → 72 and 10:00 → 64, all on 1
            // March 2024.
            foreach (var reading in new[] { Tuple.Create(9, 50), Tuple.Create(8, 72), Tuple.Create(10, 64) })
            {
                provider.UseStoredProcedure("Tests.usp_Reading_Add")
                        .WithParameterAndValue("@vehicleID", _vehicle)
                        .WithParameter(new SqlParameter<DateTime>(new DateTime(2024, 3, 1, reading.Item1, 0, 0), "@readingTime"))
                        .WithParameterAndValue("@speed", reading.Item2)
                        .Execute();
            }

            var table = provider.UseStoredProcedure("Tests.usp_Readings_Select")
                                .WithParameterAndValue("@vehicleID", _vehicle)
                                .WithParameterAndValue("@from", new DateTime(2024, 3, 1, 9, 0, 0))
                                .GetData();
            // With @from at 09:00, the 08:00 reading of 72 is left out, and the remaining rows are
            // expected in time order: 50, then 64.
            Assert.Equal(new[] { 50, 64 }, table.Rows.Cast<DataRow>().Select(r => (int)r["Speed"]));
            // The first row is the 09:00 reading, so the boundary time itself is included.
            Assert.Equal(new DateTime(2024, 3, 1, 9, 0, 0), (DateTime)table.Rows[0]["ReadingTime"]);

            // The count ignores @from, so all three readings are counted.
            Assert.Equal(3, provider.UseStoredProcedure("Tests.usp_Reading_Count").WithParameterAndValue("@vehicleID", _vehicle).ExecuteIntScalar());

            var results = provider.UseStoredProcedure("Tests.usp_Reading_Stats")
                                  .WithParameterAndValue("@vehicleID", _vehicle)
                                  .WithOutParameter<int>("@maxSpeed")
                                  .WithOutParameter<int>("@count")
                                  .ExecuteWithResults();
            // The results hold only the two out parameters, keyed by name; @vehicleID is not among
            // them.
            Assert.Equal(2, results.Count);
            // 72 comes from the 08:00 reading, which the earlier select left out but the stats
            // include.
            Assert.Equal(72, results["@maxSpeed"]);
            Assert.Equal(3, results["@count"]);

            // The server's SqlException reaches the caller unwrapped, so its message text can be
            // matched.
            var error = Assert.Throws<SqlException>(() => provider.UseStoredProcedure("Tests.usp_Missing").WithParameterAndValue("@vehicleID", _vehicle).GetData());
            Assert.Contains("Could not find stored procedure 'Tests.usp_Missing'", error.Message);
        }

        [Fact]
        public void ObsoleteConnectionClasses_WithoutNames_OpenTheConfiguredDatabases()
        {
#pragma warning disable 618
            foreach (var access in new SqlServerAccess[] { new OFVMainDbConnection(), new OFVUtilityDbConnection() })
#pragma warning restore 618
            {
                // OpenConnection reports success as true, and each connection is closed again
                // before the next class is tried.
                Assert.True(access.OpenConnection());
                access.CloseConnection();
            }
        }
    }
}
