/*
 * Carries one Started flag, fixed in the constructor, to subscribers.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.BL
{
    public sealed class SmartCardSavingDataMessage
    {
        public SmartCardSavingDataMessage(bool started)
        {
            Started = started;
        }

        public bool Started { get; private set; }
    }
}
