/*
 * Screen contract for a main window panel: button text plus a button action and a keyboard action,
 * each returning a panel view model.
 */
using Caliburn.Micro;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Interfaces
{
    public interface IMainWindowPanelViewModel : IScreen
    {
        string ActionButtonText { get; }

        IMainWindowPanelViewModel DoAction();
        IMainWindowPanelViewModel DoKeyboardAction(ActionExecutionContext context);
    }
}
