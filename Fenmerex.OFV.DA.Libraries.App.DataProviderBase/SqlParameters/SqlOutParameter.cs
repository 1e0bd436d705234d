/*
 * Adds an output parameter to a stored procedure. It goes in with the value default(T) and is
 * marked Output, so the value the procedure sets can be read back after execution.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters
{
    public sealed class SqlOutParameter<T> : SqlParameter<T>
    {
        public SqlOutParameter(string parameName) : base(default(T), parameName)
        {
        }

        public override Action<SqlParameterCollection> AddParameters()
        {
            return param =>
            {
                var outParam = param.AddWithValue(
                    this.param.Item1,
                    this.param.Item2);
                outParam.Direction = ParameterDirection.Output;
                if (typeof(T) == typeof(string))
                {
                    // A Size of -1 means MAX in SqlClient, which lets a string output of any
                    // length come back.
                    outParam.Size = -1;
                }
            };
        }
    }
}
