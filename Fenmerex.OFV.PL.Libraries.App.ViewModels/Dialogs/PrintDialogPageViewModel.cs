/*
 * Holds the print dialog's copy count. OK is enabled only while the count is above zero, and OK
 * returns the count as the dialog result. Cancel returns null with the cancelled flag set.
 */
using Caliburn.Micro;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    public sealed class PrintDialogPageViewModel : DialogPageViewModel
    {
        private int _printCount;

        public int PrintCount
        {
            get
            {
                return _printCount;
            }
            set
            {
                _printCount = value;
                // CanOK is derived from the count, so its change is raised here and the parent is
                // refreshed to re-read the button states.
                NotifyOfPropertyChange(() => CanOK);
                ParentRefresh();
            }
        }

        public PrintDialogPageViewModel()
            : base()
        {
            CanCancel = true;
            ButtonOKCaption = Fleetviewer.ofvPrint;
            ButtonCancelCaption = Fleetviewer.ofvCancel;
            DisplayName = Fleetviewer.Print;
        }

        public override bool CanOK
        {
            get
            {
                return PrintCount > 0;
            }
        }

        public override void Cancel()
        {
            Result = null;
            Cancelled = true;
        }

        public override void OK()
        {
            Result = _printCount;
            Cancelled = false;          
        }
        
        public override void Init(ActionExecutionContext context)
        {
            // Starting at one copy means OK is enabled as soon as the dialog opens.
            PrintCount = 1;           
        }      
    }
}
