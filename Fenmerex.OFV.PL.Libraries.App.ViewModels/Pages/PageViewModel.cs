using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public abstract class PageViewModel : Screen, IPageViewModel
    {
        private string description;
        private bool canCancel;
        private bool canPrevious;
        private bool canNext;
        private bool canFinish;
        /// <summary>
        ///     This member holds a value that indicates whether cancel is enabled or disabled when the state of the
        ///     current page has changed. This indicates that the finish state can be set by a hosting viewmodel.
        /// </summary>
        private bool myCancelState = true;
        /// <summary>
        ///     This member holds a value that indicates whether finish is enabled or disabled when the state of the
        ///     current page has changed. This indicates that the finish state can be set by a hosting viewmodel.
        /// </summary>
        private bool myFinishState = true;
        private List<int> myWizardOptions;

        /// <summary>
        ///     This member holds the zero based step to return to when wizard-back is selected.
        ///     If this member is not assigned, then the wizard will return to the previous page
        ///     before the current page.
        /// </summary>
        private int? myPreviousOption = null;

        protected PageViewModel()
        {
            this.canCancel = true;
            this.canPrevious = false;
            this.canNext = true;
            this.canFinish = false;
        }
        public List<int> WizardOptions
        {
            protected get { return myWizardOptions; }
            set { myWizardOptions = value; }
        }

        /// <summary>
        ///     This property gets or sets the usage of the '<= back to wizard step'.
        /// </summary>
        public virtual int? PreviousOption
        {
            get { return myPreviousOption; }
            set { myPreviousOption = value; }
        }
        #region IPageViewModel Members
        /// <summary>
        ///     This property gets the usage of the '=> next to wizard step'.
        /// 
        ///     Once next-to-wizard-step is selected by lifecycle methods, it stays for the remainder 
        ///     of the wizard.
        /// </summary>
        public virtual int? NextOption
        {
            get { return null; }
        }

        /// <summary>
        ///     This property gets or sets the value for whether the current page will show a search box or 
        ///     the results of a search box.
        /// </summary>
        public bool HasSearchBox { get; protected set; }

        /// <summary>
        ///     This property gets or sets the text that describes his view model. This text is 
        ///     displayed at the top of the hosting wizard's view model.
        /// </summary>
        public virtual string Description
        {
            get { return description; }
            protected set
            {
                description = value;
                NotifyOfPropertyChange(() => Description);
            }
        } // Description

        /// <summary>
        ///     This property gets or sets wheather or not cancel is allowed on this
        ///     instance of IViewModel.
        /// </summary>
        public virtual bool CanCancel
        {
            get { return canCancel; }
            protected set
            {
                canCancel = value;
                NotifyOfPropertyChange(() => CanCancel);
            }
        } // CanCancel

        /// <summary>
        ///     This property gets or sets wheather or not finish is allowed on this
        ///     instance of IViewModel.
        /// </summary>
        public virtual bool CanFinish
        {
            get { return canFinish; }
            protected set
            {
                canFinish = value;
                NotifyOfPropertyChange(() => CanFinish);
            }
        } // CanFinish

        /// <summary>
        ///     This property gets or sets wheather or not next is allowed on this
        ///     instance of IViewModel.
        /// </summary>
        public virtual bool CanNext
        {
            get { return canNext; }
            protected set
            {
                canNext = value;
                NotifyOfPropertyChange(() => CanNext);
            }
        } // CanNext

        /// <summary>
        ///     This property gets or sets wheather or not previous is allowed on this
        ///     instance of IViewModel.
        /// </summary>
        public virtual bool CanPrevious
        {
            get { return canPrevious; }
            protected set
            {
                canPrevious = value;
                NotifyOfPropertyChange(() => CanPrevious);
            }
        } // CanPrevious

        /// <summary>
        ///     This property gets the boolean value for whether or not cancel is allowed
        ///     on the hosting wizard on finalization.
        /// </summary>
        public virtual bool CancelState
        {
            get { return myCancelState; }
            protected set { myCancelState = value; }
        }

        /// <summary>
        ///     This property indicates whether finishing is appropriate on the current page.
        /// </summary>
        public virtual bool FinishState
        {
            get { return myFinishState; }
            protected set { myFinishState = value; }
        }

        #endregion

        protected virtual void ParentRefresh()
        {
            var conductor = Parent as IConductor;
            if (conductor != null)
            {
                conductor.Refresh();
                return;
            }

            // if we get here then we are the root of the hierarchy of screens;
            //   send a message to the shell to do the refresh

            // NOTE: the subscribers to the above message perform the refresh, therefore no need therefore to try it here.
            EA.Publish(new RefreshRequestedMessage());
        }

        #region Screen Members

        /// <summary>
        ///     Opportunity for subclasses to call methods, for example, during Activate.
        /// </summary>
        public virtual void InitialisationAction()
        {
            // default is to do nothing.
        }
        /// <summary>
        ///     Populate the properties with data.
        ///     This method has to be invoked once only after the view model has been created.
        /// </summary>
        public virtual void Populate()
        {
            // default is to do nothing.
        }

        public virtual void UpdateModel()
        {
            // default is to do nothing.
        }

        public virtual bool Validate()
        {
            return true;
        }
        #endregion
        #region IEmbed Members

        /// <summary>
        /// Returns a collection of string view context resource key -> 
        /// actual value pairs that give the actual texts to be substituted
        /// in the platform independent view context resources.
        /// 
        /// Empty collection is returned when there are no substitutes
        /// necessary.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<string, string>> ContextResourceMap
        {
            get { return null; }
        }
        #endregion
    }
}
