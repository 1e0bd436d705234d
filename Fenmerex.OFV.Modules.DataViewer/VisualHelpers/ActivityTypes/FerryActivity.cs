using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    /// <summary>
    /// FerryActivity Class - Implementation for Ferry Activity
    /// </summary>
    public class FerryActivity : ActivityBlockType
    {
        public FerryActivity()
        {
            BlockHeight = ActivityBlockHeight.Ferry;
            // Assign Custom colour For Ferry
            Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF00FF"));
        }
    }
}
