/*
 * Implements the log interface by passing every entry to one shared NLog logger named "OFV", at
 * Info, Warn or Error level. The three texts are joined into one line as message | data | details,
 * and NLog's configuration decides where it goes.
 */
using NLog;

namespace Fenmerex.OFV.Services.Libraries.Utils.Logger
{
    /// <summary>
    /// Writes the client's log through NLog (logger "OFV"; targets as NLog's configuration says).
    /// </summary>
    public sealed class Logger : Contracts.Libraries.Utils.Logger.ILogger
    {
        /// <summary>
        /// Created once per process and shared by every Logger instance, so instances hold no state
        /// of their own.
        /// </summary>
        private static readonly NLog.Logger Log = LogManager.GetLogger("OFV");

        public void LogInformation(string message, string data, string details)
        {
            Write(LogLevel.Info, message, data, details);
        }

        public void LogWarning(string message, string data, string details)
        {
            Write(LogLevel.Warn, message, data, details);
        }

        public void LogError(string message, string data, string details)
        {
            Write(LogLevel.Error, message, data, details);
        }

        private static void Write(LogLevel level, string message, string data, string details)
        {
            // The texts go in as format arguments, not into the format string, so braces inside
            // them are not read as placeholders.
            Log.Log(level, "{0} | {1} | {2}", message, data, details);
        }
    }
}
