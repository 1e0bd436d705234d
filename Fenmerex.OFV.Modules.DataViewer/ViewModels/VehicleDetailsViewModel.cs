#region Using Directives

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Resources.Properties;

#endregion

namespace Fenmerex.OFV.Modules.DataViewer.ViewModels
{
    /// <summary>
    /// Vehicle Details represent a XTreeViewItem summary represenation of all vehicle data.
    /// </summary>
    public class VehicleDetailsViewModel : XTreeViewItem, ISpeedDetailsViewModel // Derived from XTreeViewItem, this makes this node the Root Node item
    {
        #region == Fields ==

        /// <summary>
        /// Holks a list of speed records.
        /// </summary>
        private readonly IEnumerable<ISpeedRecord> speedRecords;

        /// <summary>
        /// Holds a reference to the root data node.
        /// </summary>
        private readonly SpeedDetailsViewModel rootDataNode;

        #endregion

        #region ++ Constructors/Destructors ++

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="speedViewerHost"></param>
        public VehicleDetailsViewModel(ISpeedViewerHost speedViewerHost)
        {
            // Vehicle Details heading is set here
            SpeedDetailsHeading = Resources.Properties.Fleetviewer.ofvVehSpdDetails;

            speedRecords = speedRecords;

            VehicleDetailsDataViewModels = new ObservableCollection<VehicleDetailsDataViewModel>()
            {
                new VehicleDetailsDataViewModel(Resources.Properties.Fleetviewer.ofvVehicleRegistration + " " + speedViewerHost.VRN),
                new VehicleDetailsDataViewModel(Resources.Properties.Fleetviewer.ofvVehicleNation + ": " + Resources.Utils.Translate(speedViewerHost.VehicleNationResKey)),
                new VehicleDetailsDataViewModel(Resources.Properties.Fleetviewer.VehicleIdentificationNumber + " " + speedViewerHost.VIN),
            };

            // Expands the root node
            IsExpanded = true;
        }

        #endregion

        #region == Public Properties ==

        /// <summary>
        /// Property for setting and readonly getting the collection of root node items.
        /// </summary>
        public ReadOnlyCollection<ISpeedDetailsViewModel> RootNodeCollection { get; private set; }

        public ObservableCollection<VehicleDetailsDataViewModel> VehicleDetailsDataViewModels { get; private set; }
        
        public string SpeedDetailsHeading { get; private set; } 

        #endregion
    }
}
