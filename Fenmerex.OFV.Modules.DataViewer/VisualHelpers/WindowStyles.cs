namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers
{
    /// <summary>
    /// Indexes of GetWindowLong/SetWindowLong (user32).
    /// </summary>
    internal enum GetWindowLongFields
    {
        GWL_STYLE = -16
    }

    /// <summary>
    /// Window style bits (user32).
    /// </summary>
    internal enum WindowStyles
    {
        WS_MAXIMIZEBOX = 0x00010000,
        WS_MINIMIZEBOX = 0x00020000
    }
}
