/*
 * Sets the look of an overlap block: overlap height, the black brush from application resources as
 * both fill and line, and a dark red gradient fill.
 */
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using System.Windows;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    public class OverlapActivity : ActivityBlockType
    {
        public OverlapActivity()
        {
            BlockHeight = ActivityBlockHeight.Overlap;
            Fill = this.FindAppResource<SolidColorBrush>("BlackBrush");
            GradientFill = this.FindAppResource<LinearGradientBrush>("FourAndAHalfHourDarkRedGradFill");
            Line = Fill;

        }
    }
}
