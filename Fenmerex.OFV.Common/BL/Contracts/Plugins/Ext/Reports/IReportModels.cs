/*
 * Report wizard model contracts. Every report ends with IReport's notes and print preview, and the
 * other interfaces in each list decide which pages come before them.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;

// Each report model implements the page models of its wizard's pages and the report's end pages.
namespace Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports
{
    /// <summary>The end pages of every report: notes and print preview.</summary>
    public interface IReport : IReportNotes, IHandlesReports
    {
    }

    /// <summary>A driver or vehicle whose downloads are due.</summary>
    public interface IReminder : IIdentifiable
    {
    }

    /// <summary>
    /// Has no input pages: the report goes straight to its end pages.
    /// </summary>
    public interface IBackupLogStandAloneReport : IReport { }
    /// <summary>
    /// Both reminder reports choose among due drivers or vehicles, with no date range.
    /// </summary>
    public interface ICardDownloadReminderReport : ISelectableFilterableDataList<IReminder>, IReport { }
    public interface IVUDownloadReminderReport : ISelectableFilterableDataList<IReminder>, IReport { }
    /// <summary>
    /// Driver reports pick drivers and a date range; the vehicle distance reports below do the same
    /// with vehicles.
    /// </summary>
    public interface IDriverActivityTotalsReport : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IReport { }
    public interface IDriverDistanceReportDetailed : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IReport { }
    public interface IDriverDistanceReportSummary : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IReport { }
    /// <summary>
    /// Takes an option instead of a selection list; EventReportBase stores that option as its sort
    /// order.
    /// </summary>
    public interface IEventsAndFaultsReport : IDateRange, ISimpleOptions, IReport { }
    public interface IFourAndAHalfHourDriveWarningReport : ISelectableFilterableDataList<IDriverDTO>, IDateRange, IReport { }
    /// <summary>
    /// This report and the four missing-download reports ask for a date range only.
    /// </summary>
    public interface IInvalidDigitalSignaturesReport : IDateRange, IReport { }
    public interface IMissingCardDownloadsReportDetailed : IDateRange, IReport { }
    public interface IMissingCardDownloadsReportSummary : IDateRange, IReport { }
    public interface IMissingVUDownloadReportDetailed : IDateRange, IReport { }
    public interface IMissingVUDownloadReportSummary : IDateRange, IReport { }
    public interface IOverspeedEventsReport : IDateRange, ISimpleOptions, IReport { }
    public interface IVehicleDistanceReportDetailedCardInsertions : ISelectableFilterableDataList<IVehicleDTO>, IDateRange, IReport { }
    public interface IVehicleDistanceReportDetailMidnightValues : ISelectableFilterableDataList<IVehicleDTO>, IDateRange, IReport { }
    public interface IVehicleDistanceReportSummary : ISelectableFilterableDataList<IVehicleDTO>, IDateRange, IReport { }
}
