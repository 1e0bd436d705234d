/*
 * Makes the tree create XcTreeViewItem containers for its top-level items instead of the standard
 * ones.
 */
using System.Windows.Controls;
using System.Windows;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView
{
    internal class XcTreeView : System.Windows.Controls.TreeView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new XcTreeViewItem();
        }
    }
}
