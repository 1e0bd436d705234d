/*
 * Drives a wizard page that picks one item from a filterable list and can skip itself. When the
 * view loads it asks the model for a stored backup frequency. A value from 1 to 4 is handed
 * straight to the model as the selection, and an AutoAdvanceWizardMessage moves the wizard on. Any
 * other value shows the page normally. The flag set at load time decides whether UpdateModel later
 * runs the base logic, so loading must come before committing.
 */
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageBackupReminderViewModel<T> : PageSelectItemSelectedViewModel<T>
        where T : class, IIdentifiable
    {
        /// <summary>
        /// True only when the page was shown through the base load path; UpdateModel reads it and
        /// skips base.UpdateModel on the auto-advance path.
        /// </summary>
        private bool _baseActivated = false;
        private bool _canNext = false;

        public override bool CanNext
        {
            get
            {
                return _canNext;
            }
        }

        public override bool CanPrevious
        {
            get
            {
                // Going back from this page is never offered.
                return false; 
            }
        }

        public PageBackupReminderViewModel(ISelectableFilterableDataList<T> model, IDataGridPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {
        }

        protected override void OnViewLoaded(object view)
        {
            var runningIteration = ExtractBackupReminderFromPreviousInstall();



            // Values outside 1 to 4, including the -1 returned on failure, fall back to the normal
            // page; for example 0 or -1 shows the list, while 3 auto-advances.
            if (runningIteration < 1 || runningIteration > 4)
            {

                // Traditional way of displaying the wizard page
                _baseActivated = true;
                _canNext = true;

                NotifyOfPropertyChange(() => CanNext);

                base.OnViewLoaded(view);
                return;
            }

            _baseActivated = false;
            // The value itself becomes the single entry passed to SelectItems, and
            // base.OnViewLoaded is not run on this path.
            Model.SelectItems(new List<int>() { runningIteration });
            _canNext = true;
            EA.Publish(new AutoAdvanceWizardMessage());
         }

        public override void UpdateModel()
        {
            if (_baseActivated)
            {
                base.UpdateModel();
            }
        }

        private int ExtractBackupReminderFromPreviousInstall()
        {
            try
            {
                // If Model does not implement IBackupFrequencyReminder, the cast gives null and
                // the call throws; the catch logs that and the method returns -1.
                var strategy = Model as IBackupFrequencyReminder;
               return strategy.GetBackUpFrequency();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Trying to get BackUpFrequency Key : Error : {0}", ex.Message));
            }

            return -1;
        }

        public override void Populate()
        {
            Description = PageViewContext.Description;
            HasSearchBox = PageViewContext.HasSearchBox;

            UpdateCollection(Model.GetList());
        }

        public override void Search(string filter)
        {
            UpdateCollection(Model.Filter(filter));
        }

        public override void ResetSearch()
        {
            UpdateCollection(Model.GetList());
            HelpBox = string.Empty;
        }

        /// <summary>
        /// Works like the base class's private helper, but also enables Next when it picks the
        /// first item because nothing was selected.
        /// </summary>
        private void UpdateCollection(IEnumerable<T> list)
        {
            DataCollection = new SelectableObservableCollection<T>(list);

            if (DataCollection.Any())
            {
                HelpBox = string.Empty;

                if (SelectedItem == null)
                {
                    SelectedItem = DataCollection[0];
                    SelectedItem.Selected = true;
                    _canNext = true;
                }
            }
            else
            {
                HelpBox = Fleetviewer.TheSearchCriteriaEnteredDoesNot;
            }

            NotifyOfPropertyChange(() => CanNext);
            NotifyOfPropertyChange(() => SelectedItem);
            NotifyOfPropertyChange(() => DataCollection);
        }
    }
}
