/*
 * Styles the chart block of a 4.5-hour driving infringement: its own block height, a dark red
 * gradient from the application resources as fill, and a black outline.
 */
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    public class FourAndAHalfHourInfringementActivity : ActivityBlockType
    {
        public FourAndAHalfHourInfringementActivity()
        {
            BlockHeight = ActivityBlockHeight.FourAndAHalfHourInfringement;
            GradientFill = this.FindAppResource<LinearGradientBrush>("FourAndAHalfHourDarkRedGradFill");
            Fill = GradientFill;
            Line = this.FindAppResource<SolidColorBrush>("BlackBrush");
        }
    }
}
