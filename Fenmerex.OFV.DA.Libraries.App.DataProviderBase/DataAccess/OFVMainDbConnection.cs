/*
 * Adds no behaviour of its own: both constructors end in the SqlServerAccess constructor, and
 * sealing blocks further subclasses.
 */
using System;

namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess
{
    [Obsolete("Use SqlServerAccess, directly (via Unity); Unity has been configured to supply an instance that connects to the main DB")]
    public sealed class OFVMainDbConnection : SqlServerAccess
    {
        /// <summary>
        /// Chains with null server and database names, leaving their handling to the base.
        /// </summary>
        public OFVMainDbConnection() : this(null, null)
        {
        }

        public OFVMainDbConnection(string serverName, string databaseName) : 
            base(serverName, databaseName)
        {
        }
    }
}
