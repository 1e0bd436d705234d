/*
 * Shows a menu of available wizards, puts the selected wizard's description in HelpBox, and
 * enables Next once a wizard is selected. Populate loads the description and wizard list from the
 * model, OnViewLoaded then picks a default or re-matches the earlier selection, and UpdateModel
 * reports the chosen wizard back to the model.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
#pragma warning disable 659
    public sealed class PageWizardsMenuViewModel : PageViewModel, IPageWizardsMenuViewModel
#pragma warning restore 659
    {
        #region Fields

        private readonly IAvailableWizards _model;
        private WizardMenuItemModel _selectedWizard;
        private string _helpBox;

        #endregion

        #region Construction

        public
            PageWizardsMenuViewModel
            (
            IAvailableWizards model
            )
        {
            _model = model;
            _selectedWizard = null;
            // Going through the setter raises a change notification and a parent refresh during
            // construction.
            HelpBox = string.Empty;
        }

        #endregion

        #region Properties

        public ObservableCollection<WizardMenuItemModel> Wizards { get; private set; }

        public WizardMenuItemModel SelectedWizard
        {
            get { return _selectedWizard; }
            set
            {
                _selectedWizard = value;
                // Assigning null stores it and disables Next but leaves HelpBox as it is and
                // raises no notifications.
                if (value != null)
                {
                    HelpBox = _selectedWizard.Description;
                    NotifyOfPropertyChange(() => HelpBox);
                    NotifyOfPropertyChange(() => CanNext);
                    NotifyOfPropertyChange(() => SelectedWizard);
                    ParentRefresh();
                }
            }
        }
        public string HelpBox
        {
            get { return _helpBox; }
            private set 
            {
                _helpBox = value;
                NotifyOfPropertyChange(() => HelpBox);
                ParentRefresh();
            }
        }

        /// <summary>
        /// Derived from the selection, so it changes only through SelectedWizard.
        /// </summary>
        public override bool CanNext { get { return !(_selectedWizard == null); } }

        #endregion

        #region IPageViewModel implementation

        public override void Populate()
        {
            Description = _model.Description;
            Wizards = new ObservableCollection<WizardMenuItemModel>(_model.GetWizardsExt());
        }

        public override void UpdateModel()
        {
            _model.SelectedWizard(SelectedWizard);
        }

        #endregion

        #region base implementation

        protected override void OnViewLoaded(object view)
        {
            // Populate must run before the view loads, since Wizards is null until it does.
            if (Wizards.Any())
            {
                if (SelectedWizard == null)
                {
                    // With nothing chosen yet, the first wizard becomes the default and is also
                    // flagged on the item itself.
                    SelectedWizard = Wizards[0];
                    SelectedWizard.Selected = true;
                }
                else
                {
                    // An earlier selection is swapped for the item with the same Type in the
                    // current list; if several match, the last wins, and if none do, the old
                    // object stays.
                    foreach (var wizard in Wizards.Where(wizard => wizard.Type == SelectedWizard.Type))
                    {
                        SelectedWizard = wizard;
                    }
                }
            }
            NotifyOfPropertyChange(() => SelectedWizard);
            NotifyOfPropertyChange(() => WizardOptions);
        }

        #endregion
    }
}
