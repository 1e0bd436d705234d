/*
 * Supplies the block height, solid fill, gradient fill and outline brush for the other-work
 * activity, looking each brush up by key in the running application's resources; the outline
 * reuses the solid fill.
 */
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    /// <summary>
    /// This activity type represents the 'Other Work' activity type.
    /// </summary>
    public class OtherWorkActivity : ActivityBlockType
    {
        public OtherWorkActivity()
        {
            BlockHeight = ActivityBlockHeight.OtherWork;
            Fill = FindAppResource<SolidColorBrush>("OtherWorkBlue");
            GradientFill = FindAppResource<LinearGradientBrush>("OtherWorkBlueGradFill");
            Line = Fill;
        }
    }
}
