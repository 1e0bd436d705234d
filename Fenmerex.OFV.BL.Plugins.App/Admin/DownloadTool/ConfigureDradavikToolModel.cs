/*
 * Edits the download tool's special downloads, activity download type and date range. Each value
 * is held as text in the base class's Settings dictionary, which the base reads from the tool's
 * drive and writes back to it. The list methods serve a selectable, filterable page over a fixed
 * set of three options: InitialSelection parses the stored comma list and SelectItems rewrites it.
 * Setters only change Settings, so nothing reaches the drive until the base class's second
 * DoAction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool
{
    /// <summary>
    ///     The download tool's downloads: the special downloads it makes (SpecialDownloads: their ids), the activity
    ///     download type (ActivityDownloadType: All or Legal) and the date range of the activities (FromDate, ToDate).
    /// </summary>
    public sealed class ConfigureDradavikToolModel : DradavikToolModelBase, IConfigureDradavikTool
    {
        /// <summary>
        /// Invariant culture keeps the stored text independent of the client's regional settings: a
        /// four-digit year, then a two-digit month and a two-digit day.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// The ids are the values stored under SpecialDownloads. The names come from resources, so
        /// filtering matches the displayed text.
        /// </summary>
        private readonly IList<ISpecialDownloadOption> _options = new List<ISpecialDownloadOption>
        {
            new SpecialDownloadOption(1, Fleetviewer.ofvVehicleSpeedData),
            new SpecialDownloadOption(2, Fleetviewer.ofvEngineSpeedData),
            new SpecialDownloadOption(3, Fleetviewer.D1D2Status)
        };

        public IEnumerable<ISpecialDownloadOption> GetList()
        {
            return _options;
        }

        public IEnumerable<ISpecialDownloadOption> Filter(string matching)
        {
            // Null or empty text returns every option. Otherwise the name must contain the text,
            // ignoring case.
            return _options.Where(o => string.IsNullOrEmpty(matching) || o.Name.IndexOf(matching, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            string ids;
            // Before the first DoAction, Settings is empty and this gives no ids. A stored "3,,1"
            // gives 3 and 1, because empty entries are dropped.
            return Settings.TryGetValue("SpecialDownloads", out ids)
                ? ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList()
                : new List<int>();
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // Ids not among the options are dropped and the rest are sorted, so 3, 9, 1 is stored
            // as "1,3". An empty selection stores an empty string and keeps the key.
            Settings["SpecialDownloads"] = string.Join(",", selectedIds.Where(id => _options.Any(o => o.Id == id)).OrderBy(id => id));
        }

        public void SelectedOption(string option)
        {
            // Any option other than the legal-formats text, null included, stores All.
            Settings["ActivityDownloadType"] = option == Fleetviewer.LegalFileExtensions ? "Legal" : "All";
        }

        /// <summary>The tool offers the choice of activity download type.</summary>
        public bool WizardVisibility
        {
            get { return true; }
        }

        public DateTime FromDate
        {
            // Write-only: the date goes into Settings only as formatted text.
            set { Settings["FromDate"] = value.ToString(DateFormat, CultureInfo.InvariantCulture); }
        }

        public DateTime ToDate
        {
            set { Settings["ToDate"] = value.ToString(DateFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// ToString returns the name, so anything that shows the item as text shows its name.
        /// </summary>
        private sealed class SpecialDownloadOption : ISpecialDownloadOption
        {
            public SpecialDownloadOption(int id, string name)
            {
                Id = id;
                Name = name;
            }

            public int Id { get; private set; }

            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
