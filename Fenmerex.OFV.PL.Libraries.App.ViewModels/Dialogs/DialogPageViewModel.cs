/*
 * Abstract base for dialog pages built on Caliburn.Micro's Screen. OK and Cancel start enabled and
 * take their captions from the Fleetviewer resources. Every lifecycle hook is an empty virtual
 * method for subclasses to override, and Validate accepts by default.
 */
using Caliburn.Micro;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    public abstract class DialogPageViewModel : Screen, IDialogPageViewModel
    {
        private bool _canOK;
        private bool _canCancel;

        protected DialogPageViewModel()
        {
            // Both buttons start enabled; subclasses can disable them only through the protected
            // setters.
            _canOK = true;
            _canCancel = true;
            ButtonOKCaption = Fleetviewer.ofvOK;
            ButtonCancelCaption = Fleetviewer.ofvCancel;
        }

        #region IDialog Members

        public virtual object Result { get; set; }

        public bool Cancelled { get; set; }

        public string ButtonOKCaption { get; set; }

        public string ButtonCancelCaption { get; set; }

        public virtual bool CanOK
        {
            get { return _canOK; }
            protected set
            {
                _canOK = value;
                // Raises change notification so that bindings to CanOK, such as Caliburn's guard
                // for the OK action, re-read the value.
                NotifyOfPropertyChange(() => CanOK);
            }
        }

        public virtual bool CanCancel
        {
            get { return _canCancel; }
            protected set
            {
                _canCancel = value;
                NotifyOfPropertyChange(() => CanCancel);
            }
        }

        protected virtual void ParentRefresh()
        {
            // Does nothing when Parent is null or is not an IConductor.
            var parent = Parent as IConductor;
            if (parent != null)
                parent.Refresh();
        }

        public virtual void OK()
        {
        }

        public virtual void Cancel()
        {
        }

        public virtual void Populate()
        {
        }

        public virtual void UpdateModel()
        {
        }

        /// <summary>
        /// Default accepts every page; override it to block the dialog from completing.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }

        public virtual void Init(ActionExecutionContext context)
        {
        }

        #endregion
    }
}
