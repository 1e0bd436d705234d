/*
 * Builds an observable list of seven localised strings read from the Fleetviewer resource class,
 * added once in a fixed order at construction, so bound views list them in that order.
 */
using System.Collections.ObjectModel;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.Modules.DataViewer.Mocks
    {
    public class DataViewerOptions : ObservableCollection<string>
        {
        public DataViewerOptions()
            {
            Add(Fleetviewer.ofvActViewerDwnCardData);
            Add(Fleetviewer.ofvActViewerDwnVUData);
            Add(Fleetviewer.ofvActViewerDriverData);
            Add(Fleetviewer.ofvActViewerVehData);
            Add(Fleetviewer.ofvSpdViewer24hr);
            Add(Fleetviewer.ofvSpdViewer1hr);
            Add(Fleetviewer.ofvSpdViewer5min);
            }
        }
    }
