using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    /// <summary>
    /// Defines an driver activity type - denoted by green colour 
    /// </summary>
    public class BreakActivity : ActivityBlockType
    {
        /// <summary>
        /// Constructs Break activity. Pre-sets height and fill resources
        /// </summary>
        public BreakActivity()
        {
            BlockHeight = ActivityBlockHeight.Rest;
            Fill = this.FindAppResource<SolidColorBrush>("BreakLightGreen");
            GradientFill = this.FindAppResource<LinearGradientBrush>("BreakLightGreenGradFill");
            Line = Fill;
        }
    }
}
