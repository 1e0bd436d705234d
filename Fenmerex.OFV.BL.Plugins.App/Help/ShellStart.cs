using System;
using System.Diagnostics;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     Starts a document or address through the shell (its associated program: mail client, PDF viewer). The one
    ///     place the Help models start programs, so that a test can take the start instead of a real program.
    /// </summary>
    public static class ShellStart
    {
        public static Action<ProcessStartInfo> Start = info => Process.Start(info);

        internal static void Open(string fileOrAddress)
        {
            Start(new ProcessStartInfo(fileOrAddress) { UseShellExecute = true });
        }
    }
}
