using System;

using Caliburn.Micro;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    /// <summary>
    /// DialogShellViewModel is the ViewModel for the dialog shell.
    /// </summary>
    public sealed class DialogShellViewModel : Conductor<IScreen>, IResult, WizardFramework.Contracts.PL.ViewModels.IDialog
    {
        /// <summary>
        /// Field for the contained content.
        /// </summary>
        private readonly WizardFramework.Contracts.PL.ViewModels.IDialogPageViewModel _innerContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogShellViewModel"/> class.
        /// </summary>
        /// <param name="content">The page to be shown in this shell.</param>
        public DialogShellViewModel( WizardFramework.Contracts.PL.ViewModels.IDialogPageViewModel content )
        {
            ActiveItem = content;
            _innerContent = content;
            _innerContent.Init( null );

            ButtonOKCaption = _innerContent.ButtonOKCaption;
            ButtonCancelCaption = _innerContent.ButtonCancelCaption;
            DisplayName = _innerContent.DisplayName;
        }
        
        /// <summary>
        /// Determine whether the OK button is enabled.
        /// </summary>
        public bool CanOK
        {
            get
            {
                return _innerContent.CanOK;
            }
        }

        /// <summary>
        /// Determine whether the Cancel button is enabled.
        /// </summary>
        public bool CanCancel
        {
            get
            {
                return _innerContent.CanCancel;
            }
        }

        /// <summary>
        /// Get/set the dialog result.
        /// </summary>
        public object Result
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the dialog has been cancelled.
        /// </summary>
        public bool Cancelled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text on the Ok button.
        /// Set to String.Empty to hide it
        /// </summary>
        public string ButtonOKCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text on the Cancel button.
        /// Set to String.Empty to hide it
        /// </summary>
        public string ButtonCancelCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the Cancel button should be visible or not.
        /// </summary>
        public bool ButtonCancelVisible
        {
            get
            {
                return ButtonCancelCaption != string.Empty;
            }
        }
        
        /// <summary>
        /// Ok method.
        /// </summary>
        public void OK()
        {
            _innerContent.OK();
            ReturnResult();

        }

        /// <summary>
        /// Cancel method.
        /// </summary>
        public void Cancel()
        {
            _innerContent.Cancel();
            ReturnResult();
        }

        /// <summary>
        /// Execute Result method.
        /// </summary>
        /// <param name="context">The action execution context.</param>
        public void Execute( CoroutineExecutionContext context )
        {
            _innerContent.Init( new ActionExecutionContext { View = context == null ? null : context.View as System.Windows.DependencyObject } );

            var windows = IoC.Get<IWindowManager>();
            windows.ShowDialog(this, null);
        }

        /// <summary>
        /// Takes over the result of the contained page, signals completion and closes the dialog.
        /// </summary>
        private void ReturnResult()
        {
            Result = _innerContent.Result;
            Cancelled = _innerContent.Cancelled;

            var handler = Completed;
            if ( handler != null )
            {
                handler( this, new ResultCompletionEventArgs { WasCancelled = Cancelled } );
            }

            TryClose( !Cancelled );
        }

        /// <summary>
        /// Populate the dialog field values from the corresponding model property.
        /// </summary>
        public void Populate()
        {
            _innerContent.Populate();
        }

        /// <summary>
        /// Update the corresponding model properties with the dialog field values.
        /// </summary>
        public void UpdateModel()
        {
            _innerContent.UpdateModel();
        }

        /// <summary>
        /// Validatet the dialog field values.
        /// </summary>
        /// <returns>True if valid else False.</returns>
        public bool Validate()
        {
            return _innerContent.Validate();
        }

        /// <summary>
        /// Raised when the dialog has completed.
        /// </summary>
        public event EventHandler<ResultCompletionEventArgs> Completed;
    }
}
