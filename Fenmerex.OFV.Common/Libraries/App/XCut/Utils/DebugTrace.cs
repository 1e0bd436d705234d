using System;
using System.Diagnostics;

namespace Fenmerex.OFV.Common.Libraries.App.XCut.Utils
{
    public static class DebugTrace
    {
        /// <summary>
        ///     Writes a line to the trace listeners, optionally stamped with the time, with its level.
        /// </summary>
        public static void WriteLine(string message, bool showTime = false, int level = 0)
        {
            Trace.WriteLine(showTime ? DateTime.Now.ToString("HH:mm:ss.fff ") + message : message, "Level " + level);
        }
    }
}
