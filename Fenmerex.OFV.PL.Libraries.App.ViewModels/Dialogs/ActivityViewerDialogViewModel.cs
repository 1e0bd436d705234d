/*
 * A dialog view model that exposes a fixed list of the integers 1 to 10 for binding. Execute shows
 * it modally through the window manager taken from the container, then raises Completed.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using IoC = Caliburn.Micro.IoC;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    public sealed class ActivityViewerDialogViewModel : DialogPageViewModel
    {
        private List<int> _activityList;

        public List<int> ActivityList {
            get { return _activityList; }
            set
            {
                _activityList = value;
                NotifyOfPropertyChange(() => ActivityList);
            }
        }

        public ActivityViewerDialogViewModel()
        {
            ActivityList = new List<int>() { 1,2,3,4,5,6,7,8,9,10 };
        }

        /// <summary>
        /// Execute and Completed have the shape of a Caliburn result, so a caller can run this
        /// dialog as a step and resume when Completed fires.
        /// </summary>
        public void Execute(ActionExecutionContext context)
        {
            var windowManager = IoC.Get<IWindowManager>();
            // ShowDialog is modal, so the next line runs only after the dialog closes.
            windowManager.ShowDialog(this);

            Completed(this, new ResultCompletionEventArgs());
        }

        public event EventHandler<ResultCompletionEventArgs> Completed;
    }
}
