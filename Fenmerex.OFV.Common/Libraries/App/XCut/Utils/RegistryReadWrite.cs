using Microsoft.Win32;

namespace Fenmerex.OFV.Common.Libraries.App.XCut.Utils
{
    public static class RegistryReadWrite
    {
        /// <summary>
        ///     The installation's key, written by the installer.
        /// </summary>
        private const string RegPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer";

        /// <summary>
        ///     Reads a value of the installation's key; null when it is missing.
        /// </summary>
        public static string GetRegistryValue(string name)
        {
            var value = Registry.GetValue(RegPath, name, null);
            return value == null ? null : value.ToString();
        }

        /// <summary>
        ///     Removes a value of the installation's key, if it is there.
        /// </summary>
        public static void DeleteRegistryValue(string name)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(RegPath.Substring(RegPath.IndexOf('\\') + 1), true))
            {
                if (key != null)
                {
                    key.DeleteValue(name, false);
                }
            }
        }
    }
}
