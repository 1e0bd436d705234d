/*
 * An empty message; its type alone signals subscribers.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class AutoAdvanceWizardMessage
    {

    }
}
