/*
 * Lazy depth-first search of a visual tree for elements of a given type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    public static class VisualTreeUtils
    {
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj)
            where T : DependencyObject
        {
            // A null root yields nothing instead of throwing.
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                    if (child != null && child is T)
                    {
                        // A match is yielded before its descendants, so a parent comes ahead of
                        // its own children. With a Grid holding a Border that holds a Label,
                        // searching for FrameworkElement yields the Border and then the Label.
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
    }
}
