/*
 * Mirrors the main-database class: a sealed SqlServerAccess subclass whose constructors only pass
 * server and database names upward.
 */
using System;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess
{
    [Obsolete("Use SqlServerAccess, directly (via Unity); Unity has been configured to supply an instance that connects to the utility DB")]
    public sealed class OFVUtilityDbConnection : SqlServerAccess
    {
        /// <summary>
        /// Passes the configured server location and the utility database's name.
        /// </summary>
        public OFVUtilityDbConnection() : this(AppConfiguration.Settings.ServerLocation, "SYLELIA_OFV_UTILITY")
        {
        }

        public OFVUtilityDbConnection(string serverName, string databaseName) : 
            base(serverName, databaseName)
        {
        }
    }
}
