using System.Windows;
using System.Windows.Controls;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView
{
    /// <summary>
    /// Custom TreeViewItem with fix for problem of view being reset when selecting items.
    /// </summary>
    public class XcTreeViewItem : TreeViewItem
    {
        public XcTreeViewItem()
            : base()
        {
            RequestBringIntoView += delegate(object sender, RequestBringIntoViewEventArgs e)
            {
                e.Handled = true;
            };
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new XcTreeViewItem();
        }
    }
}
