/*
 * Code-behind of the pages with password boxes. The edit-user and admin-password views let their
 * view models read and write both boxes through IHasPassword. The admin-password and
 * user-challenge views also publish the current text on the event aggregator whenever a box
 * changes.
 */
using System.Windows;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.Common.Libraries.App.XCut;

namespace Fenmerex.OFV.PL.Libraries.App.Views.Pages
{
    // Password boxes cannot be bound: these views give their passwords to the view models themselves.

    public partial class PageEditUserView : IHasPassword
    {
        public PageEditUserView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter writes to the box, so a view model can clear or fill it as well as read it.
        /// </summary>
        public string Password1
        {
            get { return PasswordBox1.Password; }
            set { PasswordBox1.Password = value; }
        }

        public string Password2
        {
            get { return PasswordBox2.Password; }
            set { PasswordBox2.Password = value; }
        }
    }

    public partial class PageChangeAdminPasswordView : IHasPassword
    {
        public PageChangeAdminPasswordView()
        {
            InitializeComponent();
        }

        public string Password1
        {
            get { return PasswordBox1.Password; }
            set { PasswordBox1.Password = value; }
        }

        public string Password2
        {
            get { return PasswordBox2.Password; }
            set { PasswordBox2.Password = value; }
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Both current values go out together, so a receiver can compare the two entries at
            // each change without reading the view.
            EA.Publish(new PasswordChangedMessage(PasswordBox1.Password, PasswordBox2.Password));
        }
    }

    public partial class PageUserChallengeView
    {
        public PageUserChallengeView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Null as the second value, since this page has one box.
            EA.Publish(new PasswordChangedMessage(PasswordBox1.Password, null));
        }
    }
}
