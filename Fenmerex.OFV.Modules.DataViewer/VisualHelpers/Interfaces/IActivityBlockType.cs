using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces
{
    /// <summary>
    /// Indicates the block dimensions within the activity viewer.
    /// </summary>
    public interface IActivityBlockType
    {
        ActivityBlockHeight BlockHeight { get; }

        Brush Fill { get; }

        Brush GradientFill { get; }

        Brush Line { get; }
    }
}
