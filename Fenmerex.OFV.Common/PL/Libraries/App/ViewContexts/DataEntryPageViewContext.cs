/*
 * Supplies the four labelled number fields of the download-reminder settings page. Each label
 * joins the reminder kind (card or VU) with what the field means, and every field takes the same
 * mask. The page description is fixed in the constructor. The labels are rebuilt from the resource
 * strings on every read, not stored.
 */
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts
{
    /// <summary>
    ///     The download-reminder report settings: the days after which card (1, 2) and VU (3, 4) downloads turn amber and red.
    /// </summary>
    public sealed class DataEntryPageViewContext : PageViewContext, IDataEntryPageViewContext
    {
        /// <summary>
        /// One mask serves all four values, so changing it changes every field at once.
        /// </summary>
        private const string DaysMask = "000";

        public DataEntryPageViewContext()
            : base(Fleetviewer.VuCardDownloadReminderReportSettings)
        {
        }

        /// <summary>
        /// Labels 1 and 2 pair the card reminder with "number of days" and "days since last
        /// download"; labels 3 and 4 repeat the pattern for the VU reminder.
        /// </summary>
        public string Label1 { get { return Fleetviewer.ofvrptCardDownloadReminder + " - " + Fleetviewer.ofvrptNoOfDays; } }
        public string Label2 { get { return Fleetviewer.ofvrptCardDownloadReminder + " - " + Fleetviewer.ofvrptNumberOfDaysSinceLastDownload; } }
        public string Label3 { get { return Fleetviewer.ofvrptVuDownloadReminder + " - " + Fleetviewer.ofvrptNoOfDays; } }
        public string Label4 { get { return Fleetviewer.ofvrptVuDownloadReminder + " - " + Fleetviewer.ofvrptNumberOfDaysSinceLastDownload; } }
        public string Value1Mask { get { return DaysMask; } }
        public string Value2Mask { get { return DaysMask; } }
        public string Value3Mask { get { return DaysMask; } }
        public string Value4Mask { get { return DaysMask; } }
    }
}
