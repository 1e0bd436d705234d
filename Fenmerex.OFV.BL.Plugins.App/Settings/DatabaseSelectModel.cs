using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.BL.Plugins.App.Settings
{
    /// <summary>
    ///     Where the main database is: this machine's own instance (stand-alone) or a server of the network. The choice
    ///     goes into the settings; the client then logs out so the next login uses it.
    /// </summary>
    public class DatabaseSelectModel : IDatabaseSelect
    {
        internal const string LocalInstance = @".\FLEETVIEWER";
        internal const string MainDatabase = "SYLELIA_OFV_MAIN";

        private readonly List<string> _servers = new List<string>();

        public DatabaseSelectModel()
        {
            StandAlone = string.IsNullOrEmpty(AppConfiguration.Settings.ServerLocation) ||
                         AppConfiguration.Settings.ServerLocation.Equals(LocalInstance, StringComparison.OrdinalIgnoreCase);
        }

        public IList<string> Servers
        {
            get { return _servers; }
        }

        public bool StandAlone { get; set; }

        /// <summary>Lists the SQL Servers the network announces (none where the enumeration is not available).</summary>
        public void DoAction()
        {
            _servers.Clear();
            try
            {
                var sources = SqlDataSourceEnumerator.Instance.GetDataSources();
                _servers.AddRange(sources.Rows.Cast<DataRow>()
                    .Select(row => row["InstanceName"] is string && (string)row["InstanceName"] != string.Empty
                        ? row["ServerName"] + @"\" + row["InstanceName"]
                        : (string)row["ServerName"]));
            }
            catch (Exception)
            {
                // no enumeration here: the page still offers the configured server and free entry
            }
        }

        public bool CheckServerStandalone()
        {
            return StandAlone;
        }

        /// <summary>True when the server's main database can be opened.</summary>
        public bool CheckServerNameIsvalid(string serverName)
        {
            var server = StandAlone ? LocalInstance : serverName;
            if (string.IsNullOrWhiteSpace(server))
            {
                return false;
            }
            var access = new SqlServerAccess(server, MainDatabase);
            try
            {
                return access.OpenConnection();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                access.CloseConnection();
            }
        }

        public void SaveSelectedServer(string serverName)
        {
            var server = StandAlone ? LocalInstance : (serverName ?? string.Empty).Trim();
            if (server.Length == 0)
            {
                throw new InvalidOperationException(Fleetviewer.NoServerSelectedMessage);
            }
            SettingsFile.Save("ServerLocation", server);
            SettingsFile.Save("MainDatabaseName", MainDatabase);
            AppConfiguration.Settings.ServerLocation = server;
            AppConfiguration.Settings.MainDatabaseName = MainDatabase;
        }
    }
}
