using System.Data.SqlClient;

namespace OFV6_SP.Models
{
    /// <summary>
    /// DatabaseScript renders the data of an database script which can be executed on running database.
    /// </summary>
    public class DatabaseScript
    {
        public DatabaseScript(string scriptPath, string databaseVersion)
        {
            ScriptPath = scriptPath;

            DatabaseVersion = databaseVersion;
        }

        public string ScriptPath { get; private set; }

        public string DatabaseVersion { get; private set; }
    }
}
