/*
 * Mirrors the main-database class: a sealed SqlServerAccess subclass whose constructors only
 * forward their arguments upward.
 */
using System;

namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess
{
    [Obsolete("Use SqlServerAccess, directly (via Unity); Unity has been configured to supply an instance that connects to the utility DB")]
    public sealed class OFVUtilityDbConnection : SqlServerAccess
    {
        /// <summary>
        /// Passes null for both names, so the base constructor decides what to connect to.
        /// </summary>
        public OFVUtilityDbConnection() : this(null, null)
        {
        }

        public OFVUtilityDbConnection(string serverName, string databaseName) : 
            base(serverName, databaseName)
        {
        }
    }
}
