/*
 * Wraps a modal dialog as a Caliburn.Micro coroutine result. Execute shows this object through the
 * window manager, and Finish raises Completed so that the waiting coroutine resumes. The
 * dialog-contract members hold no field data.
 */
using System;

using Caliburn.Micro;

using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;

using IWizardPageViewModel = Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels.IPageViewModel;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    /// <summary>
    /// SpeedViewerDialogViewModel is the ViewModel for a standard dialog.
    /// </summary>
    public sealed class SpeedViewerDialogViewModel : IResult, WizardFramework.Contracts.PL.ViewModels.IDialog
    {
        public object Result
        {
            get;
            set;
        }
        public void Populate()
        {
        }

        public void UpdateModel()
        {
        }

        public bool Validate()
        {
            // Validation always passes, so it never holds the dialog open.
            return true;
        }

        public void Finish()
        {
            // Default event arguments leave WasCancelled false, so the coroutine goes on as a
            // success.
            Completed( this, new ResultCompletionEventArgs() );
        }

        public void Execute( CoroutineExecutionContext context )
        {
            var windows = IoC.Get<IWindowManager>();
            windows.ShowDialog(this, null);
        }

        public event EventHandler<ResultCompletionEventArgs> Completed;
    }
}
