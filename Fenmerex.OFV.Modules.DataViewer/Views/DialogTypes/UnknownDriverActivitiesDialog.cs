/*
 * Titles the list dialog with the ActivitiesWithUnknownDrivers resource string; because
 * Instruction is empty, ActivityListDialog leaves out the instruction text.
 */
using System;
using Fenmerex.OFV.Modules.DataViewer.Utils;

namespace Fenmerex.OFV.Modules.DataViewer.Views.DialogTypes
{
    public class UnknownDriverActivitiesDialog : SpecialActivitiesListDialogType
    {
        public UnknownDriverActivitiesDialog()
        {
            var resourceManager = new OfvDVResourceManager();

            Title = resourceManager.GetResourceString("ActivitiesWithUnknownDrivers");
            Instruction = String.Empty;
        }
    }
}
