using System.Windows.Media;

namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    public class XDrawingVisual : DrawingVisual
    {
        public XDrawingVisual()
        {
            VisualEdgeMode = EdgeMode.Aliased;// Specifies that no anti-aliasing is used for the visual.
        }
    }
}
