using System.Collections.Generic;

namespace Fenmerex.OFV.DA.Contracts.Plugins.App
{
    /// <summary>
    /// A list a page shows for selection: all items, the items matching a text, the ids chosen
    /// beforehand, and the ids the user selected.
    /// </summary>
    public interface ISelectableFilterableDataList<T>
    {
        IEnumerable<T> GetList();
        IEnumerable<T> Filter(string matching);
        IEnumerable<int> InitialSelection();
        void SelectItems(IEnumerable<int> selectedIds);
    }
}
