/*
 * Page model that carries a speed viewer request: the entity, the vehicle registration, VIN and
 * nation key, the date bounds, and a list of target dates.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;

namespace Fenmerex.OFV.Modules.DataViewer.Model
{
    public class SpeedViewerPageModel : ISpeedViewerPageModel
    {
        public SpeedViewerPageModel(int entityId)
        {
            EntityId = entityId;
            // TargetDates starts empty and is never null. Its setter is private, so callers add
            // dates to this list rather than replace it.
            TargetDates = new List<System.DateTime>();
        }

        #region ISpeedViewerPageModel Members

        public string Registration { get; set; }

        public string Vin { get; set; }

        public int ViewerType { get; private set; }

        public int EntityId { get; private set; }

        public IList<System.DateTime> TargetDates { get; private set; }

        public System.DateTime FromDate { get; set; }

        public System.DateTime ToDate { get; set; }

        public string VehicleNationResKey { get; set; }
        #endregion
    }
}
