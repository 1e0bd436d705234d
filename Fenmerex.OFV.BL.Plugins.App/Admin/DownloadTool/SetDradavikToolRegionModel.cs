/*
 * Converts the tool's stored Region number to and from the text of a drop-down view context's
 * list. The number is the item's position in that list, counted from 1.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;

namespace Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool
{
    /// <summary>The region the download tool is set to (Region: its number in the region list, from 1).</summary>
    public sealed class SetDradavikToolRegionModel : DradavikToolModelBase, ISetDradavikToolRegion
    {
        private readonly System.Collections.Generic.IList<string> _regions = new SetRegionDropDownListViewContext().SimpleList;

        public string PreselectedOption()
        {
            string region;
            int number;
            // A missing, non-numeric or out-of-range number falls back to the first region. With
            // five regions, "3" gives the third and "6" gives the first.
            return Settings.TryGetValue("Region", out region) && int.TryParse(region, out number) && number >= 1 && number <= _regions.Count
                ? _regions[number - 1]
                : _regions[0];
        }

        public void SelectedOption(string option)
        {
            var index = _regions.IndexOf(option);
            if (index >= 0)
            {
                // Text not in the list leaves the stored number unchanged.
                Settings["Region"] = (index + 1).ToString();
            }
        }
    }
}
