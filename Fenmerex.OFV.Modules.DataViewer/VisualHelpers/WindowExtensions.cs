/*
 * Removes the minimize and maximize buttons of a WPF window. It reads the native window style
 * through user32, clears those two style bits and writes the style back.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// Extension methods to hide the minimize and maximize buttons
    /// of a WPF window. 
    /// </summary>
    internal static class WindowExtensions
    {
        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hwnd, int index, int value);
        [DllImport("user32.dll")]
        internal static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Hide the minimize and maximize buttons on a window
        /// </summary>
        /// <param name="window">The window to operate on</param>
        internal static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            // The handle is zero until the native window exists, so this must run after the window
            // has been created, for example from SourceInitialized.
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            var currentStyle = GetWindowLong(hwnd, (int)GetWindowLongFields.GWL_STYLE);

            // Only the two box bits are cleared; every other style bit is written back unchanged.
            SetWindowLong(hwnd, (int)GetWindowLongFields.GWL_STYLE, (currentStyle & ~(int)WindowStyles.WS_MAXIMIZEBOX & ~(int)WindowStyles.WS_MINIMIZEBOX));
        }
    }
}
