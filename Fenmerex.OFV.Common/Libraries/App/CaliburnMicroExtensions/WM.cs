using Caliburn.Micro;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions
{
    /// <summary>
    ///     The application's window manager.
    /// </summary>
    public static class WM
    {
        private static IWindowManager Instance
        {
            get { return IoC.Get<IWindowManager>(); }
        }

        public static bool? ShowDialog(object rootModel)
        {
            return Instance.ShowDialog(rootModel);
        }

        /// <summary>
        ///     Shows the view model registered under the given name as a dialog.
        /// </summary>
        public static bool? ShowDialog<T>(string registrationName)
        {
            return ShowDialog(IoC.Container.Resolve<T>(registrationName));
        }

        /// <summary>
        ///     Shows the view model registered under the given name in a window.
        /// </summary>
        public static void ShowWindow<T>(string registrationName)
        {
            Instance.ShowWindow(IoC.Container.Resolve<T>(registrationName));
        }
    }
}
