/*
 * Code-behind of the main window, main menu and wizard shell views; the two classes deriving from
 * WizardShellView reuse its markup under their own names.
 */
namespace Fenmerex.OFV.PL.Libraries.App.Views
{
    public partial class MainWindowView
    {
        public MainWindowView()
        {
            InitializeComponent();
        }
    }

    public partial class MainMenuView
    {
        public MainMenuView()
        {
            InitializeComponent();
        }
    }

    public partial class WizardShellView
    {
        public WizardShellView()
        {
            InitializeComponent();
        }
    }

    /// <summary>The wizard shell of the dongle wizards.</summary>
    public class DialogWizardShellView : WizardShellView
    {
    }

    /// <summary>
    /// Its implicit constructor runs WizardShellView's, so it loads the wizard shell markup.
    /// </summary>
    public class NoDongleView : WizardShellView
    {
    }
}
