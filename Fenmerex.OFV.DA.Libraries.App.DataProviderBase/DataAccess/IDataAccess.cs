/*
 * Contracts for a stateful database helper: callers open a connection, then a command, then an
 * adapter, reader or scalar, and finally close. The SQL Server variant also exposes the live
 * ADO.NET objects it holds.
 */
namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess
{
    using System.Data;

    public interface IDataAccess
    {
        object DataReaderScalar { get; }

        bool OpenConnection(string server, string database, string sqlLogin, string sqlPassword);
        bool OpenConnection(string server, string database);
        bool OpenConnection(string connectionString);
        bool OpenConnection();
        /// <summary>
        /// timeoutInSeconds defaults to 600 seconds, which is ten minutes, when a caller omits it.
        /// </summary>
        void OpenCommand(string sqlStatement, CommandType sqlCommandType, int timeoutInSeconds = 600);
        void OpenDataAdapter(string sqlStatement);
        void OpenDataAdapter();
        void OpenDataReader();
        void OpenDataReaderScalar();
        void CloseConnection();
    }

    public interface ISqlDataAccess : IDataAccess
    {
        System.Data.SqlClient.SqlConnection Connection { get; }
        System.Data.SqlClient.SqlCommand Command { get; }
        System.Data.SqlClient.SqlDataAdapter DataAdapter { get; }
        System.Data.SqlClient.SqlDataReader DataReader { get; }
        System.Data.SqlClient.SqlTransaction Transaction { get; }

        void UpdateServerDetails(string serverLocation);
    }
}
