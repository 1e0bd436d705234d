/*
 * Carries one IsConnected flag, fixed in the constructor, to subscribers.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.BL
{
    public sealed class ToolConnectedMessage
    {
        public ToolConnectedMessage(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; private set; }
    }
}
