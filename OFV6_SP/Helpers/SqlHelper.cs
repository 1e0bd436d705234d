/*
 * Decides whether a SQL Server instance named FLEETVIEWER exists on this machine. The local
 * registry list of installed instances is checked first. Only when that finds nothing is the
 * network-wide data-source enumeration tried, which keeps rows whose instance is FLEETVIEWER and
 * whose server is this machine's name.
 */
using System;
using System.Data;
using System.Data.Sql;
using Microsoft.Win32;

namespace OFV6_SP.Helpers
{
    public class SqlHelper
    {
        public bool OfvInstanceExists()
        {
            var matched = false;
            matched = CheckRegistryForDbInstance();
            if (!matched)
            {
                try
                {
                    matched = CheckSqlDataSources();
                }
                catch (NotImplementedException)
                {
                    // Mono has no data-source enumerator: the user is asked for the server.
                }
            }

            return matched;
        }

        private bool CheckSqlDataSources()
        {
            var matched = false;
            var localMachineName = Environment.MachineName;

            using (var table = SqlDataSourceEnumerator.Instance.GetDataSources())
            {
                foreach (DataRow row in table.Rows)
                {
                    string instanceName = row["InstanceName"].ToString();
                    string serverName = row["ServerName"].ToString();

                    // Both comparisons are ordinal and case-sensitive, so fleetviewer, or a server
                    // name differing only in case, is not a match; the loop keeps scanning after a
                    // match, but the result stays true.
                    if (instanceName.Equals("FLEETVIEWER") && serverName.Equals(localMachineName))
                    {
                        matched = true;
                    }
                }
            }

            return matched;
        }

        private bool CheckRegistryForDbInstance()
        {
            var matched = false;
            using (var instanceKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server"))
            {
                if (instanceKey != null)
                {
                    // InstalledInstances is a multi-string value; when the value is missing this
                    // gives null and matched stays false.
                    string[] instanceNames = (string[])instanceKey.GetValue(@"InstalledInstances");

                    if (instanceNames != null && instanceNames.Length > 0)
                    {
                        foreach (var instanceName in instanceNames)
                        {
                            // An exact, case-sensitive match is needed here as well.
                            if (instanceName.Equals("FLEETVIEWER"))
                            {
                                matched = true;
                            }
                        }
                    }
                }
            }

            return matched;
        }
    }
}
