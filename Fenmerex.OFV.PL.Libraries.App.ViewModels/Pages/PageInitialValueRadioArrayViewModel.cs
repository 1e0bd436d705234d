/*
 * Radio-button page that turns the option strings of the view context into RadioButtonModel items,
 * keeps one selected, and writes its text to the ISimpleOptions model in UpdateModel. Populate
 * must run before activation, since OnActivate and OptionSelected both go through RefreshOptions
 * over Options. The chosen text is also stored back as the context's InitialValue, so reactivating
 * the page restores the last choice.
 */
using System.Collections.ObjectModel;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageInitialValueRadioArrayViewModel : PageViewModel, IPageInitialValueRadioArrayViewModel
    {
        private readonly ISimpleOptions _model;
        private readonly IInitialValueOptionPageViewContext _pageViewContext;
        private RadioButtonModel _selectedOption;

        public PageInitialValueRadioArrayViewModel(ISimpleOptions model, IInitialValueOptionPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            // Next stays disabled until a selection is made, unless Populate enables it for a
            // hidden choice.
            CanNext = false;
        }

        public ObservableCollection<RadioButtonModel> Options { get; private set; }

        public RadioButtonModel SelectedOption
        {
            get { return _selectedOption; }
            set
            {
                _selectedOption = value;
                // Any assignment, even null, enables Next; ParentRefresh lets the wizard re-read
                // the flags.
                CanNext = true;
                ParentRefresh();
            }
        }

        public override string Description
        {
            // The getter always reads the view context; values given to the setter go to the base
            // property only.
            get { return _pageViewContext.Description; }
            protected set { base.Description = value; }
        }

        public override bool CanPrevious
        {
            get { return true; }
        }

        public override void Populate()
        {
            ObservableCollection<string> options;

            if (_model is IVisibilityChanger)
            {
                // When the model hides the choice from the wizard, no options are shown and Next
                // is enabled at once, so the page can be passed without a selection. When the
                // choice is visible, Next waits for a selection.
                options = (_model as IVisibilityChanger).WizardVisibility ? new ObservableCollection<string>(_pageViewContext.Options) : new ObservableCollection<string>();
                CanNext = !(_model as IVisibilityChanger).WizardVisibility;
            }
            else
            {
                options = new ObservableCollection<string>(_pageViewContext.Options);
            }

            Options = new ObservableCollection<RadioButtonModel>();

            foreach (var option in options)
            {
                Options.Add(new RadioButtonModel(option));
            }
        }

        public override void UpdateModel()
        {
            if (SelectedOption != null)
            {
                _model.SelectedOption(SelectedOption.Text);
            }
        }

        protected override void OnActivate()
        {
            RefreshOptions(_pageViewContext.InitialValue);
        }

        public void OptionSelected(RadioButtonModel sender)
        {
            if (sender != null)
            {
                RefreshOptions(sender.Text);
            }
        }

        private void RefreshOptions(string selectionOption)
        {
            var options = Options;

            // If several options share the matching text, all are marked selected and the last
            // becomes SelectedOption; when none matches, SelectedOption keeps its previous value.
            foreach (var option in options)
            {
                if (option.Text == selectionOption)
                {
                    option.Selected = true;
                    _pageViewContext.InitialValue = option.Text;
                    SelectedOption = option;
                }
                else
                {
                    option.Selected = false;
                }
            }

            // Replacing the collection and raising both notifications makes the view rebind to the
            // updated Selected flags.
            Options = new ObservableCollection<RadioButtonModel>(options);

            NotifyOfPropertyChange(() => SelectedOption);
            NotifyOfPropertyChange(() => Options);
        }
    }
}
