using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView;
using Fenmerex.OFV.Resources;

namespace Fenmerex.OFV.Modules.DataViewer.ViewModels
{
    /// <summary>
    /// View model for the speed details tree view.
    /// </summary>
    public class SpeedDetailsViewModel : XTreeViewItem, ISpeedDetailsViewModel
    {
        readonly IEnumerable<ISpeedRecord> speedRecords;
        readonly SpeedDetailsViewModel rootDataNode;

        /// <summary>
        /// Initialises a new instance of the <see cref="SpeedDetailsViewModel"/> class.
        /// </summary>
        /// <param name="speedRecords">The speed records.</param>
        /// <param name="speedViewerHost">The speed viewer host.</param>
        public SpeedDetailsViewModel(IEnumerable<ISpeedRecord> speedRecords, ISpeedViewerHost speedViewerHost)
        {
            SpeedDetailsHeading = Fenmerex.OFV.Resources.Properties.Fleetviewer.ofvVehicleSpeedData;
            this.speedRecords = speedRecords;
            SpeedRecordViewModels = new ObservableCollection<SpeedRecordViewModel>(speedRecords
                .ToList()
                .Select(record => new SpeedRecordViewModel(record, this)));
            IsExpanded = true;

            rootDataNode = new SpeedDetailsViewModel(this);

            RootNodeCollection = new ReadOnlyCollection<ISpeedDetailsViewModel>(
                new ISpeedDetailsViewModel[] {
                    //There will always be a header link node so we can add it here
                    new VehicleDetailsViewModel(speedViewerHost),
                    rootDataNode
                }
            );

        }
        /// <summary>
        /// Initialises a new instance of the <see cref="SpeedDetailsViewModel"/> class.
        /// I realise this is messing with the declarative side of the code.
        /// However it is more than sufficient for our needs to have this as a view child of ourselves.
        /// Even though we are already a View, it works since we don't display ourselves anywhere.
        /// If you need type safety or reuse do something different or hack on demand.
        /// </summary>
        /// <param name="treeParent">The parent.</param>
        public SpeedDetailsViewModel(SpeedDetailsViewModel treeParent)
        {
            SpeedRecordViewModels = treeParent.SpeedRecordViewModels;
            SpeedDetailsHeading = treeParent.SpeedDetailsHeading;
            IsExpanded = true;
        }
        /// <summary>
        /// Gets or sets the root node collection.
        /// </summary>
        /// <value>
        /// The root node collection.
        /// </value>
        public ReadOnlyCollection<ISpeedDetailsViewModel> RootNodeCollection { get; private set; }

        /// <summary>
        /// Gets or sets the speed record view models.
        /// </summary>
        /// <value>
        /// The speed record view models.
        /// </value>
        public ObservableCollection<SpeedRecordViewModel> SpeedRecordViewModels { get; private set; }

        /// <summary>
        /// Gets or sets the speed details heading.
        /// </summary>
        /// <value>
        /// The speed details heading.
        /// </value>
        public string SpeedDetailsHeading { get;  private set; }


    }
}
