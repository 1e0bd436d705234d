namespace Fenmerex.OFV.Services.Contracts.Libraries.Utils.Logger
{
    /// <summary>
    /// The client's log: an event, its data and its details.
    /// </summary>
    public interface ILogger
    {
        void LogInformation(string message, string data, string details);
        void LogWarning(string message, string data, string details);
        void LogError(string message, string data, string details);
    }
}
