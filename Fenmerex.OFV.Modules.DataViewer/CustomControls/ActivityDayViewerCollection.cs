/*
 * Builds a vertical stack of day charts from the driver-slot activity data loaded for the host's
 * entity and date range, turning each day's activities, overlaps and 4.5-hour drive infringements
 * into positioned activity blocks. Clicking a chart swaps that day's viewer for a zoomed 24-hour
 * or overlap viewer, and stores the replaced viewer in a dictionary keyed by day index so
 * UnZoomChart can put it back. Crew-slot data is loaded once, and its blocks are stored on each
 * day viewer so LoadCrewData and LoadDriverData can switch a day between slots. Every swap is
 * mirrored into the host's UIChildrenCharts list and its second host stack panel, which hold the
 * print layout; that list is filled only once the control has loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.Common.Libraries.App.XCut.Base.ViewModelBase;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.DA.Libraries.App.ORM;
using Fenmerex.OFV.DA.Libraries.App.ORM.Common;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Enums = Fenmerex.OFV.Modules.DataViewer.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using System.ComponentModel;



namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
    /// <summary>
    /// The children are ActivityDayViewer day charts in day order, so a child's index in Children
    /// is also its day index for the dictionary, the data lists and the print layout lists.
    /// </summary>
    public class ActivityDayViewerCollection: StackPanel
    {
        #region Fields

        /// <summary>
        /// Keys 0 to 6 hold the unzoomed viewer of a day while that day is zoomed. Key
        /// index*100+1001 (1001 for day 0, 1601 for day 6) holds a 24-hour zoomed viewer that an
        /// overlap zoom replaced, so the two key ranges cannot collide. The dictionary is created
        /// in Initialise only when driver data exists.
        /// </summary>
        Dictionary<int,ActivityDayViewer> _activityDayViewerDict;

        // We are using this indicator to reinstate the chart to it's normal view
        // when doing a seven day zoom out when the last activity day viewer was in overlap zoom mode.
        bool _overlapZoomIsActive;

        #endregion





        #region Dependency Properties

        /// <summary>
        /// Registered without metadata, so all five label properties default to null until
        /// Initialise fills the ones that fit the entity type.
        /// </summary>
        public static DependencyProperty EntityLabelProperty =
            DependencyProperty.Register("EntityLabel", typeof(string), typeof(ActivityDayViewerCollection));

        public static DependencyProperty StartDateLabelProperty =
            DependencyProperty.Register("StartDateLabel", typeof(string), typeof(ActivityDayViewerCollection));

        public static DependencyProperty CardNumberProperty =
            DependencyProperty.Register("CardNumber", typeof(string), typeof(ActivityDayViewerCollection));

        public static DependencyProperty DriverNameProperty =
            DependencyProperty.Register("DriverName", typeof(string), typeof(ActivityDayViewerCollection));

        /// <summary>
        /// Vrn is set only when the entity is not vehicle data, while CardNumber and DriverName are
        /// set only for vehicle data.
        /// </summary>
        public static DependencyProperty VrnProperty =
            DependencyProperty.Register("Vrn", typeof(string), typeof(ActivityDayViewerCollection));

        #endregion





        #region Static Constructor

        static ActivityDayViewerCollection()
        {
            // Makes style lookup use this type as the key rather than StackPanel.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityDayViewerCollection), new FrameworkPropertyMetadata(typeof(ActivityDayViewerCollection)));
        }

        #endregion





        #region Properties

        // for the seven day chart
        public DateTime StartDate { get; private set; }

        /// <summary>
        /// False when the driver-slot collection had no data; in that case Initialise builds no day
        /// charts and leaves the driver collection null.
        /// </summary>
        public bool CollectionHasData { get; private set; }

        // to strongly type the activity day viewer child elements (i.e. the day charts)
        public IList<ActivityDayViewer> AdvCol { get; private set; }

        // for the 24 hr zoom
        public Dictionary<int, ActivityDayViewer> ActivityDayViewerDict { get { return _activityDayViewerDict; } }

        /// <summary>
        /// Supplies the entity, card slot, dates, size properties and view mode, and owns the print
        /// layout lists this control keeps in step.
        /// </summary>
        public ActivityViewerHost SevenDayActivityViewerHost { get; set; }

        /// <summary>
        /// Created in OnInitialized only outside design mode; the scroll viewer wraps the view box,
        /// which wraps this panel. UnZoomChart resets the view box's minimum width.
        /// </summary>
        public ScrollViewer MainScrollViewer { get; private set; }

        public Viewbox MainViewBox { get; private set; }

        // the collection of ALL driver activities returned from the database
        public Fenmerex.OFV.Modules.DataViewer.Model.DayActivitiesCollection DaColDrivers { get; private set; }

        // the collection of ALL crew activities returned from the database
        public Fenmerex.OFV.Modules.DataViewer.Model.DayActivitiesCollection DaColCrews { get; private set; }

        public string EntityLabel
        {
            get { return (string)GetValue(EntityLabelProperty); }
            set { SetValue(EntityLabelProperty, value); }
        }

        public string StartDateLabel
        {
            get { return (string)GetValue(StartDateLabelProperty); }
            set { SetValue(StartDateLabelProperty, value); }
        }

        public string CardNumber
        {
            get { return (string)GetValue(CardNumberProperty); }
            set { SetValue(CardNumberProperty, value); }
        }

        public string DriverName
        {
            get { return (string)GetValue(DriverNameProperty); }
            set { SetValue(DriverNameProperty, value); }
        }

        public string Vrn
        {
            get { return (string)GetValue(VrnProperty); }
            set { SetValue(VrnProperty, value); }
        }

        #endregion





        #region Constructors

        /// <summary>
        /// The host must be assigned before Initialise runs, because Initialise reads the entity
        /// and range from it and binds day sizes to it. The host's print chart list is reset here
        /// and refilled in OnLoaded.
        /// </summary>
        public ActivityDayViewerCollection(DateTime startDate, ActivityViewerHost activityViewerHost)
        {
            StartDate                    = startDate;
            SevenDayActivityViewerHost   = activityViewerHost; //create a reference for charts to call RestPrintScale

            AdvCol = new List<ActivityDayViewer>();

            SevenDayActivityViewerHost.UIChildrenCharts = new List<FrameworkElement>();
            // Gives the host a back reference to this panel.
            SevenDayActivityViewerHost.UIParent         = this;

            Loaded += OnLoaded;

            // Initialise must run before InitCrewData, because InitCrewData writes crew blocks
            // onto the viewers that Initialise adds to AdvCol.
            Initialise();

            if (CollectionHasData && DaColCrews == null)
            {
                InitCrewData();
            }
        }

        #endregion





        #region Methods

        /// <summary>
        /// Copies the day viewers into the host's print list in day order. LoadDriverData,
        /// LoadCrewData, ProcessZoom and UnZoomChart all index that list by day, so they rely on
        /// this having run.
        /// </summary>
        void OnLoaded(object sender, EventArgs e)
        {
            foreach (ActivityDayViewer child in AdvCol)
            {
                SevenDayActivityViewerHost.UIChildrenCharts.Add(child);
            }
        }

        /// <summary>
        /// Shown from Initialise when the driver slot has no activity data in the selected range.
        /// </summary>
        void ShowNoDataMessageBox()
        {
            MessageBox.Show(Fleetviewer.fvNoActDataInRange + Environment.NewLine + Fleetviewer.fvNoActDataPleaseSelect + Environment.NewLine, 
                            Fleetviewer.DradavikViewingDataWizard, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Loads driver-slot data for the host's entity and range, fills the header labels, builds
        /// one ActivityDayViewer per day found in the data, and adds the viewers as children with
        /// size bindings.
        /// </summary>
        private void Initialise()
        {
            DaColDrivers = new Fenmerex.OFV.Modules.DataViewer.Model.DayActivitiesCollection(SevenDayActivityViewerHost.EntityType,
                                                                                               SevenDayActivityViewerHost.EntityId,
                                                                                               SevenDayActivityViewerHost.DataSlot,
                                                                                               SevenDayActivityViewerHost.StartDate,
                                                                                               SevenDayActivityViewerHost.NumberOfDays,
                                                                                               SevenDayActivityViewerHost.AllData);

            // When there is no data nothing else is built: the labels, the dictionary and the day
            // charts all stay unset.
            if (!DaColDrivers.CollectionHasData)
            {
                ShowNoDataMessageBox();

                // overwrite data
                DaColDrivers = null;
                CollectionHasData = false;
                return;
            }

            CollectionHasData = true;

            StartDateLabel = Fleetviewer.StartDate + ":";

            // For vehicle data the header shows the driver on the card; for driver data it shows
            // the vehicle registration.
            if (SevenDayActivityViewerHost.EntityType == ViewerActivity.EntityDataType.VehicleData)
            {
                EntityLabel = Fleetviewer.ofvDriver + ":";
                CardNumber  = DaColDrivers.CardNumber;
                DriverName  = DaColDrivers.DriverName;
            }
            else
            {
                EntityLabel = Fleetviewer.ofvVehicle + ":";
                Vrn         = DaColDrivers.Vrn;
            }

            _activityDayViewerDict = new Dictionary<int, ActivityDayViewer>();

            // i walks the loaded day list while days walks the seven chart days. A viewer is added
            // only for a day whose loaded entry starts exactly at StartDate plus that many days,
            // and i advances only on such a match.
            int i = 0;

            DateTime startDateForIfStatement = StartDate;


            for (int days = 0; days < 7; days++)
            {
                if (DaColDrivers.DayActivitiesSevenDayList[i].StartDateTime == StartDate.AddDays(days))
                {
                    // The first matched day uses StartDate, and each later matched day moves the
                    // chart start on by one day.
                    startDateForIfStatement = (days == 0) ? startDateForIfStatement : startDateForIfStatement.AddDays(1);

                    bool hasDriveInfringement;

                    // Blocks are built unzoomed, and the driveInfringement value is passed to the
                    // viewer with them.
                    AdvCol.Add(new ActivityDayViewer(startDateForIfStatement,
                                                     DaColDrivers.DayActivitiesSevenDayList[i],
                                                     GetActivityBlocks(ref DaColDrivers.DayActivitiesSevenDayList[i].Activities,
                                                                       ref DaColDrivers.DayActivitiesSevenDayList[i].Overlaps,
                                                                       ref DaColDrivers.DayActivitiesSevenDayList[i].FourAndAHalfHourInfringements, 
                                                                       out hasDriveInfringement, startDateForIfStatement, false),
                                                     this, false, days, Enums.CardSlots.Driver, hasDriveInfringement));
                    i++;
                }
            }

            //binding for day height and width
            Binding dayWidthBinding  = new Binding("DayWidth");
            // Every day chart's width and height follow the host's DayWidth and DayHeight, so
            // resizing through the host resizes all charts together.
            dayWidthBinding.Source   = SevenDayActivityViewerHost;

            Binding dayHeightBinding = new Binding("DayHeight");
            dayHeightBinding.Source  = SevenDayActivityViewerHost;

            int j = 0;
            foreach (var child in AdvCol)
            {
                child.HorizontalAlignment = HorizontalAlignment.Center;
                child.Stretch = Stretch.None;
                child.SetBinding(ActivityDayViewer.WidthProperty, dayWidthBinding);
                // HeightProperty is the inherited FrameworkElement height property, the same one
                // the day viewer exposes.
                child.SetBinding(ActivityDayViewerCollection.HeightProperty, dayHeightBinding);

                this.Children.Add(child);
                j++;
            }
        }

        /// <summary>
        /// Outside design mode, wraps this panel in a Viewbox inside a ScrollViewer so the
        /// seven-day view can be scaled and scrolled.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // With Stretch None and NaN sizes the view box sizes to its content until the
                // Stretch binding below takes effect.
                MainViewBox = new Viewbox
                {
                    Stretch = Stretch.None,
                    Width = Double.NaN,
                    Height = Double.NaN,
                    SnapsToDevicePixels = true
                }; //for scaling

                MainScrollViewer = new ScrollViewer
                {
                    Content = MainViewBox,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    Background = Brushes.Transparent
                }; //for scrolling

                MainViewBox.Child = this;
                MainScrollViewer.Content = MainViewBox;

                //binding for main scroll viewer and scale viewer
                Binding scrollViewBinding      = new Binding("Stretch");
                scrollViewBinding.Source       = SevenDayActivityViewerHost;

                Binding scrollViewWidthBinding = new Binding("SevenDayWidth");
                scrollViewWidthBinding.Source  = SevenDayActivityViewerHost;

                Binding scrollViewHeightBinding = new Binding("SevenDayHeight");
                scrollViewHeightBinding.Source  = SevenDayActivityViewerHost;

                // The view box stretch follows the host's Stretch property, and the scroll viewer
                // size follows SevenDayWidth and SevenDayHeight.
                MainViewBox.SetBinding(Viewbox.StretchProperty, scrollViewBinding);
                MainScrollViewer.SetBinding(ScrollViewer.WidthProperty, scrollViewWidthBinding);
                MainScrollViewer.SetBinding(ScrollViewer.HeightProperty, scrollViewHeightBinding);
            }

            base.OnInitialized(e);
        }

        /// <summary>
        /// Turns one day's card activities, overlaps and 4.5-hour infringements into display blocks
        /// positioned in pixels: activities first, then overlaps, then infringements, with block
        /// numbers restarting at zero for each group. chart24HrStartTime is the chart's left edge.
        /// When isZoomed is true the zoomed mapping is used and overlap positions are scaled by
        /// four. driveInfringement comes back true whenever the infringement list is not empty.
        /// </summary>
        public IList<IActivityBlock> GetActivityBlocks(ref IList<CardActivity> ca, ref IList<Overlap> co, ref IList<FourAndAHalfHourInfringement> ci, out bool driveInfringement, DateTime chart24HrStartTime, bool isZoomed = false)
        {
            DebugTrace.WriteLine("ENTERED: ------------- ActivityDayViewCollection.GetActivityBlocks():", false, 9999);
            DebugTrace.WriteLine("Chart24HrStartTime=" + chart24HrStartTime.ToString() + " isZoomed=" + isZoomed.ToString(), false, 9999);

            driveInfringement = false;

            // An empty activity list returns no blocks at all, even when overlaps or infringements
            // exist. This also guarantees that ca[0] exists for the overlap positions below.
            if (ca.Count == 0)
            {
                return new List<IActivityBlock>();
            }

            // Minutes per pixel on the day chart: dividing minutes by it gives pixels, and
            // multiplying pixels by it gives minutes.
            double minsOrSecondsPerPixel = DataViewerConfiguration.DayMinsOrHourSecsPerPixel;

            IList<IActivityBlock> activityBlocks = new List<IActivityBlock>();

            bool isFerry = false;
            double startVisualMin = 0, visualDuration = 0, startMin = 0;

            // One mapping object, built from the scale and the chart start, serves every activity
            // and infringement in this call.
            ActivityTimeToPixelMap pixelMap = new ActivityTimeToPixelMap(minsOrSecondsPerPixel, chart24HrStartTime);

            int blockNo = 0;

            //NORMAL ACTIVITIES
            int xOffSet = 0;
            // blockNo advances for every activity, including any whose type matches no case, so
            // block numbers follow positions in ca.
            for (int x = 0; x < ca.Count; x++)
            {
                var cardActivity = ca[x];

                // Activities not counted in the day total are flagged as ferry time on their
                // blocks.
                isFerry = !cardActivity.IncludeInDayTotal;

                // The mapping returns the block's start and width in pixels; zoomed and unzoomed
                // charts map the same activity differently.
                if (isZoomed)
                {
                    pixelMap.DoZoomMap(cardActivity, out startVisualMin, out visualDuration, chart24HrStartTime);
                }
                else
                {
                    pixelMap.DoMap(cardActivity, out startVisualMin, out visualDuration, chart24HrStartTime);
                }

                // An unknown driver takes precedence over an unknown vehicle, and a block is
                // marked as having all data only when neither applies.
                var activityDataQualityType = (Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData)
                        (cardActivity.UnknownDriver() ? Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData.UnknownDriver
                       : cardActivity.UnknownVehicle() ? Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData.UnknownVehicle
                       : Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData.AllDataPresent);

                switch (cardActivity.ActivityTypeID)
                {
                    case CardActivity.ActivityType.Driving:
                        activityBlocks.Add(new ActivityBlock<DriveActivity>
                            (blockNo, startVisualMin, visualDuration, activityDataQualityType,
                            cardActivity.OutOfScope, false, false, false, isFerry, cardActivity.ManualEntry));
                        break;

                    case CardActivity.ActivityType.Available:
                        activityBlocks.Add(new ActivityBlock<AvailableActivity>
                            (blockNo, startVisualMin, visualDuration, activityDataQualityType,
                            cardActivity.OutOfScope, false, false, false, isFerry, cardActivity.ManualEntry));
                        break;

                    case CardActivity.ActivityType.OtherWork:
                        activityBlocks.Add(new ActivityBlock<OtherWorkActivity>
                            (blockNo, startVisualMin, visualDuration, activityDataQualityType,
                            cardActivity.OutOfScope, false, false, false, isFerry, cardActivity.ManualEntry));
                        break;

                    case CardActivity.ActivityType.Break:
                        //store real value for chart color
                        double visualDurationActual = isZoomed ? visualDuration / DataViewerConfiguration.ChartZoomFactor : visualDuration;

                        // Width in pixels times minutes per pixel gives the length in minutes:
                        // under 60 minutes is drawn as a break, 60 or more as rest. For example,
                        // at 2 minutes per pixel an unzoomed block 25 pixels wide is 50 minutes, a
                        // break. A zoomed block of 120 pixels with a zoom factor of 4 becomes 30
                        // pixels, or 60 minutes, a rest.
                        if ((visualDurationActual * minsOrSecondsPerPixel) < 60)
                        {
                            activityBlocks.Add(new ActivityBlock<BreakActivity>
                                (blockNo, startVisualMin, visualDuration, activityDataQualityType,
                                cardActivity.OutOfScope, false, false, false, isFerry, cardActivity.ManualEntry));
                        }
                        else
                        {
                            activityBlocks.Add(new ActivityBlock<RestActivity>
                                (blockNo, startVisualMin, visualDuration, activityDataQualityType,
                                cardActivity.OutOfScope, false, false, false, isFerry, cardActivity.ManualEntry));
                        }
                        break;

                    case CardActivity.ActivityType.Ferry:
                        // Ferry markers get a fixed width of one pixel, or two when zoomed,
                        // whatever the activity's length. They are always marked as having all
                        // data and as not manually entered.
                        activityBlocks.Add(new ActivityBlock<FerryActivity>
                            (blockNo, startVisualMin, isZoomed ? 2 : 1, Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData.AllDataPresent,
                            cardActivity.OutOfScope, false, false, true, isFerry, false));
                        break;
                }

                DebugTrace.WriteLine("CardActivity - ACTIVITY BLOCK:", false, 9999);
                DebugTrace.WriteLine("activity type=" + cardActivity.ActivityTypeID, false, 9999);
                DebugTrace.WriteLine("activity no=" + blockNo, false, 9999);
                DebugTrace.WriteLine("startVisualMin=" + startVisualMin, false, 9999);
                DebugTrace.WriteLine("visualDuration=" + visualDuration, false, 9999);

                blockNo++;

            } // end of cardActivity looping


            // SCOPED OVERLAP ACTIVITIES
            isFerry = false; // unlikely there would ever be an overlap while the vehicle was on a ferry
            // addOffset is set when the next overlap starts exactly where the current one ends, so
            // the next block continues from the running position instead of from its own start
            // time.
            bool addOffset = false;
            double offSet = 0;
            blockNo = 0;
            if (co.Count > 0)
            {
                // The initial start is the first overlap's time of day in pixels. The loop
                // recomputes it for the first overlap anyway, because addOffset starts false.
                DateTime dayStartTime = co[0].StartTime;

                startVisualMin = new TimeSpan(dayStartTime.Ticks - co[0].StartTime.Date.Ticks).TotalMinutes / minsOrSecondsPerPixel;

                DebugTrace.WriteLine("Overlap - startVisualMin=" + startVisualMin, true, 9999);

                foreach (var overlap in co)
                {
                    if (!addOffset)
                    {
                        DateTime dayStartTime2 = co[blockNo].StartTime;

                        // The unzoomed start is the minutes from midnight of the first activity's
                        // day, plus offSet, divided by minutes per pixel. For example, an overlap
                        // starting at 06:30 at 2 minutes per pixel starts at 390 / 2 = 195 pixels.
                        startVisualMin = (new TimeSpan(dayStartTime2.Ticks - ca[0].StartTime.Date.Ticks).TotalMinutes + offSet)
                            / minsOrSecondsPerPixel;
                    }

                    if (isZoomed)
                    {
                        DateTime overlapStartTime = co[blockNo].StartTime;

                        // When zoomed, the start is measured from the chart's start time instead
                        // of midnight, which replaces both the unzoomed value and any carried-over
                        // adjacent position.
                        startVisualMin = (new TimeSpan(overlapStartTime.Ticks - chart24HrStartTime.Ticks).TotalMinutes + offSet) / minsOrSecondsPerPixel;
                    }

                    DateTime overlapEndTime = overlap.EndTime;

                    visualDuration = new TimeSpan(overlapEndTime.Ticks - overlap.StartTime.Ticks).TotalMinutes / minsOrSecondsPerPixel;

                    // Zoomed overlaps are scaled by a fixed factor of four. A start at or before
                    // the chart's start is set to startMin, which stays zero in this method.
                    if (isZoomed)
                    {
                        visualDuration *= 4;

                        startVisualMin = startVisualMin > 0 ? startVisualMin * 4 : startMin;
                    }

                    activityBlocks.Add(new ActivityBlock<OverlapActivity>
                        (blockNo, startVisualMin, visualDuration, Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData.AllDataPresent,
                        false, true, false, false, isFerry, false));

                    addOffset = false;

                    // Checked only while a next overlap exists. For example, overlaps 10:00–10:20
                    // and 10:20–10:35 are adjacent, so the second is placed directly after the
                    // first.
                    if (blockNo < (co.Count - 1) && co[blockNo + 1].StartTime == co[blockNo].EndTime)
                    {
                        startVisualMin += visualDuration;

                        addOffset = true;
                    }

                    blockNo++;

                    // After the first overlap, one minute is added to every later start that is
                    // computed from the overlap's own time.
                    if (blockNo > 0)
                    {
                        offSet = 1;
                    }
                }
            }

            // 4.5 HOUR DRIVE INFRINGEMENTS
            blockNo = 0;

            if (ci.Count > 0)
            {
                // The flag is set as soon as any infringement exists, before any of them are
                // mapped.
                driveInfringement = true;

                DebugTrace.WriteLine("FourAndAHalfHourInfringement(s) - starting from: " + ci[0].StartTime, false, 99);

                foreach (var infringement in ci)
                {
                    // The activities and the block list built so far are passed by reference to
                    // the infringement mapping, together with the zoom state and the chart start.
                    pixelMap.DoInfringementMap(infringement, out startVisualMin, out visualDuration, isZoomed, chart24HrStartTime,
                        ref ca, xOffSet, ref activityBlocks);

                    activityBlocks.Add(new ActivityBlock<FourAndAHalfHourInfringementActivity>
                        (blockNo, startVisualMin, visualDuration, Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.UnknownData.AllDataPresent,
                        false, false, true, false, isFerry, false));

                    DebugTrace.WriteLine("FourAndAHalfHourInfringement - DISPLAY BLOCK created:", false, 99);
                    DebugTrace.WriteLine("startVisualMin=" + startVisualMin, false, 99);
                    DebugTrace.WriteLine("visualDuration=" + visualDuration, false, 99);

                    blockNo++;
                }
            }

            return activityBlocks;
        }


        /// <summary>
        /// Sends a day chart's left-button release to the zoom handler; both zooming and unzooming
        /// go through it.
        /// </summary>
        public void HookUpChartEvents(ActivityChartVisualHost chart)
        {
            chart.MouseLeftButtonUp += ProcessZoom;
        }

        // One method to handle 24 hour zoom and overlap zoom.
        void ProcessZoom(object sender, MouseButtonEventArgs e)
        {
            // In the event-handler form a click is never treated as a seven-day zoom out, and no
            // preset overlap index is used.
            ProcessZoom(sender, e, false);
        }

        /// <summary>
        /// Replaces the clicked day's viewer. If the chart reports a 24-hour or overlap zoom, the
        /// current viewer is stored in ActivityDayViewerDict, a zoomed viewer built from the
        /// matching driver or crew data is inserted at the same index, and a matching print viewer
        /// replaces that day in the host's print lists. Otherwise the stored viewer is restored
        /// through UnZoomChart. overlapZoomIndex picks an overlap directly, and -1 means find it
        /// from the dragged range.
        /// </summary>
        public void ProcessZoom(object sender, MouseButtonEventArgs e, bool isSevenDayZoomOut, int overlapZoomIndex = -1)
        {
            // This variable is used to create a key for the ActivityDayViewerDict of
            // of adv objects of the overlap zoom type.
            int dictKeyIncrimentFactor = 0;

            ActivityChartVisualHost chart = (ActivityChartVisualHost)sender;

            ActivityDayViewer currentDayViewer = chart.ParentActivityDayViewer;

            // Crew or driver data is chosen from the card slot currently shown on the clicked day.
            DayActivitiesCollection daCol = currentDayViewer.VisibleCardSlot == Enums.CardSlots.Driver ? DaColDrivers : DaColCrews;

            // Clicks are ignored unless the host's last view mode is the seven-day view.
            if (SevenDayActivityViewerHost.LastViewMode != ViewModes.Default)
            {
                return;
            }

            // The child index is the day index used for every list and dictionary key; -1 means
            // the viewer is not a child, and then nothing is swapped.
            int index = this.Children.IndexOf(currentDayViewer);

            //if we are at max width check do a 'zoom in' of the whole seven days screen
            // then do the seven day zoom which is resize of activity charts
            if (currentDayViewer.Chart.DoZoom && !SevenDayActivityViewerHost.IsMaxDisplayWidth)
            {
                // Zooming in first widens the whole seven-day view if it is not yet at maximum
                // width.
                SevenDayActivityViewerHost.ResizeViewer(null, true);
            }

            if (index > -1)
            {
                // The viewer is removed first, and every branch below inserts a replacement at the
                // same index.
                this.Children.Remove(currentDayViewer);

                // Zoom Type     Zoom start time
                //
                // 24 hr zoom    Exact ticks of the user zoom start time.
                //               (Will always have second precision.)
                //
                // Overlap zoom  Exact ticks of the overlapping activity start time.
                //               (Will always have millisecond precision.)
                DateTime zoomStartDate = chart.ZoomActivitiesStartDate;

                DebugTrace.WriteLine("ActivityDayViewerCollection.ProcessZoom() : zoomStartDate = " +
                                            zoomStartDate.ToShortDateString() + " " + zoomStartDate.ToLongTimeString(), false, 9999);

                if (chart.DoOverlapZoom || chart.DoZoom)
                {
                    // An overlap zoom on a day that is already 24-hour zoomed stores that zoomed
                    // viewer under index*100+1001, for example 1301 for day 3, so the unzoomed
                    // viewer under key 3 is kept.
                    if (chart.DoOverlapZoom && currentDayViewer.IsZoomed)
                    {
                        // An overlap zoom is being done immediately after a 24 hr zoom of the current
                        // day and this is the key we'll use to store the current zoomed out view.
                        dictKeyIncrimentFactor = (index * 100) + 1000 + 1 - index;
                    }

                    DebugTrace.WriteLine("ActivityDayViewerCollection.ProcessZoom() - adding current chart at 7-day index = " + index +
                        " to ActivityDayViewerDict[" + (index + dictKeyIncrimentFactor) + "].", false, 9999);

                    // This dictionary is populated only on 24 hr zoom or overlap zoom.
                    // It requires this code to store a zoomed out state of a seven day chart.
                    if (ActivityDayViewerDict.ContainsKey((index + dictKeyIncrimentFactor)))
                    {
                        ActivityDayViewerDict[index + dictKeyIncrimentFactor] = currentDayViewer;
                    }
                    else
                    {
                        ActivityDayViewerDict.Add(index + dictKeyIncrimentFactor, currentDayViewer);
                    }

                    DayActivities da;

                    ActivityDayViewer chartFactory;

                    bool hasDriveInfringement;

                    if (chart.DoOverlapZoom)
                    {
                        da = daCol.GetSelectedOverlapZoomActivities(zoomStartDate, chart.ZoomOverlapEndDate, index, currentDayViewer.IsZoomed);

                        DebugTrace.WriteLine("ActivityDayViewerCollection.ProcessZoom() - getting activities for overlap zoom. acvh.ZoomActivitiesStartDate/zoomStartDate=" +
                        zoomStartDate + " acvh.ZoomOverlapEndDate=" + chart.ZoomOverlapEndDate, false, 9999);

                        // With no preset index, the overlaps are filtered to those whose start and
                        // end both lie within 2 minutes of the dragged range, and the last match
                        // is the one zoomed.
                        if (overlapZoomIndex == -1)
                        {
                            IList<Overlap> tmpCo = new List<Overlap>();

                            double startTageDeviation = 0;

                            double endDateDelta = 0;

                            double tolerance = 2;

                            foreach (Overlap o in da.Overlaps)
                            {
                                // Tolerance to allow overlap zoom caused by UI dragging not to be
                                // pixel-true but to allow small scope to show overlap chart section.
                                // the difference has been rounded to 2 decimal places to avoid 
                                // floating point issues
                                startTageDeviation = Math.Round(new TimeSpan(zoomStartDate.Ticks).TotalMinutes -
                                                                new TimeSpan(o.StartTime.Ticks).TotalMinutes, 2);

                                endDateDelta = Math.Round(new TimeSpan(chart.ZoomOverlapEndDate.Ticks).TotalMinutes -
                                                          new TimeSpan(o.EndTime.Ticks).TotalMinutes, 2);

                                // For example, a dragged start of 10:00:30 against an overlap
                                // starting at 10:01:00 gives a deviation of -0.5 minutes, which is
                                // inside the tolerance; a start of 10:03:00 gives -2.5 and is
                                // dropped. Both ends must pass.
                                if (Math.Abs(startTageDeviation) < tolerance && Math.Abs(endDateDelta) < tolerance)
                                {
                                    tmpCo.Add(o);
                                }
                            } // end of looping overlaps

                            // The filtered list replaces the fetched overlaps, so the print viewer
                            // built below sees only the matching overlaps.
                            da.Overlaps = tmpCo;

                            overlapZoomIndex = da.Overlaps.Count - 1;
                        }

                        // Only the chosen overlap's own activities are charted, copied into a
                        // fresh list.
                        IList<CardActivity> tmpCa = new List<CardActivity>();

                        foreach (CardActivity ca in da.Overlaps[overlapZoomIndex].ColActivity)
                        {
                            tmpCa.Add(ca);
                        }

                        // It's just there as a parameter.
                        IList<Overlap> noOverlaps = new List<Overlap>();

                        // The overlap zoom viewer gets no overlaps, the seven-day list's
                        // infringements for this day and the zoomed flag. Its last two arguments
                        // differ from those of the 24-hour viewer.
                        chartFactory =
                            new ActivityDayViewer(
                                zoomStartDate,
                                da,
                                GetActivityBlocks(ref tmpCa, ref noOverlaps, ref daCol.DayActivitiesSevenDayList[index].FourAndAHalfHourInfringements, out hasDriveInfringement,
                                                  zoomStartDate, true), this, true, index, currentDayViewer.VisibleCardSlot,
                                                  hasDriveInfringement, false, true);

                        if (chart.DoOverlapZoom)
                        {
                            // Cleared so the next click on this chart is not read as another
                            // overlap zoom.
                            chart.DoOverlapZoom = false;
                        }

                        _overlapZoomIsActive = true; // Cater to next Zoom Sevendays Out to return correct chart.
                    }

                    else // 24 hr zooom
                    {
                        // zoomStartDate is passed by reference, so this call may change it before
                        // both the viewer and the print viewer use it.
                        da = daCol.Get24HrZoomActivities(ref zoomStartDate, index);

                        chartFactory =
                            new ActivityDayViewer(
                                zoomStartDate,
                                da,
                                GetActivityBlocks(ref da.Activities, ref da.Overlaps, ref da.FourAndAHalfHourInfringements, out hasDriveInfringement, 
                                                  zoomStartDate, true), this, true, index, currentDayViewer.VisibleCardSlot,
                                                  hasDriveInfringement, isSevenDayZoomOut, false);
                    }

                    // restore current activity indicator
                    chartFactory.DriverCrewActivityIndicator = currentDayViewer.DriverCrewActivityIndicator;

                    // Inserted at the removed viewer's index so day order and indexes stay
                    // aligned.
                    this.Children.Insert(index, chartFactory);

                    // display the fullscreen and hidden one
                    ActivityDayViewer adVPrintViewer = new ActivityDayViewer
                                     (zoomStartDate, da, 
                                     GetActivityBlocks(ref da.Activities, ref da.Overlaps, ref da.FourAndAHalfHourInfringements, out hasDriveInfringement, zoomStartDate, true), 
                                      this, true, index, currentDayViewer.VisibleCardSlot,
                                      hasDriveInfringement, isSevenDayZoomOut, false);

                    // The print copy is flagged as the zoom-period print viewer and carries the
                    // same driver or crew indicator as the screen viewer.
                    adVPrintViewer.IsZoomPeriodPrintViewer       = true;
                    adVPrintViewer.DriverCrewActivityIndicator   = currentDayViewer.DriverCrewActivityIndicator;

                    // The host's second stack child holds the print layout. Its child at this day
                    // index, and the print chart list entry, are both replaced to keep the print
                    // view in step.
                    StackPanel stackPanel = (StackPanel)SevenDayActivityViewerHost.HostStack.Children[1];

                    stackPanel.Children.RemoveAt(index);
                    stackPanel.Children.Insert(index, adVPrintViewer);

                    SevenDayActivityViewerHost.UIChildrenCharts.RemoveAt(index);
                    SevenDayActivityViewerHost.UIChildrenCharts.Insert(index, adVPrintViewer);
                }
                else
                {
                    // No zoom was requested, so the click restores the stored viewer for this day.
                    UnZoomChart(index);

                    // is this is the last activity day viewer to
                    // be restored? Then restore the seven day view.
                    bool lastActivityDayViewerToBeRestored = false;

                    // The flag becomes true if any remaining day is still zoomed. Only when none
                    // is zoomed is the host resized back to the normal seven-day size.
                    foreach (object child in this.Children)
                    {
                        if (((ActivityDayViewer)child).IsZoomed)
                        {
                            lastActivityDayViewerToBeRestored = true;
                        }
                    }

                    if (!lastActivityDayViewerToBeRestored)
                    {
                        SevenDayActivityViewerHost.ResizeViewer(null, false);
                    }
                }
            }
        }

        /// <summary>
        /// Puts a day's stored viewer back into the panel and the print list, removes its
        /// dictionary entries and resets the minimum widths. Without AllCharts the caller must
        /// already have removed the day's current viewer, as ProcessZoom does; with AllCharts the
        /// index is taken from adv, which is removed here. A stored entry for the day must exist,
        /// or the dictionary lookup throws.
        /// </summary>
        public void UnZoomChart(int ChartIndex   = 0, 
                                bool  AllCharts  = false, 
                                ActivityDayViewer adv = null)
        {
            MainViewBox.MinWidth = 0;
            this.MinWidth        = 0;

            // Section to use for an unzoom of all 24-hr activity chart in the grid.
            // Parameter adv points to the ActivityDayViewer that was clicked to cause
            // the unzoom event to fire.
            if (AllCharts)
            {
                ChartIndex = this.Children.IndexOf(adv);

                this.Children.Remove(adv);
            }

            ActivityDayViewer currentDayViewer;

            // We check whether the chart we will swap with the current one is
            // a zoom-o ut of an overlap zoom or a 24 hr zoom.
            if (ActivityDayViewerDict.ContainsKey((ChartIndex * 100) + 1000 + 1) && SevenDayActivityViewerHost.ViewMode != Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.ViewModes.ZoomIn)
            {
                currentDayViewer = ActivityDayViewerDict[(ChartIndex * 100)+ 1000 + 1];
            }
            else
            {
                currentDayViewer = ActivityDayViewerDict[ChartIndex];
            }

            this.Children.Insert(ChartIndex, currentDayViewer);
            ((ActivityDayViewer)this.Children[ChartIndex]).HorizontalAlignment = HorizontalAlignment.Center;

            SevenDayActivityViewerHost.UIChildrenCharts.RemoveAt(ChartIndex);
            // The print list always gets the viewer stored under the plain index.
            SevenDayActivityViewerHost.UIChildrenCharts.Insert(ChartIndex, ActivityDayViewerDict[ChartIndex]);

            // In ZoomIn mode both stored entries are dropped. Otherwise only the overlap-key entry
            // goes, and the plain-index entry stays for a later unzoom of the 24-hour zoom.
            if (ActivityDayViewerDict.ContainsKey((ChartIndex * 100) + 1000 + 1))
            {
                DebugTrace.WriteLine("ActivityDayViewerCollection.UnZoomChart() - removing stored chart at ActivityDayViewerDict[" +
                                    ((ChartIndex * 100) + 1000 + 1) + "].", false, 9999);

                ActivityDayViewerDict.Remove((ChartIndex * 100) + 1000 + 1);

                if (SevenDayActivityViewerHost.ViewMode == Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums.ViewModes.ZoomIn)
                {
                    // 24 hr zoom to be undone: We need to remove the 24 hr zoom so that the non-zoomed version
                    // is reinstated.
                    ActivityDayViewerDict.Remove(ChartIndex);
                }
            }
            else
            {
                DebugTrace.WriteLine("ActivityDayViewerCollection.UnZoomChart() - removing stored chart at ActivityDayViewerDict[" +
                                    ChartIndex + "].", false, 9999);

                ActivityDayViewerDict.Remove(ChartIndex);
            }

            // if ! overlap zoom, put a fresh copy of the seven day data back into the 24 hr zoom slot.
            if (!_overlapZoomIsActive)
            {
                // The day's 24-hour zoom list entry is reset to the seven-day driver data only
                // when the unzoom is not leaving an overlap zoom.
                DaColDrivers.DayActivities24HrZoomList[ChartIndex] = DaColDrivers.DayActivitiesSevenDayList[ChartIndex];
            }

            // Cleared after every unzoom.
            _overlapZoomIsActive = false;
        }

        /// <summary>
        /// Switches one day to crew data. It creates the crew collection if needed, loads day
        /// totals only when crew data exists, redraws with the stored crew blocks, and sets the
        /// crew indicator on both the screen viewer and the day's print viewer. day indexes AdvCol,
        /// the crew day list and the print list alike.
        /// </summary>
        public void LoadCrewData(int day)
        {
            if (DaColCrews == null)
            {
                InitCrewData();
            }

            DayActivities da = (DaColCrews.CollectionHasData == true) ? DaColCrews.DayActivitiesSevenDayList[day] : null;

            if (da != null)
            {
                AdvCol[day].LoadActivityDayTotals(da);
            }

            AdvCol[day].LoadChart(AdvCol[day].CrewActivityBlocks, Enums.CardSlots.Crew, false);
            AdvCol[day].DriverCrewActivityIndicator = Fleetviewer.ofvCrew;

            //replace for print layout
            ActivityDayViewer viewer = (ActivityDayViewer)SevenDayActivityViewerHost.UIChildrenCharts[day];
            viewer.DriverCrewActivityIndicator = Fleetviewer.ofvCrew;
            // end of print layout
        }

        /// <summary>
        /// Loads the crew slot (card slot 1) for the host's entity and range, and builds unzoomed
        /// crew blocks onto the viewer of each matching day. Days without crew data keep no crew
        /// blocks, and the infringement flag is discarded.
        /// </summary>
        private void InitCrewData()
        {
            DaColCrews = new Fenmerex.OFV.Modules.DataViewer.Model.DayActivitiesCollection(SevenDayActivityViewerHost.EntityType,
                                                                                SevenDayActivityViewerHost.EntityId, 1,
                                                                                SevenDayActivityViewerHost.StartDate,
                                                                                SevenDayActivityViewerHost.NumberOfDays,
                                                                                SevenDayActivityViewerHost.AllData);

            // if we don't have data jst hold out on
            if (DaColCrews.CollectionHasData)
            {
                int i = 0;
                for (int j = 0; j < 7; j++)
                {
                    bool junk;
                    // Matches days the same way Initialise does: i walks the crew list and
                    // advances only when its entry starts on chart day j.
                    if (DaColCrews.DayActivitiesSevenDayList[i].StartDateTime == StartDate.AddDays(j))
                    {
                        AdvCol[j].CrewActivityBlocks = GetActivityBlocks(ref DaColCrews.DayActivitiesSevenDayList[i].Activities,
                                                                         ref DaColCrews.DayActivitiesSevenDayList[i].Overlaps,
                                                                         ref DaColCrews.DayActivitiesSevenDayList[i].FourAndAHalfHourInfringements, 
                                                                         out junk,
                                                                         StartDate.AddDays(j));
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Switches a day back to driver data using the driver blocks held on the viewer. The
        /// driver collection exists only when CollectionHasData is true.
        /// </summary>
        public void LoadDriverData(int day)
        {
            DayActivities da = DaColDrivers.DayActivitiesSevenDayList[day];

            AdvCol[day].LoadActivityDayTotals(da);

            AdvCol[day].LoadChart(AdvCol[day].DriverActivityBlocks, Enums.CardSlots.Driver, false);
            AdvCol[day].DriverCrewActivityIndicator = Fleetviewer.ofvDriver;

            //replace for print layout
            ActivityDayViewer viewer = (ActivityDayViewer)SevenDayActivityViewerHost.UIChildrenCharts[day];
            // The print viewer for the day gets the same indicator, so the printout names the slot
            // that is shown.
            viewer.DriverCrewActivityIndicator = Fleetviewer.ofvDriver;
            // end of print layout
        }

        #endregion
    }
}
