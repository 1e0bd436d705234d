/*
 * Backs a wizard page that shows a list of text options as radio choices and passes the chosen one
 * to the page model. Populate fills Options from the view context, picking an option enables Next
 * and refreshes the parent, and UpdateModel hands the selection to the model's SelectedOption.
 */
using System.Collections.ObjectModel;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageSimpleRadioArrayViewModel : PageViewModel, IPageSimpleRadioArrayViewModel
    {
        #region Fields

        private readonly ISimpleOptions _model;
        private readonly IOptionPageViewContext _pageViewContext;
        private string _selectedOption;

        #endregion

        #region Construction

        public PageSimpleRadioArrayViewModel(ISimpleOptions model, IOptionPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;
            // Next stays disabled until an option is picked or Populate finds the page hidden.
            CanNext = false;
        }

        #endregion

        #region Properties

        public ObservableCollection<string> Options { get; private set; }

        public string SelectedOption
        {
            get { return _selectedOption; }
            set
            {
                _selectedOption = value;
                // Any assignment, including null, enables Next.
                CanNext = true;
                ParentRefresh();
            }
        }

        /// <summary>
        /// The description comes from the view context; the setter only writes to the base.
        /// </summary>
        public override string Description { get { return ((IPageViewContext)_pageViewContext).Description; } protected set { base.Description = value; } }
        public override bool CanPrevious { get { return true; } }

        #endregion

        #region Public methods

        public override void Populate()
        {
            if (_model is IVisibilityChanger)
            {
                // A hidden page gets an empty list and Next enabled, so it can be passed without a
                // choice; a visible page lists the context's options and waits for a pick.
                Options = (_model as IVisibilityChanger).WizardVisibility
                    ? new ObservableCollection<string>(_pageViewContext.Options)
                    : new ObservableCollection<string>();
                CanNext = !(_model as IVisibilityChanger).WizardVisibility;
            }
            else 
            {
                Options = new ObservableCollection<string>(_pageViewContext.Options);
            }
        }

        public override void UpdateModel()
        {
            _model.SelectedOption(SelectedOption);
        }

        #endregion
    }
}
