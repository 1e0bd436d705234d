/*
 * An abstract one-page wizard whose radio-array page lists the options from GetOptions and, on
 * Next, hands over to the wizard of the chosen option. Subclasses supply the options, usually
 * through BuildOptions, which wraps each built page list in a private OptionDefinition that is
 * chained back to this wizard. The option list is computed on first read and cached. Each option's
 * wizard is created only when first selected and is reused after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.WizardFramework.Plugins.PL
{
    /// <summary>
    ///     A wizard whose one page offers options, each leading to its own wizard.
    /// </summary>
    public abstract class OptionWizardDefinition : WizardDefinitionBase, IOptions
    {
        /// <summary>
        /// Stays null until Options is first read.
        /// </summary>
        private IList<Tuple<string, Lazy<IWizardDefinition>>> _options;
        private Tuple<string, Lazy<IWizardDefinition>> _selectedOption;

        protected OptionWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        public string OptionsDescription { get; set; }

        public IEnumerable<Tuple<string, Lazy<IWizardDefinition>>> Options
        {
            // GetOptions runs on the first read only. If it returns null, it runs again on the
            // next read.
            get { return _options ?? (_options = GetOptions()); }
        }

        public void SelectedOption(Tuple<string, Lazy<IWizardDefinition>> option)
        {
            _selectedOption = option;
        }

        protected abstract IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions();

        /// <summary>
        ///     One option for each wizard, titled by it; each goes back to this wizard from its first page.
        /// </summary>
        protected IList<Tuple<string, Lazy<IWizardDefinition>>> BuildOptions(params WizardPages[] wizards)
        {
            // Each Lazy keeps its OptionDefinition once created, so choosing the same option again
            // gives the same wizard and its existing pages.
            return wizards
                .Select(pages => Tuple.Create(pages.Title, new Lazy<IWizardDefinition>(() => new OptionDefinition(this, pages))))
                .ToList();
        }

        protected sealed override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Sealed, so every option wizard shows the radio-array page, with this object as its
            // "model".
            return new List<Lazy<IPageViewModel>> { new Lazy<IPageViewModel>(() => IoC.Get<IPageRadioArrayViewModel>("model", this)) };
        }

        protected override bool LeadsToWizard
        {
            get { return true; }
        }

        protected override WizardDefinitionBase NextDefinition()
        {
            // Returns null until an option is selected. Otherwise it forces the option's Lazy,
            // creating its wizard on the first selection.
            return _selectedOption == null ? null : (WizardDefinitionBase)_selectedOption.Item2.Value;
        }

        /// <summary>
        ///     The wizard of one option.
        /// </summary>
        private sealed class OptionDefinition : WizardDefinitionBase
        {
            private readonly WizardPages _pages;

            public OptionDefinition(WizardDefinitionBase previousDefinition, WizardPages pages)
                : base(previousDefinition)
            {
                _pages = pages;
            }

            protected override IList<Lazy<IPageViewModel>> InitialisePages()
            {
                // Returns the built list itself. Its Lazy pages create their view models once, so
                // revisiting the option shows the same page instances.
                return _pages;
            }
        }
    }
}
