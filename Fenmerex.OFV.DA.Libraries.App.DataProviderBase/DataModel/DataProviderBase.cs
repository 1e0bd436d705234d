/*
 * Runs a named stored procedure through an ISqlDataAccess and returns a DataTable, an int, the
 * output values, or nothing. Callers build a request fluently: UseStoredProcedure clears earlier
 * parameters and sets the procedure, the With methods append ISqlParameter objects, and one of the
 * execute methods runs it. Each execute method passes the shared WithDataAccess helpers a callback
 * that adds every queued parameter to the new command's parameter collection. Each helper opens a
 * connection, creates a stored-procedure command, runs it and calls CloseConnection in a finally
 * block, whether the call returns or throws.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports.SqlParameters;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters;

#endregion

namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel
{
    public class DataProviderBase : IDataProviderBase
    {
        #region Private Fields

        private readonly ISqlDataAccess dataAccess;
        /// <summary>
        /// The parameter list and the procedure name persist after a call, so executing again
        /// reruns the same procedure with the same parameters until UseStoredProcedure resets them.
        /// </summary>
        private readonly List<ISqlParameter> parametersList;
        private string storedProc;
        #endregion

        #region Public Methods and Operators

        public DataProviderBase(ISqlDataAccess theDataAccess)
        {
            if (theDataAccess == null)
            {
                throw new ArgumentNullException("theDataAccess", "ReportDP::ReportDP()");
            }
            dataAccess = theDataAccess;
            parametersList = new List<ISqlParameter>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns an empty table when OpenConnection reports false; otherwise the adapter built on
        /// the command fills the table with the procedure's first result set.
        /// </summary>
        protected DataTable WithDataAccessFillDataTable(string procName, Action<SqlParameterCollection> work)
        {
            var dataTable = new DataTable();

            try
            {
                if (dataAccess.OpenConnection())
                {
                    dataAccess.OpenCommand(procName, CommandType.StoredProcedure);
                    // The callback must run after OpenCommand, because it writes into this
                    // command's parameters, and before the adapter executes the command.
                    work(dataAccess.Command.Parameters);
                    dataAccess.OpenDataAdapter();
                    dataAccess.DataAdapter.Fill(dataTable);
                    dataAccess.DataAdapter.Dispose();
                }
            }
            finally
            {
                dataAccess.CloseConnection();
            }
            return dataTable;
        }

        protected int WithDataAccessExecuteScalar(string procName, Action<SqlParameterCollection> work)
        {
            int result = 0;

            try
            {
                if (dataAccess.OpenConnection())
                {
                    dataAccess.OpenCommand(procName, CommandType.StoredProcedure);
                    work(dataAccess.Command.Parameters);
                    var scalar = dataAccess.Command.ExecuteScalar();
                    // A null or DBNull result gives 0, and other results go through
                    // Convert.ToInt32, so a decimal 42.6 becomes 43 and a non-numeric string
                    // throws.
                    result = scalar == null || scalar == DBNull.Value ? 0 : Convert.ToInt32(scalar);
                }

                // The result stays 0 when OpenConnection reports false.
                return result;
            }
            finally
            {
                dataAccess.CloseConnection();
            }
        }

        /// <summary>
        /// Executes a sql procedure with a default timeout value of 30 seconds
        /// </summary>
        /// <param name="procName">name of the procedure</param>
        /// <param name="work">set of parameters</param>
        protected void WithDataAccessExecuteNonQuery(string procName, Action<SqlParameterCollection> work)
        {
            WithDataAccessExecuteNonQuery(procName, 30, work);
        }

        /// <summary>
        /// Executes a sql procedure with a specified timeout value in seconds
        /// </summary>
        /// <param name="procName">name of the procedure</param>
        /// <param name="timeOutInSeconds">value in seconds to wait for the procedure to complete</param>
        /// <param name="work">set of parameters</param>
        protected void WithDataAccessExecuteNonQuery(string procName, int timeOutInSeconds, Action<SqlParameterCollection> work)
        {
            try
            {
                if (dataAccess.OpenConnection())
                {
                    // The caller's timeout reaches CommandTimeout here, while the other helpers
                    // keep OpenCommand's 600-second default.
                    dataAccess.OpenCommand(procName, CommandType.StoredProcedure, timeOutInSeconds);
                    work(dataAccess.Command.Parameters);
                    dataAccess.Command.ExecuteNonQuery();
                }
            }
            finally
            {
                dataAccess.CloseConnection();
            }
        }

        protected IDictionary<string, object> WithDataAccessExecuteGetResults(string procName, Action<SqlParameterCollection> work)
        {
            var outParameters = new Dictionary<string, object>();

            try
            {
                if (dataAccess.OpenConnection())
                {
                    dataAccess.OpenCommand(procName, CommandType.StoredProcedure);
                    work(dataAccess.Command.Parameters);

                    // Output parameter values are filled in only after the reader is closed, so
                    // the first row is read and the reader is closed before the values are
                    // collected.
                    var tmpReader = dataAccess.Command.ExecuteReader();  
                    tmpReader.Read();                                    
                    tmpReader.Close();                                  

                    // Only parameters whose direction is Output qualify, so InputOutput and
                    // return-value parameters are left out; Dictionary.Add throws if two of them
                    // share a name.
                    var results = from System.Data.SqlClient.SqlParameter parameter in dataAccess.Command.Parameters
                                  where parameter.Direction == ParameterDirection.Output
                                  select parameter;

                    foreach (var parameter in results)
                    {
                        outParameters.Add(parameter.ParameterName, parameter.Value);
                    }
                }
            }
            finally
            {
                dataAccess.CloseConnection();
            }

            return outParameters;
        }

        #endregion

        #region IDataProviderBase Members

        /// <summary>
        /// GetData, Execute, ExecuteWithTimeout, ExecuteIntScalar and ExecuteWithResults differ
        /// only in which helper they call; the parameter callback is the same in each.
        /// </summary>
        public DataTable GetData()
        {
            // Each queued parameter's AddParameters returns an action, which is invoked here on
            // the command's collection in the order the parameters were added.
            return WithDataAccessFillDataTable(storedProc, param =>
                                                               {
                                                                   foreach (var sqlParameter in parametersList)
                                                                   {
                                                                       sqlParameter.AddParameters()(param);
                                                                   }
                                                               });
        }

        public void Execute()
        {
            WithDataAccessExecuteNonQuery(storedProc, param =>
            {
                foreach (var sqlParameter in parametersList)
                {
                    sqlParameter.AddParameters()(param);
                }
            });
        }

        public void ExecuteWithTimeout(int timeOutInSeconds)
        {
            WithDataAccessExecuteNonQuery(storedProc, timeOutInSeconds, param =>
            {
                foreach (var sqlParameter in parametersList)
                {
                    sqlParameter.AddParameters()(param);
                }
            });
        }

        public int ExecuteIntScalar()
        {
            var tmpResult = WithDataAccessExecuteScalar(storedProc, param =>
                                                                {
                                                                    foreach (var sqlParameter in parametersList)
                                                                    {
                                                                        sqlParameter.AddParameters()(param);
                                                                    }
                                                                });

            return tmpResult;
        }

        public IDictionary<string, object> ExecuteWithResults()
        {
            // Keys are parameter names exactly as registered, for example "@Total" after
            // WithOutParameter<int>("@Total").
            var outParameters = WithDataAccessExecuteGetResults(storedProc, param =>
                                                                {
                                                                    foreach (var sqlParameter in parametersList)
                                                                    {
                                                                        sqlParameter.AddParameters()(param);
                                                                    }
                                                                });

            return outParameters;
        }

        public IDataProviderBase UseStoredProcedure(string procName)
        {
            // Clearing first keeps parameters from a previous procedure out of the new one, so
            // call this before any With method, because it discards parameters added earlier.
            parametersList.Clear();
            storedProc = procName;
            return this;
        }

        public IDataProviderBase WithParameter(ISqlParameter parameter)
        {
            this.parametersList.Add(parameter);
            return this;
        }

        public IDataProviderBase WithParameterAndValue<T>(string paramName, T value)
        {
            // Stores the value with its name; it reaches AddWithValue only when a command is
            // built, and AddWithValue infers the SQL type from the value.
            this.parametersList.Add(new SqlParameter<T>(value, paramName));
            return this;
        }

        public IDataProviderBase WithOutParameter<T>(string paramName)
        {
            // Registers an output parameter whose value ExecuteWithResults reads back; the other
            // execute methods add it to the command but do not return its value.
            this.parametersList.Add(new SqlOutParameter<T>(paramName));
            return this;
        }

        #endregion
    }
}
