/*
 * An empty message; its type alone signals subscribers.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.UI
{
    public sealed class CloseAllWizardUIMessage
    {

    }
}
