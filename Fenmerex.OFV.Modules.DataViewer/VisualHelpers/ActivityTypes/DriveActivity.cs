using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    /// <summary>
    /// Defines an driver activity type - denoted by red colour 
    /// </summary>
	public class DriveActivity : ActivityBlockType
    {
        /// <summary>
        /// Constructs Drive activity. Pre-sets height and fill resources
        /// </summary>
        public DriveActivity()
        {
            BlockHeight = ActivityBlockHeight.Drive;
            Fill = this.FindAppResource<SolidColorBrush>("DriveRed");
            GradientFill = this.FindAppResource<LinearGradientBrush>("DriveRedGradFill");
            Line = Fill;
        }
    }
}
