/*
 * Adds no behaviour of its own: both constructors end in the SqlServerAccess constructor, and
 * sealing blocks further subclasses.
 */
using System;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess
{
    [Obsolete("Use SqlServerAccess, directly (via Unity); Unity has been configured to supply an instance that connects to the main DB")]
    public sealed class OFVMainDbConnection : SqlServerAccess
    {
        /// <summary>
        /// Chains with the configured server location and main database name.
        /// </summary>
        public OFVMainDbConnection() : this(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName)
        {
        }

        public OFVMainDbConnection(string serverName, string databaseName) : 
            base(serverName, databaseName)
        {
        }
    }
}
