/*
 * Reads a named appSettings value, and turns a missing or empty entry into an OfvException naming
 * the key instead of returning null.
 */
using System.Configuration;
using OFV6_SP.Exceptions;

namespace OFV6_SP.Helpers
{
    public class ConfigHelper
    {
        public string GetConfigSetting(string resourceKey)
        {
            var value = ConfigurationManager.AppSettings[resourceKey];

            if (string.IsNullOrEmpty(value))
            {
                throw new OfvException(string.Format("Config value {0} has no value.", resourceKey));
            }

            return value;
        }
    }
}
