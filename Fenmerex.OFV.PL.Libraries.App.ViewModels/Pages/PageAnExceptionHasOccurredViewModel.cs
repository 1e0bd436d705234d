/*
 * Builds a wizard error page from a DisplayExceptionToUserMessage. The page shows a localized
 * description, a summary that points to the support contact number, and a detail text put together
 * from the message's fields. Only Finish is enabled on the page. The constructor also publishes a
 * TaskBarMessage with the Error progress state through EA.
 */
namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    using System.Linq.Expressions;

    using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
    using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
    using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
    using System.Windows.Shell;
    using Fenmerex.OFV.Resources.Properties;

    /// <summary>
    /// Class <see cref="PageAnExceptionHasOccurredViewModel" />.
    /// Implements the <see cref="PageViewModel" />     
    /// </summary>
    public sealed class PageAnExceptionHasOccurredViewModel
        : PageViewModel
    {
        private string _exceptionDetail;
        private string _exceptionSummary;
 
        /// <summary>
        /// Initializes a new instance of the <see cref="PageAnExceptionHasOccurredViewModel" /> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public PageAnExceptionHasOccurredViewModel(DisplayExceptionToUserMessage msg)
        {
            this.Description = Fleetviewer.AnErrorHasOccurredWhenRunning;
            // Inserts the support contact number into the generic error text to form the summary.
            this.ExceptionSummary = string.Format(Fleetviewer.ofvGenericErrorCallSupport, Fleetviewer.ofvSupportContactNumber);
            this.ExceptionDetail = this.GetExceptionDetails(msg);
            
            // Next, Previous and Cancel are turned off, so Finish is the only way to leave the
            // page. FinishState is also set to false.
            this.CanNext = false;
            this.CanPrevious = false;
            this.CanCancel = false;
            this.CanFinish = true;
            this.FinishState = false;
            EA.Publish(new TaskBarMessage(1, 1, TaskbarItemProgressState.Error));
        }
        
        /// <summary>
        /// Joins the message text, the stack trace, the hexadecimal HResult and the help URL into
        /// one string, with " \r\n " between each part.
        /// </summary>
        private string GetExceptionDetails(DisplayExceptionToUserMessage msg)
        {
            
            const string Template = "0x{0}";
            // "X" gives the int in uppercase hexadecimal with no leading zeros. For example,
            // HResult 255 becomes "FF" and then "0xFF", and -2147467259 becomes "0x80004005".
            string hResult = string.Format(Template, msg.HResult.ToString("X"));
            return string.Format("{0} \r\n {1} \r\n {2} \r\n {3}",
                msg.Message,
                msg.StackTrace,
                hResult,
                msg.HelpUrl);
        }
         
        #region Bindable Properties

        /// <summary>
        /// Gets or sets the exception summary.
        /// </summary>
        /// <value>The exception summary.</value>
        public string ExceptionSummary
        {
            get
            {
                return this._exceptionSummary;
            }

            set
            {
                this._exceptionSummary = value;
                this.NotifyOfPropertyChange(() => this.ExceptionSummary);
            }
        }

        /// <summary>
        /// Gets or sets the exception detail.
        /// </summary>
        /// <value>The exception detail.</value>
        public string ExceptionDetail
        {
            get
            {
                return this._exceptionDetail;
            }

            set
            {
                this._exceptionDetail = value;
                this.NotifyOfPropertyChange(() => this.ExceptionDetail);
            }
        }

        #endregion
    }
}
