namespace Fenmerex.OFV.Common.Contracts.Libraries.App.Messages
{
    /// <summary>
    ///     A message that brings a page the text to show (handled by the message-driven page view contexts).
    /// </summary>
    public interface IDescriptionMessage
    {
        string Description { get; }
    }

    /// <summary>The days left before the licence expires.</summary>
    public interface IDaysToExpirationMessage : IDescriptionMessage
    {
    }

    /// <summary>The error found by the download tool's diagnosis.</summary>
    public interface IErrorDescriptionMessage : IDescriptionMessage
    {
    }

    /// <summary>The download tool's last download.</summary>
    public interface ILastDownloadDescriptionMessage : IDescriptionMessage
    {
    }

    public interface ISaveProgressMessage
    {
    }

    public interface ISearchProgressMessage
    {
    }
}
