/*
 * Source of chart visuals for printing: a parent element, its chart children with a common size,
 * and the viewer mode. Acquire and restore calls bracket the time the visuals are lent out.
 */
using System.Collections.Generic;
using System.Windows;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.Printing.Interfaces
{
    public interface IPrintDocumentSource
    {
        FrameworkElement UIParent { get; }

        IList<FrameworkElement> UIChildrenCharts { get; }

        double UIChildWidth { get; }

        double UIChildHeight { get; }

        ActivityViewerMode ActivityViewerMode { get; set; }

        void AquireChartVisualsCollection();

        void RestoreChartVisualsCollection();
    }
}
