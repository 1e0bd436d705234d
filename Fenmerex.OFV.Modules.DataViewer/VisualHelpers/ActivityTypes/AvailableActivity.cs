/*
 * Activity block type that sets the Available block height and takes its fill, gradient fill and
 * border line brushes from application resources by key, which ActivityBlock<AvailableActivity>
 * then uses to draw.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

    public class AvailableActivity : ActivityBlockType
    {
        public AvailableActivity()
        {
            this.BlockHeight = ActivityBlockHeight.Available;
            this.Fill = this.FindAppResource<System.Windows.Media.SolidColorBrush>("AvailableYellow");
            this.GradientFill = this.FindAppResource<System.Windows.Media.LinearGradientBrush>("AvailableYellowGradFill");
            this.Line = this.FindAppResource<System.Windows.Media.SolidColorBrush>("AvailableYellowBorderLine");
        }
    }
}
