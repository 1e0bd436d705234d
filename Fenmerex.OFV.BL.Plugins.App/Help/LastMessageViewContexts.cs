using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     The description messages of the Help and Dongle models. A wizard makes each page, and its message-driven view
    ///     context, only when it shows the page, after the model has published the page's text: the contexts below start
    ///     with the last text published, and follow later messages as the framework's do.
    /// </summary>
    public static class DescriptionMessages
    {
        public static void Publish<TMessage>(TMessage message) where TMessage : IDescriptionMessage
        {
            Last<TMessage>.Message = message;
            EA.Publish(message);
        }

        internal static string Description<TMessage>(string description) where TMessage : IDescriptionMessage
        {
            return Last<TMessage>.Message != null ? Last<TMessage>.Message.Description : description;
        }

        private static class Last<TMessage>
        {
            internal static TMessage Message;
        }
    }

    public sealed class LastMessagePageViewContext<TMessage> : PageViewContext<TMessage> where TMessage : IDescriptionMessage
    {
        public LastMessagePageViewContext(string description = "")
            : base(DescriptionMessages.Description<TMessage>(description))
        {
        }
    }

    public sealed class LastMessageOptionPageViewContext<TMessage> : OptionPageViewContext<TMessage> where TMessage : IDescriptionMessage
    {
        public LastMessageOptionPageViewContext(string description = "", string[] options = null)
            : base(DescriptionMessages.Description<TMessage>(description), options)
        {
        }
    }

    public sealed class ErrorDescriptionMessage : IErrorDescriptionMessage
    {
        public ErrorDescriptionMessage(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    public sealed class LastDownloadDescriptionMessage : ILastDownloadDescriptionMessage
    {
        public LastDownloadDescriptionMessage(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    public sealed class DaysToExpirationMessage : IDaysToExpirationMessage
    {
        public DaysToExpirationMessage(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
