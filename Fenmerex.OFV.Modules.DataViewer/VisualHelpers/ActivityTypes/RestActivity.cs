/*
 * Sets up the rest activity block style: its height comes from ActivityBlockHeight.Rest and its
 * fill and gradient brushes from application resources.
 */
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    public class RestActivity : ActivityBlockType
    {
        public RestActivity()
        {
            BlockHeight = ActivityBlockHeight.Rest;

            Fill = FindAppResource<SolidColorBrush>("RestDarkGreen");
            GradientFill = FindAppResource<LinearGradientBrush>("RestGreenGradFill");
            // The outline uses the same brush as the solid fill.
            Line = Fill;
        }
    }
}
