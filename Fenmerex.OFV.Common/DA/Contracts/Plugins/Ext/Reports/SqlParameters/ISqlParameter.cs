using System;
using System.Data.SqlClient;

namespace Fenmerex.OFV.DA.Contracts.Plugins.Ext.Reports.SqlParameters
{
    /// <summary>
    /// A stored-procedure parameter that adds itself to a command's parameters.
    /// </summary>
    public interface ISqlParameter
    {
        Action<SqlParameterCollection> AddParameters();
    }
}
