/*
 * Holds one stored-procedure parameter as a name and value pair and produces an action that adds
 * it to a command's SqlParameterCollection, so the parameter list can be built before any command
 * exists.
 */
namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters
{
    #region Using Directives
    using System;
    using System.Data.SqlClient;
    using Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports.SqlParameters;
    #endregion

    public class SqlParameter<T> : ISqlParameter
    {
        protected readonly Tuple<string, T> param;

        #region Public Methods

        public SqlParameter(T paramValue, string parameName)
        {
            this.param = new Tuple<string, T>(
                parameName,
                paramValue);
        }

        #endregion

        /// <summary>
        /// This method is virtual so that SqlOutParameter can also set the parameter's direction
        /// and size when it adds it.
        /// </summary>
        public virtual Action<SqlParameterCollection> AddParameters()
        {
            return param =>
                       {
                           param.AddWithValue(
                               this.param.Item1,
                               this.param.Item2);
                       };
        }
    }
}
