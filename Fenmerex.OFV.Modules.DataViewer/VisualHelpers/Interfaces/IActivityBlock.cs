/*
 * A single drawn activity: its rectangle, fill and line brushes, data status, special-case flags,
 * and its index among the activities. A highlight brush and colour are returned as a pair.
 */
using System.Windows;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces
{
    public interface IActivityBlock
    {
        Rect Block { get; }

        Brush Fill { get; }

        Brush Line { get; }

        UnknownData DataStatus { get; }

        bool IsOverlap { get; }

        bool IsFourAndAHalfHour { get; }

        bool IsFerry { get; }

        bool IsManualEntry { get; }

        int IndexOfActivity { get; }

        System.Tuple<Brush, Color> GetHighlightFill();
    }
}
