/*
 * Builds a WPF FixedDocument from a print source's activity-day chart viewers. Each day becomes a
 * bordered block with a header, a VisualBrush image of the chart, a totals panel and a notes panel
 * sized from the overlap and manual-entry counts. The base builder fits blocks onto pages by
 * taking each block's estimated height from a page budget, and it starts a new titled page when
 * the next block would not fit. The landscape variant lays out the one selected day on a page of a
 * given size. The VU builder renders each day as crew and then as driver, and it gives every day
 * its own page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Enums;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.Modules.DataViewer.Printing.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Printing.Helpers;
using Fenmerex.OFV.Modules.DataViewer.Printing.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.Modules.DataViewer.Printing
{
    /// <summary>
    /// Builds printable documents from the PrintDocument passed in; subclasses reuse GetTitleString
    /// for the page title text.
    /// </summary>
    public class PrintDocumentBuilder<T> where T : IPrintDocumentType
    {
        /// <summary>
        /// Supplies the chart viewers (UIChildrenCharts), the viewer mode and DayIndex; every build
        /// method casts its source to ActivityViewerHost, so the source must be one.
        /// </summary>
        protected PrintDocument<T> PrintDocument;

        public PrintDocumentBuilder(PrintDocument<T> printDocument)
        {
            PrintDocument = printDocument;
        }


        /// <summary>
        /// Produces a portrait document from one day when DayIndex is above -1, or from every chart
        /// in order when it is -1, and fits blocks against a height budget per page. The per-page
        /// lists (fPages, stackPanels) are indexed by pageNumber and the per-day lists
        /// (borderElements, borderChildren) by index, so both counters must move in step with the
        /// appends below.
        /// </summary>
        public virtual FixedDocument BuildDocument()
        {
            var fDocument = new FixedDocument();

            IList<FixedPage> fPages = new List<FixedPage>();
            IList<StackPanel> stackPanels = new List<StackPanel>();
            IList<Border> borderElements = new List<Border>();
            IList<StackPanel> borderChildren = new List<StackPanel>();
            // Height budget per page, in the same units as the block estimates below; a block
            // taller than what remains opens a new page.
            const int maxPageHeight = 939;

            int index = 0;
            double imgWidth;
            IList<FrameworkElement> chartViewers = new List<FrameworkElement>();

            // A single day is drawn at a fixed width of 1056; for all days the width is left as
            // NaN so the rectangle sizes to its container.
            if (PrintDocument.DayIndex > -1)
            {
                var chartScrollViewer = PrintDocument.PrintDocumentSource.UIChildrenCharts[PrintDocument.DayIndex];
                chartViewers.Add(chartScrollViewer);
                imgWidth = 1056d;
            }
            else
            {
                // In all-days mode the source's own list is iterated rather than a copy.
                chartViewers = PrintDocument.PrintDocumentSource.UIChildrenCharts;
                imgWidth = double.NaN;
            }

            int pageNumber = 0;
            int remainingSpace = maxPageHeight;

            // The foreach casts each element to ActivityDayViewer, so every chart in the list must
            // be one or the cast throws InvalidCastException.
            foreach (ActivityDayViewer capturedChart in chartViewers)
            {
                int newHeight = 197; // height of title, graph, and 7 days totals

                // cast the activityDayViewer's attached chart to an enumerable count of overlaps
                IEnumerable<Overlap> multipleOverlaps = capturedChart.MultipleOverlaps;

                // cast the activityDayViewer's attached manual entries to an enumerable count of card activities
                IEnumerable<CardActivity> manualEntries = capturedChart.ManualEntryActivities;

                // determining the driver/crew indicator value
                capturedChart.DriverCrewActivityIndicator =
                    ((ActivityViewerHost) PrintDocument.PrintDocumentSource).ActivityViewerCollection.
                        AdvCol[PrintDocument.DayIndex < 0 ? index : PrintDocument.DayIndex].
                        DriverCrewActivityIndicator;

                // Notes print two entries per row, so each count is halved and rounded up: 3
                // overlaps give 1.5, which becomes 2 rows.
                var overlaps = (int) multipleOverlaps.LongCount();
                double overlapRows = overlaps/2d;
                overlaps = (int) Math.Ceiling(overlapRows);

                var manualActivityCounter = (int) manualEntries.LongCount();
                double manualActivityRows = manualActivityCounter/2d;
                manualActivityCounter = (int) Math.Ceiling(manualActivityRows);

                // how much bigger is the notes height
                var notesHeight = 20.0;
                // Each non-empty list adds a 23-unit heading plus 16.3 per row on top of the base
                // of 20; for example, 2 overlap rows and no manual entries give 20 + 23 + 32.6 =
                // 75.6.
                if (overlaps > 0)
                {
                    notesHeight += 23 + (16.3*overlaps);
                }

                if (manualActivityCounter > 0)
                {
                    notesHeight += 23 + (16.3*manualActivityCounter);
                }

                // The notes height is rounded up before it joins the integer estimate: 75.6
                // becomes 76, and 197 + 76 gives 273.
                newHeight += (int) Math.Ceiling(notesHeight);

                borderElements.Add(new Border
                {
                    Padding = new Thickness(28, 20, 20, 12),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Width = double.NaN
                });

                // Adds the border's vertical padding, 20 at the top plus 12 at the bottom, so the
                // estimate covers the whole bordered block; the example above grows to 305.
                newHeight += 32;
                borderChildren.Add(new StackPanel());
                borderElements[index].Child = borderChildren[index];

                // The first block always opens page 0 and is charged against the full budget; a
                // later block opens a new page only when its height exceeds what is left, and
                // otherwise it is charged to the current page.
                if (index == 0 || newHeight > remainingSpace)
                {
                    if (index == 0)
                    {
                        remainingSpace -= newHeight;
                    }                    

                    // A page's stack panel is attached only when the page closes, so the finished
                    // page receives its panel here; the new page then starts with the full budget
                    // minus this block.
                    if (index > 0)
                    {
                         fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
                        pageNumber++;

                        remainingSpace = maxPageHeight - newHeight;
                    }                    

                    // The PageContent, the FixedPage and the title panel are appended together so
                    // that all three lists stay aligned with pageNumber.
                    fDocument.Pages.Add(new PageContent { Width = double.NaN });
                    fPages.Add(new FixedPage
                    {
                        HorizontalAlignment = HorizontalAlignment.Stretch
                    });
                    fDocument.Pages[pageNumber].Child = fPages[pageNumber];

                     var titleStackPanel = new StackPanel();
		var textBlock = new TextBlock
		{
		Text = GetTitleString(PrintDocument.PrintDocumentSource.ActivityViewerMode),
                            TextAlignment = TextAlignment.Center,
                            FontSize = 18,
                            Padding = new Thickness(0, 20, 0, 0)
		};

                       
                         titleStackPanel.Children.Add(textBlock);

                         stackPanels.Add(titleStackPanel);
                }
                else
                {
                    remainingSpace -= newHeight;
                }

                // The block joins the current page's panel, which already holds the title as its
                // first child.
                stackPanels[pageNumber].Children.Add(borderElements[index]);

                var viewMode = PrintDocument.PrintDocumentSource.ActivityViewerMode;
                ActivityDayViewerCollection advCol = ((ActivityViewerHost) PrintDocument.PrintDocumentSource).
                    ActivityViewerCollection;
                string header;

                // Vehicle-based modes head the block with the registration and the driver/crew
                // indicator copied above; other modes use the collection's card number and driver
                // name.
                if (viewMode == ActivityViewerMode.VUData || viewMode == ActivityViewerMode.VehicleData)
                {
                    string drivercrew = capturedChart.DriverCrewActivityIndicator;
                    header = string.Format("{0} : {1}, {2}", Fleetviewer.ofvVehicle, advCol.Vrn, drivercrew);
                }
                else
                {
                    header = string.Format("{0} : {1} / {2}", Fleetviewer.ofvDriver, advCol.CardNumber, advCol.DriverName);
                }

                borderChildren[index].Children.Add(
                    new ActivityDayRptTitlePanel(capturedChart.Date, header));

                // Single-day prints get a chart frame twice as tall, 168 instead of 84, and the
                // rectangle inside is 200 instead of 100 high.
                var borderElement = new Border
                {
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1),
                    Height = (PrintDocument.DayIndex > -1) ? 168 : 84,
                    Width = double.NaN
                };

                // The VisualBrush paints the ScrollViewer's content, and Stretch.Fill scales it to
                // the rectangle's size regardless of its aspect ratio.
                var cavansbr = new VisualBrush();
                cavansbr.Visual = capturedChart.ChartScrollViewer;

                var rect = new Rectangle();
                rect.Width = imgWidth;
                rect.Height = (PrintDocument.DayIndex > -1) ? 200 : 100;
                cavansbr.Stretch = Stretch.Fill;

                rect.Fill = cavansbr;
                rect.SnapsToDevicePixels = true;

                borderElement.Child = rect;

                borderChildren[index].Children.Add(borderElement);

                borderChildren[index].Children.Add(new ActivityDayRptTotalsPanel(capturedChart.DayTotalsBar)
                {
                    Height = 80,
                    Width = double.NaN,
                    HorizontalContentAlignment = HorizontalAlignment.Center
                });

                // The notes panel gets the same unrounded notesHeight that fed the page estimate,
                // so the estimate and the printed height agree.
                borderChildren[index].Children.Add(new ActivityDayRptNotesPanel(multipleOverlaps, manualEntries)
                {
                    Height = notesHeight,
                    Width = double.NaN
                });

                // With one day there is only one block, so its page is closed here and the loop
                // ends.
                if (PrintDocument.DayIndex > -1)
                {
                    fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
                    break;
                }

                index++;
            }

            // In all-days mode the last page is still open after the loop and is closed here.
            if (PrintDocument.DayIndex == -1)
            {
                fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
            }

            return fDocument;
        }

        /// <summary>
        /// Lays out the day at DayIndex on pages sized to imageArea. The seven-day host is first
        /// reset to the default view mode, so the captured chart is drawn in that mode. DayIndex is
        /// used directly as an index into UIChildrenCharts, so it must be a valid position.
        /// </summary>
        public virtual FixedDocument BuildLandscapeDocument(Size imageArea)
        {
            var fDocument = new FixedDocument();

            IList<FixedPage> fPages = new List<FixedPage>();
            IList<StackPanel> stackPanels = new List<StackPanel>();
            IList<Border> borderElements = new List<Border>();
            IList<StackPanel> borderChildren = new List<StackPanel>();

            ActivityDayViewerCollection controller =
                ((ActivityViewerHost) PrintDocument.PrintDocumentSource).ActivityViewerCollection;
            controller.SevenDayActivityViewerHost.ViewModeController.SetViewMode(ViewModes.Default);

            IList<FrameworkElement> chartViewers = new List<FrameworkElement>();
            var chartScrollViewer = PrintDocument.PrintDocumentSource.UIChildrenCharts[PrintDocument.DayIndex];
            chartViewers.Add(chartScrollViewer);

            int pageNumber = 0;
            int index = 0;
            // Unlike the portrait build, the budget comes from the caller's area height, and the
            // 32-unit padding is not added to block estimates.
            double remainingSpace = imageArea.Height;

            // The list holds one chart, so the body runs once with index 0, which always takes the
            // new-page branch below.
            foreach (ActivityDayViewer capturedChart in chartViewers)
            {
                int newHeight = 177; // height of title, graph, and 7 days totals

                // cast the activityDayViewer's attached chart to an enumerable count of overlaps
                IEnumerable<Overlap> multipleOverlaps = capturedChart.MultipleOverlaps;

                // cast the activityDayViewer's attached manual entries to an enumerable count of card activities
                IEnumerable<CardActivity> manualEntries = capturedChart.ManualEntryActivities;

                // determining the driver/crew indicator value
                capturedChart.DriverCrewActivityIndicator =
                    ((ActivityViewerHost) PrintDocument.PrintDocumentSource).ActivityViewerCollection.
                        AdvCol[PrintDocument.DayIndex < 0 ? index : PrintDocument.DayIndex].
                        DriverCrewActivityIndicator;

                var overlaps = (int) multipleOverlaps.LongCount();
                double overlapRows = overlaps/2d;
                overlaps = (int) Math.Ceiling(overlapRows);

                var manualActivityCounter = (int) manualEntries.LongCount();
                double manualActivityRows = manualActivityCounter/2d;
                manualActivityCounter = (int) Math.Ceiling(manualActivityRows);

                // how much bigger is the notes height
                var notesHeight = 20.0;
                if (overlaps > 0)
                {
                    notesHeight += 23 + (16.3*overlaps);
                }

                if (manualActivityCounter > 0)
                {
                    notesHeight += 23 + (16.3*manualActivityCounter);
                }

                newHeight += (int) Math.Ceiling(notesHeight);

                // Blocks span the full area width instead of sizing to their content.
                borderElements.Add(new Border
                {
                    Padding = new Thickness(28, 20, 20, 12),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Width = imageArea.Width
                });

                borderChildren.Add(new StackPanel());
                borderElements[index].Child = borderChildren[index];

                if (index == 0 || newHeight > remainingSpace)
                {
                    if (index == 0)
                    {
                        remainingSpace -= newHeight;
                    }

                    if (index > 0)
                    {
                        fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
                        pageNumber++;

                        remainingSpace = imageArea.Width - newHeight;
                    }

                    fDocument.Pages.Add(new PageContent {Width = double.NaN});
                    // Pages take the caller's dimensions so that the layout matches the given
                    // area.
                    fPages.Add(new FixedPage
                    {
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        Width = imageArea.Width,
                        Height = imageArea.Height
                    });
                    fDocument.Pages[pageNumber].Child = fPages[pageNumber];

                    var titleStackPanel = new StackPanel();
                    var textBlock = new TextBlock
                    {
                        Text = GetTitleString(PrintDocument.PrintDocumentSource.ActivityViewerMode),
                        TextAlignment = TextAlignment.Center,
                        FontSize = 18,
                        Padding = new Thickness(0, 20, 0, 0)
                    };
                    titleStackPanel.Children.Add(textBlock);

                    stackPanels.Add(titleStackPanel);
                }
                else
                {
                    remainingSpace -= newHeight;
                }

                stackPanels[pageNumber].Children.Add(borderElements[index]);

                var viewMode = PrintDocument.PrintDocumentSource.ActivityViewerMode;
                ActivityDayViewerCollection advCol = ((ActivityViewerHost) PrintDocument.PrintDocumentSource).
                    ActivityViewerCollection;
                string header;

                if (viewMode == ActivityViewerMode.VUData || viewMode == ActivityViewerMode.VehicleData)
                {
                    string drivercrew = capturedChart.DriverCrewActivityIndicator;
                    header = string.Format("{0} : {1}, {2}", Fleetviewer.ofvVehicle, advCol.Vrn, drivercrew);
                }
                else
                {
                    header = string.Format("{0} : {1} / {2}", Fleetviewer.ofvDriver, advCol.CardNumber, advCol.DriverName);
                }

                borderChildren[index].Children.Add(
                    new ActivityDayRptTitlePanel(capturedChart.Date, header));

                // The frame and chart heights are fixed at the single-day sizes of 168 and 200,
                // since this layout always prints one day.
                var borderElement = new Border
                {
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1),
                    Height = 168,
                    Width = double.NaN
                };

                var cavansbr = new VisualBrush();
                cavansbr.Visual = capturedChart.ChartScrollViewer;

                var rect = new Rectangle();
                rect.Width = double.NaN;
                rect.Height = 200;
                cavansbr.Stretch = Stretch.Fill;

                rect.Fill = cavansbr;
                rect.SnapsToDevicePixels = true;

                borderElement.Child = rect;

                borderChildren[index].Children.Add(borderElement);

                borderChildren[index].Children.Add(new ActivityDayRptTotalsPanel(capturedChart.DayTotalsBar)
                {
                    Height = 80,
                    Width = double.NaN,
                    HorizontalContentAlignment = HorizontalAlignment.Center
                });

                borderChildren[index].Children.Add(new ActivityDayRptNotesPanel(multipleOverlaps, manualEntries)
                {
                    Height = notesHeight,
                    Width = double.NaN
                });

                if (PrintDocument.DayIndex > -1)
                {
                    fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
                    break;
                }

                index++;
            }

            if (PrintDocument.DayIndex == -1)
            {
                fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
            }

            return fDocument;
        }

        /// <summary>
        /// Maps the viewer mode to its localized title from the Fleetviewer resources; any mode not
        /// listed yields an empty title.
        /// </summary>
        protected string GetTitleString(ActivityViewerMode viewerMode)
        {
            var title = string.Empty;
            switch (viewerMode)
            {
                case ActivityViewerMode.CardData:
                    title = Fleetviewer.DownloadedCardData;
                    break;
                case ActivityViewerMode.VUData:
                    title = Fleetviewer.DownloadedVuData;
                    break;
                case ActivityViewerMode.DriverData:
                    title = Fleetviewer.DriverData;
                    break;
                case ActivityViewerMode.VehicleData:
                    title = Fleetviewer.VehicleData;
                    break;
            }

            return title;
        }
    }

    /// <summary>
    /// Prints vehicle-unit days with both crew and driver activity: the chart image shows the
    /// driver view, a CrewVisual beneath it shows the crew view, and each day sits on its own page.
    /// </summary>
    public class PrintVUDocumentBuilder<T> : PrintDocumentBuilder<T> where T : IPrintDocumentType
    {
        /// <summary>
        /// Registration shown in every block header and passed into each CrewVisual, in place of
        /// the collection's Vrn that the base builder uses.
        /// </summary>
        private readonly string _vrn;

        public PrintVUDocumentBuilder(PrintDocument<T> printDocument, string vrn) : base(printDocument)
        {
            _vrn = vrn;
        }

        /// <summary>
        /// Works in two passes over the same viewer objects. The first pass renders each viewer as
        /// crew, captures that into a CrewVisual, then re-renders it as driver; the second pass
        /// lays out pages from the driver state. crewVisuals and viewModels are appended in the
        /// same order, so crewVisuals[index] belongs to the block at index.
        /// </summary>
        public override FixedDocument BuildDocument()
        {
            var fDocument = new FixedDocument();

            IList<FixedPage> fPages = new List<FixedPage>();
            IList<StackPanel> stackPanels = new List<StackPanel>();
            IList<Border> borderElements = new List<Border>();
            IList<StackPanel> borderChildren = new List<StackPanel>();

            const double imgWidth = double.NaN;
            int pageNumber = 0;
            int index = 0;

            var viewModels = new List<ActivityDayViewer>();

            var crewVisuals = new List<CrewVisual>();

            ActivityDayViewerCollection advCol =
                ((ActivityViewerHost) PrintDocument.PrintDocumentSource).ActivityViewerCollection;
            // Resets the seven-day host to the default view before any chart is reloaded.
            advCol.SevenDayActivityViewerHost.ViewModeController.SetViewMode(ViewModes.Default);

            // One chart when DayIndex picks a day, otherwise all of them.
            IList<FrameworkElement> chartViewers = PrintDocument.DayIndex > -1
                ? new[] { PrintDocument.PrintDocumentSource.UIChildrenCharts[PrintDocument.DayIndex] }
                : PrintDocument.PrintDocumentSource.UIChildrenCharts;

            foreach (ActivityDayViewer rcMergedCapture in chartViewers)
            {
                // Crew data is loaded first, and the day's 24-hour activities and totals are
                // recomputed so CreateCrewVisual reads crew totals from DayTotalsBar. The date is
                // passed by reference, so the CrewVisual receives whatever Get24HrZoomActivities
                // leaves in crewDate.
                rcMergedCapture.LoadChart(rcMergedCapture.CrewActivityBlocks, CardSlots.Crew, false);
                rcMergedCapture.DriverCrewActivityIndicator = Fleetviewer.ofvCrew;

                var crewDate = rcMergedCapture.Date;
                var crewDayActivities = rcMergedCapture.DaColVisible.Get24HrZoomActivities(ref crewDate,
                    rcMergedCapture.DayIndex);
                rcMergedCapture.DayActivitiesData = crewDayActivities;
                rcMergedCapture.LoadActivityDayTotals(rcMergedCapture.DayActivitiesData);

                // This must run before the driver reload below, which overwrites DayActivitiesData
                // and the totals that the crew visual copies.
                crewVisuals.Add(CreateCrewVisual(rcMergedCapture, crewDayActivities, crewDate));

                // The viewer is left in driver state, so the chart brush, totals panel and notes
                // in the second pass show driver data.
                rcMergedCapture.LoadChart(rcMergedCapture.DriverActivityBlocks, CardSlots.Driver, false);
                rcMergedCapture.DriverCrewActivityIndicator = Fleetviewer.ofvDriver;

                var driverDate = rcMergedCapture.Date;
                var driverDayActivities = rcMergedCapture.DaColVisible.Get24HrZoomActivities(ref driverDate,
                    rcMergedCapture.DayIndex);
                rcMergedCapture.DayActivitiesData = driverDayActivities;
                rcMergedCapture.LoadActivityDayTotals(rcMergedCapture.DayActivitiesData);

                viewModels.Add(rcMergedCapture);
            }

            // Unlike the base builder there is no height budget: every day starts a new page, and
            // newHeight here is only the notes panel height.
            foreach (var new_rcCapture in viewModels)
            {
                IEnumerable<Overlap> overlap;
                IEnumerable<CardActivity> manualEntries;
                // The returned sequences are the ones that were counted, and they go straight to
                // the notes panel below.
                double newHeight = GetNotesHeight(new_rcCapture, out overlap, out manualEntries);

                borderElements.Add(new Border
                {
                    Padding = new Thickness(28, 20, 20, 12),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Width = double.NaN
                });

                borderChildren.Add(new StackPanel());

                borderElements[index].Child = borderChildren[index];
                // From the second day on, the previous page gets its panel before a new page is
                // started.
                if (index > 0)
                {
                    fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
                    pageNumber++;
                }
                fDocument.Pages.Add(new PageContent {Width = double.NaN});
                fPages.Add(new FixedPage {HorizontalAlignment = HorizontalAlignment.Stretch});
                fDocument.Pages[pageNumber].Child = fPages[pageNumber];

                stackPanels.Add(GetTitle());

                stackPanels[pageNumber].Children.Add(borderElements[index]);

                string crewDriver = new_rcCapture.DriverCrewActivityIndicator;
                string header = string.Format("{0} : {1}, {2}", Fleetviewer.ofvVehicle, _vrn, crewDriver);
                borderChildren[index].Children.Add(new ActivityDayRptTitlePanel(new_rcCapture.Date, header));

                // Only the left and right edges are drawn around the 84-high chart frame; the
                // rectangle inside is 101 high.
                var borderElement = new Border
                {
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1, 0, 1, 0),
                    Height = 84,
                    Width = double.NaN
                };

                var cavansbr = new VisualBrush {Visual = new_rcCapture.ChartScrollViewer, Stretch = Stretch.Fill};
                var rect = new Rectangle {Width = imgWidth, Height = 101, Fill = cavansbr, SnapsToDevicePixels = true};

                borderElement.Child = rect;

                borderChildren[index].Children.Add(borderElement);

                borderChildren[index].Children.Add(
                    new ActivityDayRptTotalsPanel(new_rcCapture.DayTotalsBar)
                    {
                        Height = 80,
                        Width = double.NaN,
                        HorizontalContentAlignment = HorizontalAlignment.Center
                    });

                borderChildren[index].Children.Add(
                    new ActivityDayRptNotesPanel(overlap, manualEntries)
                    {
                        Height = newHeight,
                        Width = double.NaN
                    });

                // The crew visual follows the notes panel and is matched to this viewer by
                // position.
                borderChildren[index].Children.Add(crewVisuals[index]);

                if (PrintDocument.DayIndex > -1)
                {
                    fPages[pageNumber].Children.Add(stackPanels[pageNumber]);
                    break;
                }

                index++;
            }

            if (PrintDocument.DayIndex == -1)
                fPages[pageNumber].Children.Add(stackPanels[pageNumber]);

            return fDocument;
        }

        /// <summary>
        /// Builds the centred 18-point title panel that opens each page, using the mode-dependent
        /// text.
        /// </summary>
        private StackPanel GetTitle()
        {
            var titleStackPanel = new StackPanel();
            var textBlock = new TextBlock
            {
                Text = GetTitleString(PrintDocument.PrintDocumentSource.ActivityViewerMode),
                TextAlignment = TextAlignment.Center,
                FontSize = 18,
                Padding = new Thickness(0, 20, 0, 0)
            };

            titleStackPanel.Children.Add(textBlock);

            return titleStackPanel;
        }

        /// <summary>
        /// Returns the notes panel height using the base builder's formula: 20, plus 23 and then
        /// 16.3 per two-item row for each non-empty list. It also hands back the two sequences it
        /// counted. For example, 5 manual entries and no overlaps give 3 rows, so 20 + 23 + 48.9 =
        /// 91.9.
        /// </summary>
        private static double GetNotesHeight(ActivityDayViewer ucdv, out IEnumerable<Overlap> overlaps,
            out IEnumerable<CardActivity> manualEntries)
        {
            double notesHeight = 20;

            overlaps = ucdv.MultipleOverlaps;
            manualEntries = ucdv.ManualEntryActivities;

            int overlapCounter = (int) overlaps.LongCount();
            int manualActivityCounter = (int) manualEntries.LongCount();

            double overlapRows = overlapCounter/2d;
            overlapCounter = (int) Math.Ceiling(overlapRows);

            double manualActivityRows = manualActivityCounter/2d;
            manualActivityCounter = (int) Math.Ceiling(manualActivityRows);

            if (overlapCounter > 0)
            {
                notesHeight += 23 + (16.3*overlapCounter);
            }

            if (manualActivityCounter > 0)
            {
                notesHeight += 23 + (16.3*manualActivityCounter);
            }
            return notesHeight;
        }

        /// <summary>
        /// Captures the crew view of one day in a CrewVisual. If the viewer has no crew blocks,
        /// crew data is loaded into the collection for that day and its blocks are copied out.
        /// Driver data is then loaded back, so the collection is left in driver state.
        /// </summary>
        private CrewVisual CreateCrewVisual(ActivityDayViewer activityDayViewer, DayActivities da1, DateTime date)
        {
            List<IActivityBlock> clonedActivityBlocks = new List<IActivityBlock>();

            if (activityDayViewer.CrewActivityBlocks == null)
            {
                activityDayViewer.AdvCol.LoadCrewData(activityDayViewer.DayIndex);

                clonedActivityBlocks.AddRange(
                    activityDayViewer.AdvCol.AdvCol[activityDayViewer.DayIndex].CrewActivityBlocks);

                activityDayViewer.AdvCol.LoadDriverData(activityDayViewer.DayIndex);
            }
            else
            {
                clonedActivityBlocks.AddRange(activityDayViewer.CrewActivityBlocks);
            }


            // In vehicle-based modes the card activities are replaced with an empty list on the
            // passed DayActivities itself, which is the object the caller had just assigned to
            // DayActivitiesData. The crew visual therefore shows no card activities.
            if (PrintDocument.PrintDocumentSource.ActivityViewerMode == ActivityViewerMode.VUData ||
                PrintDocument.PrintDocumentSource.ActivityViewerMode == ActivityViewerMode.VehicleData)
            {
                da1.Activities = new List<CardActivity>();
            }

            // Blocks, activities and overlaps are passed as new lists, and the totals are read
            // from DayTotalsBar at this moment, when it holds the crew totals loaded just before
            // the call.
            return new CrewVisual(
                new List<IActivityBlock>(clonedActivityBlocks),
                new List<CardActivity>(da1.Activities),
                new List<Overlap>(da1.Overlaps),
                date,
                _vrn)
            {
                DriveTotal = activityDayViewer.DayTotalsBar.DriveTotal,
                AvailableTotal = activityDayViewer.DayTotalsBar.AvailableTotal,
                OtherWorkTotal = activityDayViewer.DayTotalsBar.OtherWorkTotal,
                BreakTotal = activityDayViewer.DayTotalsBar.BreakTotal,
                RestTotal = activityDayViewer.DayTotalsBar.RestTotal,
                OutOfScopeTotal = activityDayViewer.DayTotalsBar.OutOfScopeTotal,
            };
        }
    }
}
