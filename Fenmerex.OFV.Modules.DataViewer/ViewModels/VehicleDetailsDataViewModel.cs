/*
 * Shows one fixed line of vehicle summary text as a tree-view item that starts collapsed.
 */
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView;

namespace Fenmerex.OFV.Modules.DataViewer.ViewModels
{
    // This is used to summarize the selected entity when a full control is not needed.
    public class VehicleDetailsDataViewModel : XTreeViewItem
    {
        public VehicleDetailsDataViewModel(string vehicleInfoLine)
        {
            this.VehicleInfoLine = vehicleInfoLine;
            this.IsExpanded = false;
        }

        public string VehicleInfoLine { get; private set; }
    }
}
