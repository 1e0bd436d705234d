using OFV6_SP.Helpers;

namespace OFV6_SP.Models
{
    /// <summary>
    /// DatabaseConfig renders where a database lives and the SQL login the installer uses for it;
    /// the login comes from the config, since no caller passes one.
    /// </summary>
    public class DatabaseConfig
    {
        public DatabaseConfig(string instanceName, string databaseName)
        {
            InstanceName = instanceName;
            DatabaseName = databaseName;

            var configHelper = new ConfigHelper();
            UserName = configHelper.GetConfigSetting("databaseUserName");
            Password = configHelper.GetConfigSetting("databasePassword");
        }

        public string InstanceName { get; private set; }

        public string DatabaseName { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }
}
