/*
 * Sets the list dialog's title from the MultipleOverlaps resource string and leaves Instruction
 * empty, so no instruction text is shown.
 */
using System;
using Fenmerex.OFV.Modules.DataViewer.Utils;

namespace Fenmerex.OFV.Modules.DataViewer.Views.DialogTypes
{
    public class MultipleOverlapsDialog : SpecialActivitiesListDialogType
    {
        public MultipleOverlapsDialog()
        {
            var resourceManager = new OfvDVResourceManager();

            Title = resourceManager.GetResourceString("MultipleOverlaps");
            Instruction = String.Empty;
        }
    }
}
