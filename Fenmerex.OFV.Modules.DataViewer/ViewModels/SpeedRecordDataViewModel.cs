/*
 * Tree item holding one speed record's minute data as display text: a localised prefix, a space,
 * then the CSV string as given. It starts collapsed and keeps its parent only in a private field.
 */
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView;

namespace Fenmerex.OFV.Modules.DataViewer.ViewModels
    {
    public class SpeedRecordDataViewModel : XTreeViewItem
        {
        private readonly SpeedRecordViewModel parent;

        public SpeedRecordDataViewModel(string speedRecordMinuteCSVData, SpeedRecordViewModel parent)
            {
            this.parent = parent;
            SpeedRecordMinuteCSVData = Resources.Properties.Fleetviewer.SpeedData10512 + " " + speedRecordMinuteCSVData;
            IsExpanded = false;
            }

        public string SpeedRecordMinuteCSVData { get; private set; }
        }
    }
