/*
 * Searches for the drive holding the tool when the page's view loads, giving the model volume
 * labels read from the app settings, and reports the outcome through the page text and navigation
 * flags. The search runs on a background task. Its result arrives later as a message handled by
 * this subscribed page, while a thrown exception goes to a faulted continuation that shows the
 * not-found text on the UI thread. Success enables Next; failure enables Previous and Finish.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.BL;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageAutoFindDradavikToolViewModel : PageViewModel, IHandle<IOPTACToolSearchCompleteMessage>, IPageAutoFindDradavikToolViewModel
    {
        private string _drivePath;

        public string DRADAVIKDrivePath
        {
            get { return _drivePath; }
            set
            {
                _drivePath = value;
                NotifyOfPropertyChange(() => DRADAVIKDrivePath);
            }
        }

        private bool _started;
        private int _maximum;

        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                NotifyOfPropertyChange(() => Maximum);
            }
        }
       
        private string _searchText;

        public string SearchText
        {
            get
            {
                return _searchText;
            }

            set
            {
                _searchText = value;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        private int _searchValue;

        public int SearchValue
        {
            get
            {
                return _searchValue;
            }

            set
            {
                _searchValue = value;
                NotifyOfPropertyChange(() => SearchValue);
            }
        }      

        private readonly IDetectDrive _model;

        public PageAutoFindDradavikToolViewModel(IDetectDrive model)
        {
            _model = model;
            SearchText = Fleetviewer.Searching;
            Description = Fleetviewer.SearchingForDradavikTool;
            CanPrevious = false;
            CanNext = false;
        }

        /// <summary>
        /// Search for drive with DRADAVIK.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            // Subscribing before the search starts lets the completion message published during
            // the search reach Handle.
            EA.Subscribe(this);
            var t = Task.Factory.StartNew(() => _model.DetermineDRADAVIKDrive(GetDradavikVolumeLabels()));
            // Only a fault reaches this handler; a normal completion depends on Handle receiving
            // the result message.
            t.ContinueWith(task =>
            {
                // Marshalled to the UI thread because the continuation runs on a pool thread and
                // updates bound properties.
                Execute.OnUIThread(() =>
                {
                    SearchText = Fleetviewer.CouldNotFindDradavikTool;
                    CanPrevious = true;
                    CanFinish = true;
                    ParentRefresh();
                });
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Get the volume labels for DRADAVIK discs
        /// </summary>
        /// <returns>List of volume labels</returns>
        private List<string> GetDradavikVolumeLabels()
        {
            var volumeLabels = new List<string>();
            // The setting holds a comma-separated list, so two labels separated by a comma yield
            // two entries; spaces around commas are not trimmed.
            string labels = ConfigurationManager.AppSettings["DRADAVIKVolumeLabels"];
            var labelArray = labels.Split(',');
            volumeLabels.AddRange(labelArray);
            return volumeLabels;
        }

        /// <summary>
        /// Update the view according to the result of the search.
        /// </summary>
        /// <param name="message">Search message</param>
        public void Handle(IOPTACToolSearchCompleteMessage message)
        {
            if (message.Success)
            {
                // The found path is shown only in the text; DRADAVIKDrivePath is not set here.
                SearchText = string.Format(Fleetviewer.DradavikToolFoundAt, message.DRADAVIKDrivePath);
                CanNext = true;
            }
            else
            {
                SearchText = Fleetviewer.CouldNotFindDradavikTool;
                CanPrevious = true;
                CanFinish = true;
            }
            // Lets the wizard shell re-read the changed navigation flags.
            ParentRefresh();
        }
    }
}
