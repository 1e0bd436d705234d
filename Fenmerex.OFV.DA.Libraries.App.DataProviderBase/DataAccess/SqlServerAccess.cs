/*
 * Implements an open-then-use sequence over SqlClient for one SQL Server database, keeping the
 * current connection, command, adapter, reader and scalar result as properties. Callers call
 * OpenConnection, then OpenCommand (or the string overload of OpenDataAdapter), then
 * OpenDataAdapter, OpenDataReader or OpenDataReaderScalar, and finally CloseConnection.
 * CheckConnection and CheckCommand throw ApplicationException when an earlier step was skipped.
 * Every OpenConnection overload goes through Open, which first drops any previous connection.
 */
namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

    public class SqlServerAccess : ISqlDataAccess
    {

        #region Public Methods

        /// <summary>
        /// Both names must be non-blank, and whitespace-only values are rejected like null, so the
        /// parameterless OpenConnection starts with a server and database to build from.
        /// </summary>
        public SqlServerAccess(string serverName, string databaseName)
        {
            if (string.IsNullOrWhiteSpace(serverName))
                throw new ArgumentNullException("serverName",
                                                "The serverName param is empty! Please allow Unity to provide you with a properly configured instance of this class.");

            if (string.IsNullOrWhiteSpace(databaseName))
                throw new ArgumentNullException("databaseName",
                                                "The databaseName param is empty! Please allow Unity to provide you with a properly configured instance of this class.");

            _serverName = serverName;
            this.databaseName = databaseName;
        }

        #endregion

        #region Private Fields

        private string _serverName;
        private readonly string databaseName;

        #endregion

        #region IDataAccess Members

        public object DataReaderScalar { get; protected set; }

        /// <summary>
        /// Replaces the server used by the next parameterless OpenConnection; a connection that is
        /// already open keeps its old target.
        /// </summary>
        public void UpdateServerDetails(string serverName)
        {
            _serverName = serverName;
        }

        public bool OpenConnection(string server, string database, string sqlLogin, string sqlPassword)
        {
            // This uses SQL Server authentication, and null arguments become empty strings so the
            // builder never receives null.
            var builder = new SqlConnectionStringBuilder
                              {
                                  DataSource = server ?? string.Empty,
                                  UserID = sqlLogin ?? string.Empty,
                                  Password = sqlPassword ?? string.Empty,
                                  InitialCatalog = database ?? string.Empty
                              };
            return Open(builder.ConnectionString);
        }

        private bool Open(string connectionString)
        {
            Close();

            Connection = new SqlConnection(connectionString);
            Connection.Open();
            // SqlConnection.Open throws on failure, so a failed login or an unreachable server
            // surfaces as an exception rather than as a false result.
            return Connection.State == ConnectionState.Open;
        }

        private void Close()
        {
            if (Connection == null)
                return;

            Connection.Close();
            Connection.Dispose();
            Connection = null;
        }

        public bool OpenConnection(string server, string database)
        {
            // Integrated security means the process's Windows identity logs in, so no user name or
            // password is sent.
            var builder = new SqlConnectionStringBuilder
                              {
                                  DataSource = server ?? string.Empty,
                                  IntegratedSecurity = true,
                                  InitialCatalog = database ?? string.Empty
                              };
            return Open(builder.ConnectionString);
        }

        public bool OpenConnection(string connectionString)
        {
            return Open(connectionString);
        }

        public bool OpenConnection()
        {
            // Uses the server and database from the constructor or UpdateServerDetails, with the
            // SQL login and password read from AppConfiguration.
            return OpenConnection(_serverName, databaseName, AppConfiguration.OFVSQLUser,
                                  AppConfiguration.OFVSQLUserPassword);
        }

        public void OpenCommand(string sqlStatement, CommandType sqlCommandType, int timeoutInSeconds = 600)
        {
            CheckConnection(sqlStatement);

            // A new SqlCommand replaces the previous one on every call; CommandTimeout is in
            // seconds, so the default of 600 allows ten minutes.
            Command = new SqlCommand(sqlStatement, Connection) { CommandType = sqlCommandType, CommandTimeout = timeoutInSeconds };
        }

        private void CheckConnection(string sqlStatement)
        {
            if (Connection == null)
            { throw new ApplicationException(string.Format("Must call OpenConnection before calling OpenCommand {0}", sqlStatement)); }
        }

        public void OpenDataAdapter(string sqlStatement)
        {
            CheckConnection(sqlStatement);
            DataAdapter = new SqlDataAdapter(sqlStatement, Connection);
            // The adapter builds its own text command over the open connection and gives it a
            // timeout of 1800 seconds, which is 30 minutes.
            DataAdapter.SelectCommand.CommandTimeout = 1800;
        }

        public void OpenDataAdapter()
        {
            CheckCommand();
            DataAdapter = new SqlDataAdapter(Command);
            // SelectCommand is the same object as Command, so this overwrites the timeout given to
            // OpenCommand: OpenCommand(sql, CommandType.StoredProcedure, 60) followed by this call
            // runs with 1800 seconds.
            DataAdapter.SelectCommand.CommandTimeout = 1800;
        }

        private void CheckCommand()
        {
            if (Command == null)
                throw new ApplicationException("Must call OpenCommand before calling OpenDataAdapter");
        }

        public void OpenDataReader()
        {
            CheckCommand();
            // The reader keeps the connection busy until CloseConnection disposes it.
            DataReader = Command.ExecuteReader();
        }

        public void OpenDataReaderScalar()
        {
            CheckCommand();
            DataReaderScalar = Command.ExecuteScalar();
        }

        public void CloseConnection()
        {
            // The connection is closed and released first; then the command, adapter and reader
            // are disposed and the scalar result is cleared.
            Close();

            if (Command != null)
                Command.Dispose();

            if (DataAdapter != null)
                DataAdapter.Dispose();

            if (DataReader != null)
                DataReader.Dispose();

            DataReaderScalar = null;

        }

        #endregion

        #region ISqlDataAccess Members

        public SqlConnection Connection { get; protected set; }
        public SqlCommand Command { get; protected set; }
        public SqlDataAdapter DataAdapter { get; protected set; }
        public SqlDataReader DataReader { get; protected set; }
        public SqlTransaction Transaction { get; protected set; }

        #endregion
    }
}
