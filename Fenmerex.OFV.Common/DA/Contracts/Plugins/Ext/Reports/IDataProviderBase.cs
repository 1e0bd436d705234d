/*
 * Each configuring call returns an IDataProviderBase so the calls chain, and a final Get or
 * Execute call runs the procedure.
 */
using System.Collections.Generic;
using System.Data;
using Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports.SqlParameters;

namespace Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports
{
    /// <summary>
    /// Runs one stored procedure with its parameters: UseStoredProcedure, then With..., then a Get/Execute.
    /// </summary>
    public interface IDataProviderBase
    {
        IDataProviderBase UseStoredProcedure(string procName);
        IDataProviderBase WithParameter(ISqlParameter parameter);
        IDataProviderBase WithParameterAndValue<T>(string paramName, T value);
        /// <summary>
        /// Takes only a name and a type, since the procedure sets the value.
        /// </summary>
        IDataProviderBase WithOutParameter<T>(string paramName);

        DataTable GetData();
        void Execute();
        /// <summary>
        /// Like Execute, but with the timeout given in seconds.
        /// </summary>
        void ExecuteWithTimeout(int timeOutInSeconds);
        int ExecuteIntScalar();
        IDictionary<string, object> ExecuteWithResults();
    }
}
