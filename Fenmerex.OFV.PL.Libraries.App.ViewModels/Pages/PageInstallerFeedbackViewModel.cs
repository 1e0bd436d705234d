/*
 * Asks whether to send full installer feedback data. UpdateModel tells the feedback model to
 * populate full data when SendData is true, which is the default, and partial data otherwise. If
 * the model reports on activation that it cannot ping the tool, the page publishes an auto-advance
 * message and the wizard skips the choice.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.InstallerFeedback;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageInstallerFeedbackViewModel : PageViewModel
    {
        private readonly IInstallerFeedback _feedbackType;
        private bool _sendData = true;

        public bool SendData
        {
            get
            {
                return _sendData;
            }
            set
            {
                _sendData = value;
                NotifyOfPropertyChange(() => SendData);
            }
        }       

        /// <summary>
        /// Previous is always disabled; the base value is ignored.
        /// </summary>
        public override bool CanPrevious { get { return false; }}

        public PageInstallerFeedbackViewModel(IInstallerFeedback feedbackType)
        {
            EA.Subscribe(this);          
            _feedbackType = feedbackType;
            CanNext = true;  
          
            Description = Fleetviewer.ofvInstallation;            
        }

        protected override void OnActivate()
        {
            if (!_feedbackType.CanPingDRADAVIK())
            {
                EA.Publish(new AutoAdvanceWizardMessage());
            }
        }

        public override void UpdateModel()
        {
            if (SendData)
            {
                _feedbackType.PopulateFullData();
            }
            else
            {
                _feedbackType.PopulatePartialData();
            }          
        }          
    }
}
