/*
 * Shows one day of card activities as a chart under a time ruler, with a totals bar, lists of
 * special activities and, when zoomed, a detail panel that follows the mouse. The constructors
 * record the day, its activity blocks and the shared ActivityDayViewerCollection, then build the
 * unknown-driver, unknown-vehicle, overlap and manual-entry queries from the collection's
 * seven-day list at DayIndex. OnApplyTemplate looks up the named template parts and builds the
 * ruler glyphs and the time ruler. It also fills the totals bar and calls LoadChart, which
 * replaces the ActivityChartVisualHost and registers it with the collection. Commands raised by
 * the totals bar come back through OnChildCommandEvent, which zooms out, prints, opens list
 * dialogs or switches between driver and crew data. In zoomed mode the zoom detail panel is
 * inserted at position 0 of the detail stack panel, which moves the totals bar to index 1; the
 * mouse handlers rely on that layout.
 */
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Enums;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Printing;
using Fenmerex.OFV.Modules.DataViewer.Printing.DocumentTypes;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.RulerHelpers;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes;
using Fenmerex.OFV.Modules.DataViewer.Views;
using Fenmerex.OFV.Modules.DataViewer.Views.DialogTypes;
using Fenmerex.OFV.Modules.DataViewer.Views.Interfaces;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.Attached;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
    /// <summary>
    /// A templated control for one day: its named template parts are fetched in OnApplyTemplate,
    /// and direct casts there throw if a part has a different type.
    /// </summary>
    public class ActivityDayViewer
		: ContentControl
    {
        /// <summary>
        /// Shared owner of this day's data and host: it supplies DaColDrivers and DaColCrews and
        /// the seven-day host, wires chart events, and performs zoom-out and the driver/crew
        /// reloads.
        /// </summary>
        private readonly ActivityDayViewerCollection _activityDayViewerCollection;

        /// <summary>
        /// Index into the collection's DayActivitiesSevenDayList and into the host's
        /// UIChildrenCharts; it also suffixes the radio group name, so each day's driver/crew
        /// option buttons form their own group.
        /// </summary>
        private readonly int _dayIndex;
        /// <summary>
        /// Selects whether the totals bar's infringement warning is Visible or Hidden once the
        /// template is applied.
        /// </summary>
        private readonly bool _driveInfringement;
        /// <summary>
        /// Set only by the zoom constructor; when true a zoomed viewer still uses the plain
        /// single-day ruler glyphs, the chart gets an arrow cursor and the flag is passed on to the
        /// totals bar.
        /// </summary>
        private readonly bool _isSevenDayZoomOut;
        /// <summary>
        /// Offset added to the requested index in GetActivityDetails; the constructor sets it to 0
        /// and nothing in this class changes it.
        /// </summary>
        private readonly int _activityDataIndexMod;
        /// <summary>
        /// Template part that holds the totals bar and, in zoomed mode, the zoom detail panel at
        /// position 0.
        /// </summary>
        private StackPanel _detailStackPanel;
        private double _widthMod;

        /// <summary>
        /// These four members hold deferred LINQ queries, so each enumeration re-reads the lists
        /// they were built from.
        /// </summary>
        public IEnumerable<CardActivity> UnknownDriverActivities;
        public IEnumerable<CardActivity> UnknownVehicleActivities;
        public IEnumerable<Overlap> MultipleOverlaps;
        public IEnumerable<CardActivity> ManualEntryActivities;
        public bool IsZoomPeriodPrintViewer;
        /// <summary>
        /// True when the host's viewer mode is VehicleData or DriverData; it picks the VRN label
        /// over the driver label in the zoom detail panel.
        /// </summary>
        public bool IsVehicleActivityContextEntity { get; private set; }

        public ActivityDayViewerCollection AdvCol { get { return _activityDayViewerCollection; } }
        /// <summary>
        /// Forced to false when DataViewerConfiguration.ChartZoomFactor is 1, whatever the
        /// constructor was asked for.
        /// </summary>
        public bool IsZoomed { get; private set; }
        /// <summary>
        /// Set by ResizeChart, and true only while the host is in ViewModes.ZoomOut; while true,
        /// the scroll viewer's mouse handlers leave the zoom detail panel alone.
        /// </summary>
        public bool IsZoomOutViewMode { get; private set; }
        public bool IsOverlapZoom { get; private set; }
        public CardSlots VisibleCardSlot { get; private set; }
        /// <summary>
        /// Either the drivers' or the crews' day collection; LoadChart switches it according to the
        /// card slot being shown.
        /// </summary>
        public Model.DayActivitiesCollection DaColVisible { get; private set; }

        public Viewbox ChartViewbox { get; private set; }
        public Border MainBorder { get; private set; }
        public Border ChartBorder { get; private set; }
        public ScrollViewer ChartScrollViewer { get; private set; }
        public UIElement TimeRuler { get; private set; }
        public ActivityChartVisualHost Chart { get; private set; }
        public StackPanel ChartStack { get; private set; }
        public ActivityDayTotalsBar DayTotalsBar { get; private set; }
        public Model.DayActivities DayActivitiesData { get; set; }
        /// <summary>
        /// Set only by the zoom constructor; the zoomed totals and the location lookup read from
        /// it.
        /// </summary>
        public Model.DayActivities ZoomActivitiesData { get; private set; }
        /// <summary>
        /// The zoom view's activities: the first overlap's activities for an overlap zoom,
        /// otherwise all of ZoomActivitiesData's activities.
        /// </summary>
        public IList<CardActivity> ZoomActivitiesList { get; private set; }
        public IList<VisualHelpers.Interfaces.IActivityBlock> DriverActivityBlocks { get; set; }
        public IList<VisualHelpers.Interfaces.IActivityBlock> CrewActivityBlocks { get; set; }
        public int OverlapIndex { get; set; }

        /// <summary>
        /// Registered without metadata, so each property starts at its type's default until a
        /// constructor or binding sets it.
        /// </summary>
        public static DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(DateTime), typeof(ActivityDayViewer));
        public static DependencyProperty DriverCrewActivityIndicatorProperty = DependencyProperty.Register("DriverCrewActivityIndicator",
            typeof(string), typeof(ActivityDayViewer));
        public static DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(ActivityDayViewer));

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }
        public string DriverCrewActivityIndicator
        {
            get { return (string)GetValue(DriverCrewActivityIndicatorProperty); }
            set { SetValue(DriverCrewActivityIndicatorProperty, value); }
        }
        public Stretch Stretch
        {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
        }

        public int DayIndex
        {
            get { return _dayIndex; }
        }

        /// <summary>
        /// Overrides the default style key, so WPF looks up this type's theme style; that style
        /// must provide the named template parts used in OnApplyTemplate.
        /// </summary>
        static ActivityDayViewer()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityDayViewer), new FrameworkPropertyMetadata(typeof(ActivityDayViewer)));
        }

        /// <summary>
        /// DaColVisible is set before the special-activity and manual-entry queries are built
        /// because both read it at DayIndex; with the default dayIndex of -1 those lookups index
        /// the list with -1.
        /// </summary>
        public ActivityDayViewer(DateTime date, Model.DayActivities dayActivitiesData, IList<VisualHelpers.Interfaces.IActivityBlock> activityBlocks,
                                 ActivityDayViewerCollection activityDayViewerCollection, bool isZoomed = false, int dayIndex = -1,
                                 CardSlots visibleCardSlot = CardSlots.Driver, bool driveInfringement = false)
        {
			Date = date;
            DayActivitiesData = dayActivitiesData;
            IsZoomed = DataViewerConfiguration.ChartZoomFactor == 1 ? false : isZoomed; //when zoom factor =1 we are not zoomed
            DriverActivityBlocks = activityBlocks;
            _activityDayViewerCollection = activityDayViewerCollection;
            _dayIndex = dayIndex;
            _activityDataIndexMod = 0;
            HorizontalAlignment = HorizontalAlignment.Center;
            // NaN width means auto width, so the template's content decides the size.
            Width = double.NaN;
            VisibleCardSlot = visibleCardSlot;
            _driveInfringement = driveInfringement;
            DaColVisible = activityDayViewerCollection.DaColDrivers;
            // Skipped for a zoom request because ZoomActivitiesList is not assigned yet; the zoom
            // constructor calls it afterwards. The test uses the isZoomed argument, while the
            // method branches on IsZoomed: with ChartZoomFactor 1 and isZoomed true, the call is
            // skipped here, and the zoom constructor's later call takes the unzoomed branch.
            if (!isZoomed)
            {
                CollateSpecialActivities();
            }
            IsVehicleActivityContextEntity = false;
            // this is for the zoom-in/zoom-out display
            var activityViewerMode = _activityDayViewerCollection.SevenDayActivityViewerHost.ActivityViewerMode;
            if ((activityViewerMode == VisualHelpers.Enums.ActivityViewerMode.VehicleData) ||
                (activityViewerMode == VisualHelpers.Enums.ActivityViewerMode.DriverData))
            {
                IsVehicleActivityContextEntity = true;
            }
            EnumerateManualEntryActivties();
        }

        /// <summary>
        /// Builds a zoomed view. The chained constructor receives null day data, so
        /// DayActivitiesData stays null, and ZoomActivitiesData carries the data instead. An
        /// overlap zoom reads Overlaps[0], so it needs at least one overlap.
        /// </summary>
        public ActivityDayViewer(DateTime date, Model.DayActivities zoomActivitiesData, IList<VisualHelpers.Interfaces.IActivityBlock> activityBlocks,
                                 ActivityDayViewerCollection activityDayViewerCollection, bool isZoomed = false, int dayIndex = -1,
                                 CardSlots visibleCardSlot = CardSlots.Driver, bool driveInfringement = false, bool isSevenDayZoomOut = false,
                                 bool isOverlapZoom = false)
            :
            this(date, (Model.DayActivities)null, activityBlocks, activityDayViewerCollection, isZoomed, dayIndex, visibleCardSlot, driveInfringement)
   
        {
            _isSevenDayZoomOut = isSevenDayZoomOut;
            ZoomActivitiesData = zoomActivitiesData;
            IsOverlapZoom = isOverlapZoom;
            if (isOverlapZoom)
            {
                ZoomActivitiesList = zoomActivitiesData.Overlaps[0].ColActivity;
            }
            else
            {
                ZoomActivitiesList = zoomActivitiesData.Activities;
            }
            // Runs after ZoomActivitiesList is set, so the zoomed branch of
            // CollateSpecialActivities can filter it.
            CollateSpecialActivities();

        }

        /// <summary>
        /// Builds the special-activity queries. Unzoomed, they read the visible collection's day at
        /// DayIndex; zoomed, the unknown lists come from ZoomActivitiesList.
        /// </summary>
        private void CollateSpecialActivities()
        {
            if (!IsZoomed)
            {
                UnknownDriverActivities = DaColVisible.DayActivitiesSevenDayList[DayIndex].Activities.Where(a => a.UnknownDriver());
                UnknownVehicleActivities = DaColVisible.DayActivitiesSevenDayList[DayIndex].Activities.Where(a => a.UnknownVehicle());
                // The self-join keeps pairs with equal start times, and every overlap pairs with
                // itself, so each overlap of the day is returned; Distinct removes the repeated
                // elements produced when several overlaps share a start.
                MultipleOverlaps = (from o in DaColVisible.DayActivitiesSevenDayList[DayIndex].Overlaps
                                   join o2 in DaColVisible.DayActivitiesSevenDayList[DayIndex].Overlaps on o.StartTime.Day equals o2.StartTime.Day
                                   where o.StartTime >= o2.StartTime && o.StartTime <= o2.StartTime select o).Distinct();
            }
            else
            {
                UnknownDriverActivities = ZoomActivitiesList.Where(a => a.UnknownDriver());
                UnknownVehicleActivities = ZoomActivitiesList.Where(a => a.UnknownVehicle());
                // The same self-join, further limited to overlaps starting in the 24 hours from
                // Date; for example, Date 06:00 keeps starts from 06:00 up to, but not including,
                // 06:00 the next day.
                MultipleOverlaps = (from o in DaColVisible.DayActivitiesSevenDayList[DayIndex].Overlaps
                                   join o2 in
                                       DaColVisible.DayActivitiesSevenDayList[DayIndex].Overlaps on o.StartTime.Day equals o2.StartTime.Day
                                       where o.StartTime >= o2.StartTime && o.StartTime <= o2.StartTime &&
                                       o.StartTime >= Date && o.StartTime < Date.AddHours(24)
                                   select o).Distinct();
            }
        }

        /// <summary>
        /// Always reads the visible collection's day at DayIndex, never the zoom list; it runs in
        /// the constructor, when DaColVisible is still the drivers' collection.
        /// </summary>
        private void EnumerateManualEntryActivties()
        {
            ManualEntryActivities = DaColVisible.DayActivitiesSevenDayList[DayIndex].Activities.Where(a => a.ManualEntry);
        }

        /// <summary>
        /// Builds the visual tree from the template, in an order that matters: ruler glyphs, then
        /// the detail panel, totals bar and totals, then the time ruler, then the chart, and
        /// finally the handlers and flags.
        /// </summary>
        public override void OnApplyTemplate()
        {
			DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] ENTERED for:" + Date);
			double timeAsDecimal = 0, zoomStartDivisor = 0;
            double leftRulerMargin = 0;
            if (IsZoomed)
            {
                DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - Calculating zoomStartDivisor");
                DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - Date.Hour=" + Date.Hour);
                DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - Date.Minute=" + Date.Minute);
                // Converts the zoom start to hours; for example, 06:30 gives 6 + 30/60 = 6.5, and
                // zoomStartDivisor becomes 6.5 / 24 ≈ 0.271. At midnight both stay 0, so the ruler
                // is not shifted.
                timeAsDecimal = (double)Date.Hour + (Date.Minute > 0 ? Convert.ToDouble(Date.Minute) / 60f : 0);
                if (timeAsDecimal > 0)
                {
                    DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - Time as decimal=" + timeAsDecimal);
                    zoomStartDivisor = timeAsDecimal / 24;
                }
            }

            ChartViewbox = (Viewbox)Template.FindName("ChartViewbox", this);
            MainBorder = (Border)Template.FindName("MainBorder", this);
            StackPanel rulerGlyphStackPanel = (StackPanel)Template.FindName("RulerGlyphStackPanel", this);

            if (!IsZoomed)
            {
                rulerGlyphStackPanel.Children.Add(new DayRulerGlyphs(Date, isZoomed: IsZoomed, isSpeedDayRuler: false).GlyphSet);
            }
            else if (_isSevenDayZoomOut)
            {
                rulerGlyphStackPanel.Children.Add(new DayRulerGlyphs(Date, isZoomed: IsZoomed, isSpeedDayRuler: false).GlyphSet);
            }
            else //IsZoomed
            {
                if (zoomStartDivisor > 0)
                {
                    // The negative margin shifts the double ruler left by the zoom start's share
                    // of one corrected day width; a 06:00 start (divisor 0.25) shifts it by a
                    // quarter of (TimeRuler24HourWidth - TimeRulerCorrection), which puts 06:00 at
                    // the left edge.
                    leftRulerMargin = (DaConst.TimeRuler24HourWidth - DaConst.TimeRulerCorrection) * zoomStartDivisor * -1;
                }
                DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - calculating leftRulerMargin: for Activity Viewer with Date=" + Date.ToShortDateString() + " " + Date.ToLongTimeString());
                DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - time24HrZoomWidth(" + DaConst.TimeRuler24HourWidth + ")/zoomStartDivisor(" + zoomStartDivisor + ")");
                DebugTrace.WriteLine("[" + this.Name + ".OnApplyTemplate()] - leftRulerMargin=" + leftRulerMargin);
                // Two 24-hour glyph copies side by side cover a window that runs past midnight;
                // the second copy is pulled left by TimeRulerCorrection so it joins the first, and
                // zoomPane's MaxWidth limits the pane to one day's width.
                var gs = new DayRulerGlyphs[2];
                // The first copy is told not to render its last zero, at the point where the
                // second copy begins.
                gs[0] = new DayRulerGlyphs(startDate: Date, isZoomed: IsZoomed, isSpeedDayRuler: false, doNotRenderLastZero: this.IsZoomed); //one cell per day
                gs[1] = new DayRulerGlyphs(startDate: Date, isZoomed: IsZoomed, isSpeedDayRuler: false); //one cell per day
                var zoomPane = new StackPanel()
                                   {
                                       Orientation = Orientation.Horizontal,
                                       MaxWidth = DaConst.TimeRuler24HourWidth,
                                       Margin = new Thickness(0, 0, 0, 0)
                                   };

                var ruler = new StackPanel()
                                {
                                    Orientation = Orientation.Horizontal,
                                    Margin = new Thickness(leftRulerMargin, 0, 0, 0)
                                };

                ruler.Children.Add(new Border { Child = gs[0].GlyphSet, MinWidth = DaConst.TimeRuler24HourWidth });
                ruler.Children.Add(new Border { Child = gs[1].GlyphSet, MinWidth = DaConst.TimeRuler24HourWidth, Margin = new Thickness(-DaConst.TimeRulerCorrection, 0, 0, 0) });

                zoomPane.Children.Add(ruler);

                rulerGlyphStackPanel.Children.Add(zoomPane);
            }

            _detailStackPanel = (StackPanel)Template.FindName("DetailStackPanel", this);

            if (IsZoomed)
            {
                // Zoomed only: the detail panel inserted at 0 starts with height 0, so it stays
                // hidden until the mouse handlers open it, and the totals bar moves to index 1.
                _detailStackPanel.Children.Capacity = 2;
                _detailStackPanel.Children.Insert(0, new ActivityZoomDetailPanel
                {
                    Height = 0,
                    Background = Brushes.Beige,
                    ActivityStartTimeLabel = Fleetviewer.ofvActivityStartTime + ":",
                    ActivityEndTimeLabel = Fleetviewer.ofvActivityEndTime + ":",
                    ActivityDurationLabel = Fleetviewer.ofvActivityDuration + ":",
                    MinutesLabel = Fleetviewer.ofvMinutes,
                    ActivityContextEntityLabel = IsVehicleActivityContextEntity ? Fleetviewer.ofvVRN : Fleetviewer.ofvDriver,
                });
            }

            int index = IsZoomed ? 1 : 0;
            // Expects the template's DetailStackPanel to hold an ActivityDayTotalsBar as its first
            // own child.
            DayTotalsBar = (ActivityDayTotalsBar)_detailStackPanel.Children[index];
			DayTotalsBar.DriverCrewRadioGroup = "DriverCrewRadioGroup" + DayIndex;
            // The totals bar raises this while its template loads, and SetDayTotalsVis then
            // applies the entity type and driver/crew indicator.
            DayTotalsBar.TemplateIsLoading += SetDayTotalsVis;

            Model.DayActivities daColVisible = DaColVisible.DayActivitiesSevenDayList[DayIndex];
            // Unzoomed totals come from the visible collection's day; in zoomed mode
            // LoadActivityDayTotals ignores this argument and uses ZoomActivitiesData.
            LoadActivityDayTotals(daColVisible);

            ChartStack = (StackPanel)Template.FindName("ChartStackPanel", this);
            ChartBorder = (Border)Template.FindName("ChartBorder", this);
            ChartScrollViewer = (ScrollViewer)Template.FindName("ChartScrollViewer", this);

			if (!IsZoomed)
            {
                TimeRuler = new RulerVisualHost<ActivityDayRuler>(IsZoomed, Date.ToString(), _isSevenDayZoomOut);
			}
			else
            {
				var timeRulerChildren = new RulerVisualHost<ActivityDayRuler>[2];
                // Both zoomed rulers get the same fixed date string, independent of Date; only
                // leftRulerMargin aligns them to the zoom start, as with the glyphs above.
                timeRulerChildren[0] = new RulerVisualHost<ActivityDayRuler>(IsZoomed, DateTime.MinValue.AddDays(1).ToString(), _isSevenDayZoomOut);
                timeRulerChildren[1] = new RulerVisualHost<ActivityDayRuler>(IsZoomed, DateTime.MinValue.AddDays(1).ToString(), _isSevenDayZoomOut);

                var hourZoom = new StackPanel()
                                   {
                                       Orientation = Orientation.Horizontal,
                                       MaxWidth = DaConst.TimeRuler24HourWidth,
                                       Margin = new Thickness(0, 0, 0, 0)
                                   };

                var hourRuler = new StackPanel()
                                    {
                                        Orientation = Orientation.Horizontal,
                                        Margin = new Thickness(leftRulerMargin, 0, 0, 0)
                                    };

                hourRuler.Children.Add(new Border { Child = timeRulerChildren[0], MinWidth = DaConst.TimeRuler24HourWidth });
                hourRuler.Children.Add(new Border { Child = timeRulerChildren[1], MinWidth = DaConst.TimeRuler24HourWidth, Margin = new Thickness(-DaConst.TimeRulerCorrection, 0, 0, 0) });
                hourZoom.Children.Add(hourRuler);
       
                TimeRuler = hourZoom;
            }

            // The ruler is added first, so the chart that LoadChart appends comes after it in
            // ChartStack.
            ChartStack.Children.Add(TimeRuler);

            string temp = "ActivityDayuViewer.OnApplyTemplate for date=";
            DebugTrace.WriteLine(temp + Date.ToString(), false, 9999);
            DebugTrace.WriteLine("DriverActivityBlocks count=" + DriverActivityBlocks.Count, false, 9999);
            // LoadChart needs ChartStack, ChartScrollViewer and _detailStackPanel, which are all
            // assigned above.
            LoadChart(DriverActivityBlocks, VisibleCardSlot);

            // Routes the totals bar's buttons, checkbox and options to OnChildCommandEvent.
            DayTotalsBar.OnCommandEvent += OnChildCommandEvent;

            if (_driveInfringement)
            { 
                DayTotalsBar.InfringementWarningVisibility = Visibility.Visible;
            }
            else
            {
                DayTotalsBar.InfringementWarningVisibility = Visibility.Hidden;                  
            }

			base.OnApplyTemplate();

			DebugTrace.WriteLine("ActivityDayViewer " + Date, false, 99);
            DebugTrace.WriteLine("ActivityDayViewer ActualWidth= " + ActualWidth + " / Actual Height=" + ActualHeight, false, 99);
            DebugTrace.WriteLine("ActivityDayViewer Chart for " + Date, false, 99);
        


            // The scroll viewer's handlers drive the zoom detail panel and keep the horizontal
            // offset away from the exact ends.
            ChartScrollViewer.MouseLeave += ChartScrollViewer_MouseLeave;
            ChartScrollViewer.MouseMove += ChartScrollViewer_MouseMove;
            ChartScrollViewer.ScrollChanged += ChartScrollViewer_ScrollChanged;

            if (_isSevenDayZoomOut)
            {
                DayTotalsBar.IsSevenDayZoomOut = _isSevenDayZoomOut;
            }

            // Clears the shared zoom-for-print flag once this viewer's template has been applied.
            DataViewerConfiguration.ZoomForPrintIsInProgress = false;
        }

        /// <summary>
        /// Writes the six totals as HH:mm strings. The zoomed branch also marks the bar as zoomed,
        /// sets its start time, and fetches start and end locations for the zoom window from the
        /// database named in the app settings.
        /// </summary>
        public void LoadActivityDayTotals(Model.DayActivities da)
        {
            if (!IsZoomed)
            {
                DayTotalsBar.DriveTotal = CStrTimespan(da.DriveTotal);
                DayTotalsBar.AvailableTotal = CStrTimespan(da.AvailableTotal);
                DayTotalsBar.OtherWorkTotal = CStrTimespan(da.OtherWorkTotal);
                DayTotalsBar.RestTotal = CStrTimespan(da.RestTotal);
                DayTotalsBar.BreakTotal = CStrTimespan(da.BreakTotal);
                DayTotalsBar.OutOfScopeTotal = CStrTimespan(da.OutOfScopeTotal);
            }
            else
            {
                DayTotalsBar.DriveTotal = CStrTimespan(ZoomActivitiesData.DriveTotal);
                DayTotalsBar.AvailableTotal = CStrTimespan(ZoomActivitiesData.AvailableTotal);
                DayTotalsBar.OtherWorkTotal = CStrTimespan(ZoomActivitiesData.OtherWorkTotal);
                DayTotalsBar.RestTotal = CStrTimespan(ZoomActivitiesData.RestTotal);
                DayTotalsBar.BreakTotal = CStrTimespan(ZoomActivitiesData.BreakTotal);
                DayTotalsBar.OutOfScopeTotal = CStrTimespan(ZoomActivitiesData.OutOfScopeTotal);
                DayTotalsBar.IsZoomed = IsZoomed;
                DayTotalsBar.StartTime = Date;

                ViewerActivity viewerActivity = new ViewerActivity(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName,
                                                                AppConfiguration.OFVSQLUser, AppConfiguration.OFVSQLUserPassword);

                viewerActivity.GetDailyLocationData(
                                    _activityDayViewerCollection.SevenDayActivityViewerHost.EntityType,
                                    _activityDayViewerCollection.SevenDayActivityViewerHost.EntityId,
                                    ZoomActivitiesData.StartDateTime,
                                    ZoomActivitiesData.EndDateTime);

                // Uses the first start and first end location returned, so each list must have at
                // least one entry.
                UpdateDayTotalsLocations(viewerActivity.StartLocationResources[0], viewerActivity.EndLocationResources[0]);
            }
        }

        /// <summary>
        /// Keeps a location that contains the Fleetviewer.ofvSpain resource text as it is;
        /// otherwise it drops everything up to the first comma. For example, "A, B" becomes "B",
        /// and a string without a comma is kept whole, because IndexOf returns -1 and Substring(0)
        /// copies it. Empty results fall back to the unknown text.
        /// </summary>
        private void UpdateDayTotalsLocations(string startLocation, string endLocation)
        {
            DayTotalsBar.StartLocation = startLocation.Contains(Fleetviewer.ofvSpain)
                                    ? startLocation
                                    : startLocation.Substring(startLocation.IndexOf(",") + 1).Trim();

            DayTotalsBar.EndLocation = endLocation.Contains(Fleetviewer.ofvSpain)
                                    ? endLocation
                                    : endLocation.Substring(endLocation.IndexOf(",") + 1).Trim();

            if (string.IsNullOrEmpty(DayTotalsBar.StartLocation)) DayTotalsBar.StartLocation = Fleetviewer.ofvUnknown;
            if (string.IsNullOrEmpty(DayTotalsBar.EndLocation)) DayTotalsBar.EndLocation = Fleetviewer.ofvUnknown;
        }

        /// <summary>
        /// Keeps the horizontal offset half a unit inside both ends of the scroll range.
        /// </summary>
        protected void ChartScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            double offsetModulo = Math.Abs(e.HorizontalOffset % 0.5 - 0);

            if (offsetModulo > 0.5)
            {
                ChartScrollViewer.ScrollToHorizontalOffset(Math.Round(ChartScrollViewer.HorizontalOffset, 0, MidpointRounding.AwayFromZero) + 0.5);
                return;
            }

            // An offset within 0.5 of zero moves to 0.5; the ScrollChanged raised by that move
            // sees |0.5 - 0| = 0.5, which is not below 0.5, so it stops there.
            if (Math.Abs(e.HorizontalOffset - 0) < 0.5)
            {
                ChartScrollViewer.ScrollToHorizontalOffset(0.5);
                return;
            }

            // Near the right end: with ExtentWidth 1500 and ViewportWidth 750 the end is 750, so
            // an offset of 749.8 moves to 749.5, and the next event sees a difference of exactly
            // 0.5 and stops.
            if (Math.Abs(e.HorizontalOffset - (ChartScrollViewer.ExtentWidth - ChartScrollViewer.ViewportWidth)) < 0.5)
            {
                ChartScrollViewer.ScrollToHorizontalOffset(Math.Round(ChartScrollViewer.ExtentWidth - ChartScrollViewer.ViewportWidth, 0, MidpointRounding.AwayFromZero) - 0.5);
                return;
            }
        }

        /// <summary>
        /// Called from the totals bar's TemplateIsLoading event, so its detail visibility follows
        /// the host's entity type and the current DriverCrewActivityIndicator.
        /// </summary>
        private void SetDayTotalsVis()
        {
            DayTotalsBar.SetChartTypeDetailsVis(_activityDayViewerCollection.SevenDayActivityViewerHost.EntityType, DriverCrewActivityIndicator);
        }

        /// <summary>
        /// Chooses the action from the sender's Name, so control names in the totals bar template
        /// must match the case labels.
        /// </summary>
        public void OnChildCommandEvent(object sender, EventArgs e)
        {
            var control = (Control)sender;
            var eventName = control.Name;
            // nasty hack but will do
            if (IsZoomed)
            {
                // The zoomed bar's option buttons have their own names; mapping them to the plain
                // names lets the same cases below handle both views.
                switch (eventName)
                {
                    case "optDriverZoom":
                        eventName = "optDriver";
                        break;

                    case "optCrewZoom":
                        eventName = "optCrew";
                        break;
                }
            }

            switch (eventName)
            {
                case "ZoomOut":
                    {
                        // Asks the collection to unzoom all charts, passing this viewer.
                        _activityDayViewerCollection.UnZoomChart(AllCharts: true, adv: this);
                        break;
                    }

                case "ChkDefaultPrinter":
                    {
                        // Copies the checkbox state to the totals bar of the host's chart at
                        // DayIndex, so a zoomed viewer's choice also reaches that day's chart; the
                        // sender must be a CheckBox.
                        DayTotalsBar.UseDefaultPrinter = ((CheckBox)sender).IsChecked == true;
                        ((ActivityDayViewer)_activityDayViewerCollection.SevenDayActivityViewerHost.UIChildrenCharts[DayIndex]).DayTotalsBar.UseDefaultPrinter = DayTotalsBar.UseDefaultPrinter;
                        break;
                    }

                case "Print":
                    {
                        // Prints the single day at DayIndex from the host.
                        var documentPage = new PrintDocument<SingleDayActivity>(_activityDayViewerCollection.SevenDayActivityViewerHost, DayIndex);
                        documentPage.Print();

                        break;
                    }

                case "UnknownData":
                    {
                        IList<string> activities = new List<string>();
                        IEnumerable<CardActivity> list;
                        ISpecialActivtiesListDialogType UnknownActivitiesDialog;
                        // The entity type selects both the unknown-activity list and the dialog
                        // type shown.
                        ViewerActivity.EntityDataType eType = _activityDayViewerCollection.SevenDayActivityViewerHost.EntityType;
                        if (eType == ViewerActivity.EntityDataType.Vehicle)
                        {
                            list = UnknownVehicleActivities;
                            UnknownActivitiesDialog = new UnknownVehicleActivitiesDialog();
                        }
                        else
                        {
                            list = UnknownDriverActivities;
                            UnknownActivitiesDialog = new UnknownDriverActivitiesDialog();
                        }

                        foreach (CardActivity a in list)
                        {
                            // Vehicle entries are listed only when the card status is not
                            // NotInserted or the entry is manual; driver entries need only to be
                            // unknown-driver. Each line reads "start - end".
                            if (eType == ViewerActivity.EntityDataType.Vehicle)
                            {
                                if (a.UnknownVehicle())
                                {
                                    if (a.GetCardStatus != CardActivity.ActivityCardStatus.NotInserted
                                                        || a.ManualEntry)
                                    {
                                        activities.Add(a.StartTime.ToString() + " - " + a.EndTime.ToString());
                                    }
                                }
                            }
                            else
                            {
                                if (a.UnknownDriver())
                                {
                                    activities.Add(a.StartTime.ToString() + " - " + a.EndTime.ToString());
                                }
                            }
                        }
                        ActivityDayViewer owner = this;
                        // The dialog's constructor takes its owner by ref, so the owner goes
                        // through a local variable.
                        ActivityListDialog window = new ActivityListDialog(ref owner, activities, UnknownActivitiesDialog);
                        window.ShowDialog();
                    
                        break;
                    }

                case "Overlaps":
                    {
                        IList<string> activities = new List<string>();
                        // Enumerating here runs the deferred overlap query against the current
                        // collection.
                        foreach (Overlap o in MultipleOverlaps)
                        {
                            activities.Add(o.StartTime.ToString() + " - " + o.EndTime.ToString());
                        }
                        ActivityDayViewer owner = this;
                        ActivityListDialog window = new ActivityListDialog(ref owner, activities, new MultipleOverlapsDialog());

                        window.ShowDialog();
                        break;
                    }

                case "optDriver":
                    {
                        // Sets the indicator before the reload, so the collection works with the
                        // new choice for this day.
                        DriverCrewActivityIndicator = Fleetviewer.ofvDriver;
                        _activityDayViewerCollection.LoadDriverData(DayIndex);
                        break;
                    }

                case "optCrew":
                    {
                        DriverCrewActivityIndicator = Fleetviewer.ofvCrew;
                        _activityDayViewerCollection.LoadCrewData(DayIndex);
                        break;
                    }
            }
        }

        /// <summary>
        /// A span of one day or more shows as "24:00". Shorter spans are parsed as a time of day
        /// and printed as HH:mm, dropping seconds: 7 h 5 min 40 s gives "07:05".
        /// </summary>
        private string CStrTimespan(TimeSpan timeSpan)
        {
            string strTS = string.Empty;
            strTS = timeSpan.Days >= 1 ? "24:00" : DateTime.Parse(timeSpan.ToString()).ToString("HH:mm");
            return strTS;
        }

        /// <summary>
        /// Hides the zoom detail panel, expected at position 0 of the detail stack panel, whenever
        /// the mouse leaves the whole control.
        /// </summary>
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if (IsZoomed)
            {
                var detailPanel = _detailStackPanel.Children[0] as ActivityZoomDetailPanel;
                detailPanel.Height = 0;
            }
        }

        protected void ChartScrollViewer_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsZoomed && !IsZoomOutViewMode)
            {
                var detailPanel = _detailStackPanel.Children[0] as ActivityZoomDetailPanel;
                detailPanel.Height = 0;
                // An end time before 1970 marks "no activity selected" for
                // CheckForNoActivitySelected, and the "exit" tag blocks the panel from opening
                // again until a mouse move sets "enter".
                detailPanel.EndTime = new DateTime(1960, 1, 1);
                detailPanel.Tag = "exit";
                MainBorder.Height = 240;
            }
        }

        /// <summary>
        /// Sets the tag to "enter" before ShowZoomDetailPanel, so a move after a leave can open the
        /// panel again.
        /// </summary>
        protected void ChartScrollViewer_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsZoomed && !IsZoomOutViewMode)
            {
                var detailPanel = _detailStackPanel.Children[0] as ActivityZoomDetailPanel;
                detailPanel.Tag = "enter";
                ShowZoomDetailPanel();
            }
        }

        protected delegate void ShowZoom();

        /// <summary>
        /// Opens the panel only while it is collapsed and not tagged "exit": the border's height
        /// becomes auto up to MaxHeight 335, and the panel gets height 95.
        /// CheckForNoActivitySelected then collapses it again while EndTime is before 1970, so the
        /// panel stays open only once the end time has been set to an activity's time.
        /// </summary>
        protected void ShowZoomDetailPanel()
        {
            if (IsZoomed)
            {
                var detailPanel = _detailStackPanel.Children[0] as ActivityZoomDetailPanel;
                if (detailPanel.Height == 0 && detailPanel.Tag != "exit")
                {
                    MainBorder.MaxHeight = 335;
                    MainBorder.Height = double.NaN;
                    detailPanel.Height = 95;
                }
                detailPanel.Tag = "enter";

                CheckForNoActivitySelected(detailPanel);
            }
        }

        private void CheckForNoActivitySelected(ActivityZoomDetailPanel azdp)
        {
            // if enddate = 01/01/1970 ie no standalone activity is selected then ensure that the height doesn't increase 
            if (azdp.EndTime < new DateTime(1970, 1, 1))
            {
                // Collapses the panel, tags it "exit" and puts MainBorder back to 240, the same
                // state the scroll viewer's mouse-leave handler leaves.
                azdp.Height = 0;
                azdp.Tag = "exit";
                MainBorder.Height = 240;
            }
        }

        /// <summary>
        /// Sizes the chart for a new control size. The width is clamped up to MinWidth; zoomed
        /// views then follow the host's ViewMode, and unzoomed views use a fixed 750 for both the
        /// border and the chart.
        /// </summary>
        public void ResizeChart(SizeChangedInfo sizeInfo, double xResizeRatio, double yResizeRatio)
        {
            if (IsZoomed)
            {
                MainBorder.MinHeight = 245;
            }
            double currentYRatio, XValueToUse;
            double resizedWidth = sizeInfo.NewSize.Width;
            double resizedHeight = sizeInfo.NewSize.Height;

            XValueToUse = resizedWidth < MinWidth ? MinWidth : resizedWidth;

            Chart.Width = XValueToUse;
            // Cleared on every resize; only the ZoomOut case sets it again.
            IsZoomOutViewMode = false;
            if (IsZoomed)
            {
                HorizontalAlignment = HorizontalAlignment.Center;
                MainBorder.Width = double.NaN;
                switch (_activityDayViewerCollection.SevenDayActivityViewerHost.ViewMode)
                {
                    case ViewModes.Default:
                        // In Default and ZoomIn modes a width of 800 or less fixes the chart at
                        // 750. Wider, Default limits the border to the host's ActualWidth minus
                        // 28, and ZoomIn lifts the limit.
                        if (resizedWidth <= 800)
                        {
                            MainBorder.MaxWidth = 750;
                            Chart.Width = 750;
                        }
                        else
                        {
                            MainBorder.MaxWidth = _activityDayViewerCollection.SevenDayActivityViewerHost.ActualWidth - 28;
                        }
                        break;
                    case ViewModes.ZoomIn:
                        if (resizedWidth <= 800)
                        {
                            MainBorder.MaxWidth = 750;
                            Chart.Width = 750;
                        }
                        else
                        {
                            MainBorder.MaxWidth = double.PositiveInfinity;
                        }
                        break;
                    case ViewModes.ZoomOut:
                        IsZoomOutViewMode = true;
                        //height of Chart is derived from (viewport height / 7)
                        currentYRatio = 180 / (this._activityDayViewerCollection.MainScrollViewer.Height / 7);

                        // For example, MainScrollViewer.Height 700 gives 100 per day and a ratio
                        // of 180/100 = 1.8; with a new size of 1000 x 200 the width becomes 1000 ×
                        // 1.8 + 800 × 0.2 = 1960.
                        double adjustMod = (XValueToUse * currentYRatio) + (800 * (resizedHeight / resizedWidth));

                        Chart.Width = adjustMod;

                        break;
                }
            }
            else
            {
                HorizontalAlignment = HorizontalAlignment.Center;
                MainBorder.Width = 750;
                Chart.Width = 750;
            }

            if (sizeInfo.PreviousSize.Width == 0)
            {
                _widthMod = 10;
            }
        }

        /// <summary>
        /// Picks the list by flag, with isZoomedActivity taking precedence over
        /// isZoomedOverlapActivity; otherwise it uses the visible collection's day. The index plus
        /// _activityDataIndexMod must lie inside that list.
        /// </summary>
        public CardActivity GetActivityDetails(int indexOfActivity, bool isZoomedActivity = false, bool isZoomedOverlapActivity = false)
        {
            IList<CardActivity> activityList;

            if (isZoomedActivity)
            {
                activityList = ZoomActivitiesList;
            }
            else if (isZoomedOverlapActivity)
            {
                activityList = ZoomActivitiesData.Overlaps[0].ColActivity;
            }
            else
            {
                activityList = DaColVisible.DayActivitiesSevenDayList[DayIndex].Activities;
            }

            return activityList[indexOfActivity + _activityDataIndexMod];
        }

        public void LoadChart(IList<VisualHelpers.Interfaces.IActivityBlock> activityBlocks,
                              CardSlots visibleCardSlot, bool hideZoomPanel = false)
        {
            // If the chart was loaded with default viewing slot then the slot is changed to the other one then remove the chart
            //and reloaded

            VisibleCardSlot = visibleCardSlot;

            // Switches the day collection to match the slot, so totals lookups, dialogs and
            // GetActivityDetails read the same slot as the chart.
            DaColVisible = (visibleCardSlot == CardSlots.Driver)
                               ? _activityDayViewerCollection.DaColDrivers
                               : _activityDayViewerCollection.DaColCrews;

            if (Chart != null)
            {
                // Detaches the old chart's mouse-leave handler before dropping it, so the scroll
                // viewer stops calling into a chart that is no longer shown.
                ChartScrollViewer.MouseLeave -= Chart.ChartScrollViewer_MouseLeave;
                ChartStack.Children.Remove(Chart);
                Chart = null;
            }

            // The chart gets the detail stack panel and this viewer, which gives it access to the
            // zoom detail panel.
            Chart = new ActivityChartVisualHost(Date, activityBlocks, _detailStackPanel, this, isZoomed: IsZoomed)
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                SnapsToDevicePixels = true
            };

			// The collection subscribes to the new chart's events; this runs for every reload,
			// because each chart is a new instance.
			_activityDayViewerCollection.HookUpChartEvents(Chart);

            ChartScrollViewer.MouseLeave += Chart.ChartScrollViewer_MouseLeave;

            if (_isSevenDayZoomOut)
            {
                Chart.Cursor = System.Windows.Input.Cursors.Arrow;
            }

            double lineBufferPoint1 = 2;
            // Shifts the chart two units right inside ChartStack.
            Chart.Margin = new Thickness(lineBufferPoint1,0,0,0);

            ChartStack.Children.Add(Chart);

            // Zoomed charts are sized again right away from the host's last recorded size change,
            // because a new chart starts without the width ResizeChart sets.
            if (IsZoomed)
            {
                ResizeChart(_activityDayViewerCollection.SevenDayActivityViewerHost.LastSizeChanged,
                            _activityDayViewerCollection.SevenDayActivityViewerHost.XResizeRatio,
                            _activityDayViewerCollection.SevenDayActivityViewerHost.YResizeRatio);
            }
        }

        /// <summary>
        /// Only writes trace output; it reads Chart, which OnApplyTemplate creates through
        /// LoadChart.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            DebugTrace.WriteLine("ActivityDayViewer " + Date, false, 99);
            DebugTrace.WriteLine("ActivityDayViewer ActualWidth= " + ActualWidth + " / Actual Height=" + ActualHeight, false, 99);
            DebugTrace.WriteLine("ActivityDayViewer Chart for " + Date, false, 99);

            DebugTrace.WriteLine("Chart ActualWidth=" + Chart.ActualWidth + " / Actual Height=" + Chart.ActualHeight, false, 99);
            DebugTrace.WriteLine("Chart Width=" + Chart.Width + " / Height=" + Chart.Height, false, 99);
        }
    }
}
