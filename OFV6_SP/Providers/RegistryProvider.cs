using Microsoft.Win32;
using OFV6_SP.Exceptions;

namespace OFV6_SP.Providers
{
    /// <summary>
    /// The RegistryProvider class is to keep all registry-based methods. 
    /// </summary>
    public static class RegistryProvider
    {
        public const string notFound = "KeyNotFound";

        /// <summary>
        /// Fetch the value based on the RegKey.  
        /// </summary>
        /// <param name="regPath">Base Location.</param>
        /// <param name="regKey">RegKey for a value.</param>
        /// <returns>Value of regKey.</returns>
        public static string GetValue(string regPath, string regKey)
        {
            object registryValue = Registry.GetValue(regPath, regKey, notFound);
            string value = registryValue == null ? notFound : registryValue.ToString();
            if (value != notFound)
            {
                return value;
            }
            else
            {
                throw new OfvException("RegKey " + regKey + " not found.");
            }
        }

        /// <summary>
        /// Set a value for a RegKey.
        /// </summary>
        /// <param name="regPath">Base Location.</param>
        /// <param name="regKey">RegKey for a value.</param>
        /// <param name="newValue">New value of the RegKey.</param>
        public static void SetValue(string regPath, string regKey, string newValue)
        {
            Registry.SetValue(regPath, regKey, newValue);
        }
    }
}
