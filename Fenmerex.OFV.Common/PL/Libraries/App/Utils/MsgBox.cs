/*
 * Message boxes that share one default caption and attach to the window holding the given view
 * when one is found. Otherwise they appear without an owner.
 */
using System.Windows;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.Utils
{
    /// <summary>
    ///     Message boxes owned by the window of the given view.
    /// </summary>
    public static class MsgBox
    {
        public static void Error(string message, Window owner)
        {
            Show(message, owner, MessageBoxButton.OK, MessageBoxImage.Error, null);
        }

        public static void Alert(string message, DependencyObject view, string caption = null)
        {
            Show(message, view, MessageBoxButton.OK, MessageBoxImage.Exclamation, caption);
        }

        public static MessageBoxResult YesNo(string message, DependencyObject view)
        {
            return Show(message, view, MessageBoxButton.YesNo, MessageBoxImage.Question, null);
        }

        public static MessageBoxResult YesNoCancel(string message, DependencyObject view)
        {
            return Show(message, view, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, null);
        }

        private static MessageBoxResult Show(string message, DependencyObject view, MessageBoxButton buttons, MessageBoxImage image, string caption)
        {
            // A null view, or one not yet placed in a window, leaves owner null. A Window passed
            // to Error resolves to itself.
            var owner = view == null ? null : Window.GetWindow(view);
            // An explicit caption, as Alert allows, replaces the resource caption.
            caption = caption ?? Fleetviewer.DradavikFleetViewer;
            return owner == null
                ? MessageBox.Show(message, caption, buttons, image)
                : MessageBox.Show(owner, message, caption, buttons, image);
        }
    }
}
