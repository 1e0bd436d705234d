/*
 * Wizard page base that lists items from a filterable model and keeps one of them selected.
 * Populate loads the full list, Search loads the filtered list and ResetSearch returns to the full
 * list, each through UpdateCollection.
 */
using Caliburn.Micro;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageSelectItemSelectedViewModel<T>: PageSelectItemViewModel<T>
        where T:class, IIdentifiable 
    {

        public PageSelectItemSelectedViewModel(ISelectableFilterableDataList<T> model, IDataGridPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {}

        public override void Populate()
        {
            Description = PageViewContext.Description;
            HasSearchBox = PageViewContext.HasSearchBox;

            UpdateCollection(Model.GetList());
        }

        public override void Search(string filter)
        {
            UpdateCollection(Model.Filter(filter));
        }

        public override void ResetSearch()
        {
            UpdateCollection(Model.GetList());
            HelpBox = string.Empty;
        }

        /// <summary>
        /// Rebuilds the collection on every call. When no item is selected yet the first one is
        /// picked, but an existing selection is kept even if the new list no longer contains it.
        /// </summary>
        private void UpdateCollection(IEnumerable<T> list)
        {
            DataCollection = new SelectableObservableCollection<T>(list);

            if (DataCollection.Any())
            {
                HelpBox = string.Empty;

                if (SelectedItem == null)
                {
                    SelectedItem = DataCollection[0];
                    SelectedItem.Selected = true;
                }
            }
            else
            {
               // An empty result shows a help message and leaves the current selection as it was.
               HelpBox =  Fleetviewer.TheSearchCriteriaEnteredDoesNot;
            }

            NotifyOfPropertyChange(() => SelectedItem);
            NotifyOfPropertyChange(() => DataCollection);
        }
    }
}
