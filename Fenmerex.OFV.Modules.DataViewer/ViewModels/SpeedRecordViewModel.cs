/*
 * Tree item for one speed record. Its text is a localised label, a space and whatever string the
 * record's SpeedDateTime yields. It has exactly one child, a SpeedRecordDataViewModel built from
 * the record's minute CSV data with this item as parent. The child collection is created once in
 * the constructor and nothing here refills it. The item starts collapsed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView;

namespace Fenmerex.OFV.Modules.DataViewer.ViewModels
    {
    public class SpeedRecordViewModel : XTreeViewItem
        {
        private readonly SpeedDetailsViewModel parent;
        private readonly ISpeedRecord speedRecord;

        public SpeedRecordViewModel(ISpeedRecord speedRecord, SpeedDetailsViewModel parent)
            {
            this.parent = parent;
            this.speedRecord = speedRecord;
            SpeedDateTime = Resources.Properties.Fleetviewer.ofvSpeedRecord + " " + speedRecord.SpeedDateTime;
            SpeedRecordDataViewModels = new ObservableCollection<SpeedRecordDataViewModel>(new List<SpeedRecordDataViewModel>
                                       {
                                           new SpeedRecordDataViewModel(speedRecord.SpeedMinuteCSVData, this)
                                       });
            IsExpanded = false;
            }

        public string SpeedDateTime { get; private set; }
        public ObservableCollection<SpeedRecordDataViewModel> SpeedRecordDataViewModels { get; private set; }
        }
    }
