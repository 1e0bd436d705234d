/*
 * Wraps identifiable items into bindable rows that carry a selection flag. The collection selects
 * rows by id, reports the ids that are selected, and can select or clear every row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Caliburn.Micro;
using Fenmerex.OFV.DA.Contracts.Plugins.App;

namespace Fenmerex.OFV.PL.Libraries.App.Utils
{
    /// <summary>
    ///     A grid row: the item and whether it is selected.
    /// </summary>
    public sealed class Selectable<T> : PropertyChangedBase where T : class, IIdentifiable
    {
        private bool _selected;

        public Selectable(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }

        public int Id
        {
            get { return Item.Id; }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Raised on every set, even an unchanged value, so bound check boxes stay in step.
                NotifyOfPropertyChange(() => Selected);
            }
        }
    }

    /// <summary>
    ///     The rows of a selection grid.
    /// </summary>
    public sealed class SelectableObservableCollection<T> : ObservableCollection<Selectable<T>> where T : class, IIdentifiable
    {
        public SelectableObservableCollection()
        {
        }

        /// <summary>
        /// Wraps every item in a row, all unselected; the items' order becomes the grid's order.
        /// </summary>
        public SelectableObservableCollection(IEnumerable<T> items)
            : base(items.Select(i => new Selectable<T>(i)))
        {
        }

        /// <summary>The ids of the selected rows.</summary>
        public List<int> Selected()
        {
            // Returns the ids in row order; duplicate ids appear once per selected row.
            return this.Where(s => s.Selected).Select(s => s.Id).ToList();
        }

        public void PreSelected(IEnumerable<int> ids)
        {
            // A null list counts as empty. Every row whose id is not listed is deselected, so a
            // null list clears the grid.
            var selected = new HashSet<int>(ids ?? Enumerable.Empty<int>());
            foreach (var row in this)
            {
                row.Selected = selected.Contains(row.Id);
            }
        }

        public void SelectAll()
        {
            foreach (var row in this)
            {
                row.Selected = true;
            }
        }

        public void DeselectAll()
        {
            foreach (var row in this)
            {
                row.Selected = false;
            }
        }
    }

    public static class ValidationResultExtensions
    {
        /// <summary>
        ///     Passes a validation result (valid, message) to the action.
        /// </summary>
        public static void Do(this Tuple<bool, string> result, Action<bool, string> action)
        {
            // Unpacks the tuple, so Item1 arrives as valid and Item2 as the message.
            action(result.Item1, result.Item2);
        }
    }
}
