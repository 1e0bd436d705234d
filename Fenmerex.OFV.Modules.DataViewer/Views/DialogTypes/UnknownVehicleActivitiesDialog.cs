/*
 * Sets the dialog title from the resource key ActivitiesWithUnknownVehicles through a new
 * OfvDVResourceManager and leaves the instruction text empty; all other behaviour is inherited
 * from SpecialActivitiesListDialogType.
 */
using System;
using Fenmerex.OFV.Resources.Properties;

using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;

namespace Fenmerex.OFV.Modules.DataViewer.Views.DialogTypes
{
    public class UnknownVehicleActivitiesDialog : SpecialActivitiesListDialogType
    {
        public UnknownVehicleActivitiesDialog()
            {
            var resourceManager = new OfvDVResourceManager();

            Title = resourceManager.GetResourceString("ActivitiesWithUnknownVehicles");
            Instruction = String.Empty;
            }
    }
}
