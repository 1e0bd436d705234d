/*
 * Panel that stacks every child at its top-left corner with the child's own desired size.
 */
using System.Windows;
using System.Windows.Controls;

namespace Fenmerex.OFV.Modules.DataViewer.Printing.Helpers
{
    public class DayActivityViewerRenderPanel : Panel
    {
        #region Constructors
        public DayActivityViewerRenderPanel()
        {
        }
        #endregion

        #region Panel Overrides
        protected override Size MeasureOverride(Size availableSize)
        {
            Size panelDesiredSize = new Size();

            foreach (UIElement child in InternalChildren)
            {
                // Each child is measured against the full available space, not against what
                // earlier children used.
                child.Measure(availableSize);

                // The result is the last child's size, not the largest. With children of 100x50
                // and then 80x200 the panel asks for 80x200. With no children it asks for 0x0.
                panelDesiredSize = child.DesiredSize;                  
            }
            return panelDesiredSize;
        }


        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                double X = 0;
                double Y = 0;
                
                // Every child overlaps the others at (0,0). The final size is ignored here and
                // returned unchanged.
                child.Arrange(new Rect(new Point(X, Y), child.DesiredSize));
            }

            return finalSize;
        }
        #endregion
    }
}
