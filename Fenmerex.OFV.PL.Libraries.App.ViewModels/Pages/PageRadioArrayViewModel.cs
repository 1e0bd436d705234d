/*
 * Shows a wizard page of radio options taken from an IOptions model, each option paired with a
 * lazily created wizard definition. Populate builds the items and either selects the first one or
 * restores the earlier choice by its text. A click on a RadioButton is matched to an item by the
 * button's content. Setting SelectedOption enables Next and refreshes the parent, and UpdateModel
 * passes the chosen text and wizard back to the model.
 */
using Caliburn.Micro;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Linq;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageRadioArrayViewModel : PageViewModel, IPageRadioArrayViewModel
    {
        private readonly IOptions _model;

        private IRadioArrayItem _selectedOption;

        public PageRadioArrayViewModel(IOptions model)
        {
            _model = model;
            CanNext = false;
        }

        /// <summary>
        /// Null until Populate runs; when the selection changes, the collection is replaced rather
        /// than edited in place.
        /// </summary>
        public ObservableCollection<IRadioArrayItem> Options { get; private set; }

        public override bool CanPrevious
        {
            get
            {
                return true;
            }
        }

        public IRadioArrayItem SelectedOption
        {
            get
            {
                return _selectedOption;
            }
            set
            {
                // Any assignment, including one made during Populate, enables Next.
                _selectedOption = value;
                CanNext = true;

                ParentRefresh();
            }
        }

        public override void Populate()
        {
            Description = _model.OptionsDescription;

            var options = new ObservableCollection<Tuple<string, Lazy<IWizardDefinition>>>(_model.Options);

            // Every item starts unselected, and the block below marks one of them.
            Options = new ObservableCollection<IRadioArrayItem>();

            foreach (var option in options)
            {
                Options.Add(new RadioArrayItem(option.Item1, false, option.Item2));
            }

            if (Options.Any())
            {
                if (SelectedOption == null)
                {
                    SelectedOption = Options[0];
                    SelectedOption.Selected = true;
                }
                else
                {
                    // The items are new objects, so they are compared by Text. For example, with
                    // options A and B and a previous choice of B, B is marked and becomes
                    // SelectedOption. If no text matches, all items stay unselected and
                    // SelectedOption keeps the earlier object.
                    foreach (var option in Options)
                    {
                        if (option.Text.Equals(SelectedOption.Text))
                        {
                            option.Selected = true;
                            SelectedOption = option;
                        }
                        else
                        {
                            option.Selected = false;
                        }
                    }
                }
            }
        }

        public void UpdateSelectedOption(RoutedEventArgs e)
        {
            var foo = e.Source as RadioButton;

            if (foo != null)
            {
                var options = Options;
                foreach (var option in options)
                {
                    // Equals with an object argument is true only when Content is a string with
                    // the same text.
                    if (option.Text.Equals(foo.Content))
                    {
                        option.Selected = true;
                        SelectedOption = option;
                    }
                    else
                    {
                        option.Selected = false;
                    }
                }

                Options = new ObservableCollection<IRadioArrayItem>(options);

                NotifyOfPropertyChange(() => SelectedOption);
                NotifyOfPropertyChange(() => Options);

                Refresh();

                ParentRefresh();
            }
        }

        public override void UpdateModel()
        {
            Trace.WriteLine("UpdateModel");

            // SelectedOption must already be set, which Populate does whenever the model supplies
            // at least one option; otherwise this line throws.
            var options = new Tuple<string, Lazy<IWizardDefinition>>(SelectedOption.Text, SelectedOption.Wizards);

            _model.SelectedOption(options);
        }
    }

    /// <summary>
    /// Holds one option's label, selection flag and lazily created wizard; only Selected can change
    /// after construction.
    /// </summary>
    public class RadioArrayItem : IRadioArrayItem
    {
        public RadioArrayItem(string text, bool selected, Lazy<IWizardDefinition> wizards)
        {
            Wizards = wizards;
            Selected = selected;
            Text = text;
        }

        public string Text { get; private set; }

        public bool Selected { get; set; }

        public Lazy<IWizardDefinition> Wizards { get; private set; }
    }
}
