/*
 * Declares the multi-select grid pages, each a DataGridPageViewContext that fixes only its
 * description and whether the grid shows a search box. The driver and VU pages take their
 * description from the caller. The file, reminder and download-tool pages use a fixed resource
 * text. Of those fixed-text pages, only the two reminder pages get a search box.
 */
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages
{
    public sealed class DriverMultiSelectViewContext : DataGridPageViewContext
    {
        /// <summary>
        /// The caller's description is passed through unchanged, and the search box is always on.
        /// </summary>
        public DriverMultiSelectViewContext(string description) : base(description, true) { }
    }

    public sealed class VUMultiSelectDataGridPageViewContext : DataGridPageViewContext
    {
        public VUMultiSelectDataGridPageViewContext(string description) : base(description, true) { }
    }

    public sealed class DigitalFileMultiSelectViewContext : DataGridPageViewContext
    {
        /// <summary>
        /// The download-file list has no search box, unlike the driver and VU lists.
        /// </summary>
        public DigitalFileMultiSelectViewContext() : base(Fleetviewer.PleaseSelectDownloadFiles, false) { }
    }

    public sealed class ReminderMultiSelectViewContext : DataGridPageViewContext
    {
        public ReminderMultiSelectViewContext() : base(Fleetviewer.ofvDownloadReminderDescriptionCard, true) { }
    }

    public sealed class VUReminderMultiSelectViewContext : DataGridPageViewContext
    {
        public VUReminderMultiSelectViewContext() : base(Fleetviewer.ofvDownloadReminderDescriptionVU, true) { }
    }

    public sealed class DradavikToolDownloadMultiSelectViewContext : DataGridPageViewContext
    {
        public DradavikToolDownloadMultiSelectViewContext() : base(Fleetviewer.SelectaSpecialDownloadFileTo, false) { }
    }
}
