namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts.DataViewer
{
    /// <summary>The data viewer page that opens the seven-day activity viewer.</summary>
    public sealed class ActivityViewerViewContext : PageViewContext
    {
    }

    /// <summary>The data viewer page that opens the 24-hour speed viewer.</summary>
    public sealed class SpeedViewerViewContext : PageViewContext
    {
    }
}

// Imported by a definition without using a type of it; a namespace exists for the importing assemblies only with a type in it.
namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts.Pickers
{
    internal static class NamespaceMarker
    {
    }
}
