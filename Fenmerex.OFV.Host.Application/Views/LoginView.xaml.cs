using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;

namespace Fenmerex.OFV.PL.Libraries.App.Views
{
    /// <summary>
    ///     The login panel: hands the typed user name and password to the view model when it asks for them.
    /// </summary>
    public partial class LoginView : IHandle<RequestCredentialsMessage>
    {
        public LoginView()
        {
            InitializeComponent();
            EA.Subscribe(this);
        }

        public void Handle(RequestCredentialsMessage message)
        {
            message.Username = UserName.Text;
            message.Password = Password.Password;
        }
    }
}
