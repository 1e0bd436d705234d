/*
 * Hosts the speed graph for one vehicle over a day, an hour or five minutes, and lays out its
 * graph, rulers and speed-record list to fit the dialog size. The constructor works out the time
 * window from the generic range type and builds the SpeedViewer; if it has no data the viewer is
 * dropped and the caller is told through the ref flag. Each render-size change and each toolbar
 * button click goes through SetViewMode. SetViewMode uses LastViewMode and ViewMode to decide
 * whether to apply zoom-out or restore the default layout. Zooming out swaps the rulers' visuals
 * for zoomed-out caches and keeps the originals so the default layout can put them back.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.Modules.DataViewer.CustomControls.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Views;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts;
using Fenmerex.OFV.Resources;
using RulerTypes = Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
    /// <summary>
    /// T only chooses the range type; an instance of it is made through Activator in the
    /// constructor, so T needs a public parameterless constructor or construction fails at run
    /// time.
    /// </summary>
    public class SpeedViewerHost<T> : ContentControl, ISpeedViewerHost, IViewerHost where T : ISpeedViewerType
    {
        private readonly SpeedViewerDialogView _parentDialog;

        private SpeedViewer _svhSpeedViewer;

        public SpeedViewerHost(ISpeedViewerPageModel model, SpeedViewerDialogView parentDialog, ref bool hasNotData)
        {
            _parentDialog = parentDialog; // The WPF Dialog that this object is loaded in;
            MaxHeight = 760;
            // The three flags start false so that the first resize seen in each window state
            // records its height once.
            sizeChanged = false; // We need to track real resize events for dynamically setting DataGrid MaxHeights;
            maxDimensionsSet = false; // Stop the maximized resize event from firing on every resize - We only need once;
            minDimensionsSet = false; // Stop the restored-down resize event from firing on every resize - We only need once;
            this.EntityId = model.EntityId;
            this.VRN = model.Registration;
            this.VIN = model.Vin;
            this.VehicleNationResKey = model.VehicleNationResKey.Translate();

            DateTime mDate = model.FromDate;
            // Drops seconds and milliseconds from the start, so a FromDate of 10:15:42.300 gives a
            // StartDate of 10:15:00, while the type instance below keeps the untruncated FromDate
            // as its StartTime.
            this.StartDate = mDate.Subtract(new TimeSpan(0, 0, 0, model.FromDate.Second, model.FromDate.Millisecond));
            this.SpeedViewerTypeInstance = (ISpeedViewerType)Activator.CreateInstance(typeof(T)); this.SpeedViewerTypeInstance.StartTime = model.FromDate;

            // The window length follows the range type, so FiveMins from 10:15:00 ends at
            // 10:20:00; any other range leaves EndDate at its default value.
            switch (this.SpeedViewerTypeInstance.SpeedDataRange)
            {
                case Data.Enums.SpeedDataRange.Day:
                    this.EndDate = this.StartDate.AddDays(1);
                    break;
                case Data.Enums.SpeedDataRange.Hour:
                    this.EndDate = this.StartDate.AddHours(1);
                    break;
                case Data.Enums.SpeedDataRange.FiveMins:
                    this.EndDate = this.StartDate.AddMinutes(5);
                    break;
                default:
                    break;
            }
            // Identity, dates and the type instance are all assigned above, so they are already in
            // place when the SpeedViewer receives this host.
            _svhSpeedViewer = new SpeedViewer(this);

            hasNotData = _svhSpeedViewer.HasNoData;

            LastViewMode = ViewModes.NotSet;

            if (_svhSpeedViewer.HasNoData == false)
            {

                // The toolbar is built only once the viewer raises StackIsLoaded, and only for a
                // viewer that has data.
                SvhSpeedViewer.StackIsLoaded += new SpeedViewer.StackLoaded(LoadViewModeToolbar);
            }
            else
            {
                // With no data the viewer is discarded, so SvhSpeedViewer is null from here on.
                _svhSpeedViewer = null;
            }
        }

        public void ExitWithNoDataWarning()
        {
        }

        public SpeedViewer SvhSpeedViewer
        {
            get { return _svhSpeedViewer; }
            set { _svhSpeedViewer = value; }
        }

        public ISpeedViewerType SpeedViewerTypeInstance { get; private set; }
        public int EntityId { get; private set; }
        public string VRN { get; private set; }
        public string VIN { get; private set; }
        public string VehicleNationResKey { get; private set; }

        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }

        public ViewModes ViewMode { get; set; }

        public ViewModes LastViewMode { get; set; }
        public ViewModes CachedLastViewMode { get; set; }
        public ViewModes CachedViewOption { get; set; }

        /// <summary>
        /// Registered against the closed generic type, so each T gets its own GraphRange
        /// registration.
        /// </summary>
        public static DependencyProperty GraphRangeProperty = DependencyProperty.Register("GraphRange", typeof(string), typeof(SpeedViewerHost<T>));

        public Border ToolbarBorder { get; set; }

        public string GraphRange
        {
            get { return (string)GetValue(GraphRangeProperty); }
            set { SetValue(GraphRangeProperty, value); }
        }

        public static DependencyProperty SpeedViewerWidthProperty = DependencyProperty.Register("SpeedViewerWidth", typeof(double), typeof(SpeedViewerHost<T>));

        public double SpeedViewerWidth
        {
            get { return (double)this.GetValue(SpeedViewerWidthProperty); }
            set { SetValue(SpeedViewerWidthProperty, value); }
        }

        public SpeedViewerDialogView ParentDialog
        {
            get { return _parentDialog; }
        }

        protected override void OnInitialized(EventArgs e)
        {
            // After initialization the viewer becomes this control's content, and the graph range
            // label reads as start and end times, each with day, abbreviated month, year and
            // 24-hour time.
            base.OnInitialized(e);
            // base.Parent is the Window;
            base.Content = SvhSpeedViewer;
            // Set graph range control values;
            this.GraphRange = StartDate.ToString("dd MMM yyyy HH:mm:ss") + " - " + EndDate.ToString("dd MMM yyyy HH:mm:ss");
        }

        /// <summary>
        /// Height in the Normal window state, captured on the first resize in that state only.
        /// </summary>
        private double defaultHeight;

        /// <summary>
        /// Height in the Maximized window state, captured on the first resize in that state only.
        /// </summary>
        private double maxHeight;

        private bool maxDimensionsSet;
        private bool minDimensionsSet;

        /// <summary>
        /// Stored on every layout with data, so toolbar clicks size against the latest render
        /// size.
        /// </summary>
        private SizeChangedInfo lastRenderSizeInfo;

        private bool sizeChanged;

        private ViewModeToolbar ViewModeToolbar;

        /// <summary>
        /// Child count of the ruler being cached, reused for the hour ruler and then the value
        /// ruler.
        /// </summary>
        private int _iCurrRulerLineCount;

        /// <summary>
        /// Original hour-ruler visuals kept while zoomed out, so the default layout can rebuild the
        /// ruler from them.
        /// </summary>
        private Visual[] _speedHourRulerCache;

        private RulerVisualHost<RulerTypes.SpeedHourRuler> _speedHourRulerVisualHost;

        /// <summary>
        /// Original value-ruler visuals kept while zoomed out, so the default layout can rebuild
        /// the ruler from them.
        /// </summary>
        private Visual[] _speedValueRulerCache;

        private RulerVisualHost<RulerTypes.SpeedValueRuler> _speedValueRulerVisualHost;

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);


            if ((this.ParentDialog.WindowState == WindowState.Maximized) && (maxDimensionsSet == false))
            {
                maxHeight = sizeInfo.NewSize.Height;
                maxDimensionsSet = true;
            }
            else if ((this.ParentDialog.WindowState == WindowState.Normal) && (minDimensionsSet == false))
            {
                defaultHeight = sizeInfo.NewSize.Height;
                minDimensionsSet = true;
            }
            // If the speedviewer has data...;
            if (_svhSpeedViewer.HasNoData == false)
            {
                // The first layout with data forces the Default mode and records its size; later
                // resizes reapply ViewMode, which SetViewMode resets to Default after every call.
                if (this.LastViewMode == ViewModes.NotSet)
                {
                    SetViewMode(ViewModes.Default, sizeInfo);
                    lastRenderSizeInfo = sizeInfo;
                    this.LastViewMode = ViewModes.Default;
                }
                else
                {
                    SetViewMode(this.ViewMode, sizeInfo);
                    lastRenderSizeInfo = sizeInfo;
                }
            }
        }

        public void HookUpViewModeToolbar(ViewModeToolbar viewModeToolbar)
        {
            // Every child of the toolbar is cast to Button, so a child of any other type throws
            // here.
            foreach (Control Child in viewModeToolbar.Children)
            {
                ((Button)Child).Click += OnViewModeChanged;
            }
        }

        // Everything is handled in one method. Not the cleanest solution, but the easiest to follow for now.
        public void OnViewModeChanged(object sender, EventArgs e)
        {
            Button ViewModeBtn = (Button)sender;
            // Convert the name of the ViewModeBtn Button into the VievModes enum.
            // This is used by the SetViewMode method to determine what to do.
            ViewModes viewOption;
            // The clicked button's Name is parsed into ViewModes ignoring case; a name matching no
            // member leaves the mode unchanged.
            if (Enum.TryParse(ViewModeBtn.Name, true, out viewOption))
            {
                this.ViewMode = viewOption;

                // Uses the render info that contains the size of the UserControl that contains the Graph;
                SetViewMode(viewOption, lastRenderSizeInfo);
            }
        }

        public void LoadViewModeToolbar()
        {
            // The toolbar is always created, so SetViewMode can set its Visibility for the Hour
            // range even before it is shown.
            this.ViewModeToolbar = new ViewModeToolbar(this);
            ViewModeToolbar.Margin = new Thickness(0, 0, 5, -10);

            // It is placed into ToolbarBorder only at run time and only for the Hour range, and
            // ToolbarBorder must already be set by then.
            if (DesignerProperties.GetIsInDesignMode(this) == false && SvhSpeedViewer.SpeedDataRange == Data.Enums.SpeedDataRange.Hour)
            {
                ToolbarBorder.Child = ViewModeToolbar;
            }
        }
        

        // Change the size of the speed vehicle graph and the scrollviewer containing the speeed records.
        public void SetViewMode(ViewModes viewOption, SizeChangedInfo renderSizeInfo)
        {
            ViewModes LastRecordedViewMode = ViewModes.Default;
            // The mode in force before this call and the mode requested are kept for other code to
            // read.
            this.CachedLastViewMode = this.LastViewMode;
            this.CachedViewOption = viewOption;

            // The 30 leaves room for padding and border; a render width of 1500 gives 1470.
            double totalWidth = renderSizeInfo.NewSize.Width - 30;

            var dialog = ParentDialog;
            double totalHeight = ((Panel)dialog.Content).ActualHeight;

            // Prevent Zooming if already zoomed;
            if (this.LastViewMode != ViewModes.Default || viewOption == ViewModes.ZoomIn)
            {
                viewOption = ViewModes.Default;
            }

            // Need to resize the viewbox stretch to what we want;
            SvhSpeedViewer.GraphViewbox.Stretch = Stretch.Uniform;

            // This lets us click on the Scrollbar;
            Panel.SetZIndex(SvhSpeedViewer.GraphScrollViewer, 2);

            switch (viewOption)
            {
                case ViewModes.ZoomIn:
                    {
                        // Set the size of the vehicle speed;
                        SvhSpeedViewer.GraphViewboxBorderHeight = double.NaN;
                        SvhSpeedViewer.GraphViewboxBorderWidth = renderSizeInfo.NewSize.Width;
                        if (ParentDialog.WindowState == WindowState.Maximized)
                        {
                            SvhSpeedViewer.GraphBorderHeight = (renderSizeInfo.NewSize.Height - 400) / 2;
                        }
                        else
                        {
                            SvhSpeedViewer.GraphBorderHeight = (renderSizeInfo.NewSize.Height) - 200;
                        }
                        SvhSpeedViewer.GraphBorderWidth = renderSizeInfo.NewSize.Width / 2;
                        SvhSpeedViewer.GraphHeight = double.NaN;
                        SvhSpeedViewer.GraphWidth = double.NaN;
                        // Set the size of the ScrollViewer;
                        SvhSpeedViewer.SpeedRecordsWidth = (renderSizeInfo.NewSize.Width * 2);
                        SvhSpeedViewer.SetSpeedRecordsMaxHeight(viewOption);

                        LastRecordedViewMode = ViewModes.ZoomIn;
                    }
                    break;
                case ViewModes.ZoomOut:
                    {
                        // With a totalWidth of 1470, the viewer width is 1470 minus 2 × 15, which
                        // gives 1440, capped to 1200; the borders and graph below use the uncapped
                        // 1440.
                        SpeedViewerWidth = GetRenderWidth(totalWidth, 15, 1200);
                        SvhSpeedViewer.MainBorder.Width = GetRenderWidth(totalWidth, 15);
                        SvhSpeedViewer.GraphBorderWidth = GetRenderWidth(totalWidth, 15);
                        SvhSpeedViewer.GraphWidth = GetRenderWidth(totalWidth, 15);

                        _speedHourRulerVisualHost = (RulerVisualHost<RulerTypes.SpeedHourRuler>)SpeedViewerTypeInstance.TimeRuler;
                        // The current hour-ruler visuals are copied out before the ruler is
                        // cleared and given its zoomed-out set, so the default branch can put them
                        // back.
                        _iCurrRulerLineCount = _speedHourRulerVisualHost.RulerType.Ruler.Children.Count;
                        _speedHourRulerCache = new Visual[this._iCurrRulerLineCount];
                        _speedHourRulerVisualHost.RulerType.Ruler.Children.CopyTo(_speedHourRulerCache, 0);
                        _speedHourRulerVisualHost.RulerType.Ruler.Children.Clear();
                        _speedHourRulerVisualHost.RulerType.Ruler.Children = _speedHourRulerVisualHost.RulerType.ZoomedOutHourRulerCache;
                        // Slot 1 of SpeedGraphStack holds the hour ruler's Border, which is
                        // removed and inserted again at the same index.
                        SvhSpeedViewer.SpeedGraphStack.Children.RemoveAt(1);
                        SvhSpeedViewer.SpeedGraphStack.Children.Insert(1, (Border)_speedHourRulerVisualHost.Parent);

                        _speedValueRulerVisualHost = (RulerVisualHost<RulerTypes.SpeedValueRuler>)SpeedViewerTypeInstance.SpeedRuler;
                        _iCurrRulerLineCount = _speedValueRulerVisualHost.RulerType.Ruler.Children.Count;
                        _speedValueRulerCache = new Visual[this._iCurrRulerLineCount];
                        _speedValueRulerVisualHost.RulerType.Ruler.Children.CopyTo(_speedValueRulerCache, 0);
                        _speedValueRulerVisualHost.RulerType.Ruler.Children.Clear();
                        _speedValueRulerVisualHost.RulerType.Ruler.Children = _speedValueRulerVisualHost.RulerType.ZoomedOutValueRulerCache;
                        // The value ruler host is detached and reattached to its border after its
                        // children are replaced.
                        SvhSpeedViewer.SpeedRulerBorder.Child = null;
                        SvhSpeedViewer.SpeedRulerBorder.Child = _speedValueRulerVisualHost;

                        // The layout is updated after the ruler swap and before the graph is sized
                        // to the zoomed-out width.
                        SvhSpeedViewer.UpdateLayout();

                        SvhSpeedViewer.GraphViewboxBorderHeight = double.NaN;
                        SvhSpeedViewer.GraphViewboxBorderWidth = GetRenderWidth(totalWidth, 15);
                        SvhSpeedViewer.GraphBorderHeight = double.NaN;
                        SvhSpeedViewer.GraphBorderWidth = double.NaN;
                        // width = total width of control -30 (the padding + border of the speed graph viewer content)
                        SvhSpeedViewer.SpeedRecordsWidth = this.SpeedViewerWidth - 30;
                        SvhSpeedViewer.SetSpeedRecordsMaxHeight(viewOption);
                        LastRecordedViewMode = ViewModes.ZoomOut;
                    }
                    break;
                default:
                    { // If the trace zoom is currently Hour/Zoom Out;
                        // Rulers are restored only when coming back from ZoomOut, because only
                        // that branch fills the caches.
                        if (LastViewMode == ViewModes.ZoomOut)
                        {
                            if (SvhSpeedViewer.TimeRuler is RulerVisualHost<RulerTypes.SpeedHourRuler>)
                            {
                                // A new collection is built and refilled from the cached visuals,
                                // undoing the zoomed-out swap.
                                _speedHourRulerVisualHost.RulerType.Ruler.Children = new VisualCollection(new DrawingVisual());
                                foreach (Visual visual in _speedHourRulerCache)
                                {
                                    _speedHourRulerVisualHost.RulerType.Ruler.Children.Add(visual);
                                }
                                SvhSpeedViewer.SpeedGraphStack.Children.RemoveAt(1);
                                SvhSpeedViewer.SpeedGraphStack.Children.Insert(1, (Border)_speedHourRulerVisualHost.Parent);

                                _speedValueRulerVisualHost.RulerType.Ruler.Children = new VisualCollection(new DrawingVisual());
                                foreach (Visual visual in _speedValueRulerCache)
                                {
                                    _speedValueRulerVisualHost.RulerType.Ruler.Children.Add(visual);
                                }
                                SvhSpeedViewer.SpeedRulerBorder.Child = null;
                                SvhSpeedViewer.SpeedRulerBorder.Child = _speedValueRulerVisualHost;
                            }


                        }
                        SvhSpeedViewer.GraphViewboxBorderHeight = double.NaN;
                        SvhSpeedViewer.GraphViewboxBorderWidth = GetRenderWidth(totalWidth, 15);
                        // The default layout shows the graph unscaled, overriding the Uniform
                        // stretch set above.
                        SvhSpeedViewer.GraphViewbox.Stretch = Stretch.None;
                        SvhSpeedViewer.GraphHeight = double.NaN;
                        SvhSpeedViewer.GraphBorderHeight = double.NaN;

                        // If the window is maximized, we need the TraceWidth variable to be 1200
                        if (ParentDialog.WindowState == WindowState.Maximized)
                        {
                            // When maximized, the width is capped at 1200 and the graph is kept
                            // left-aligned; the smaller offsets below leave room for padding,
                            // border and margins.
                            SpeedViewerWidth = GetRenderWidth(totalWidth, 15, 1200);
                            SvhSpeedViewer.MainBorder.Width = SpeedViewerWidth;
                            SvhSpeedViewer.GraphBorderWidth = SpeedViewerWidth - 30; // The 30 is a hardcoded number representing padding, border and margins of the speed viewer container;
                            SvhSpeedViewer.GraphViewboxBorderWidth = SpeedViewerWidth - 30;
                            SvhSpeedViewer.GraphBorder.HorizontalAlignment = HorizontalAlignment.Left;
                            SvhSpeedViewer.SpeedRecordsWidth = SpeedViewerWidth - 32;

                            SvhSpeedViewer.SetSpeedRecordsMaxHeight(viewOption);
                            if (SvhSpeedViewer.SpeedDataRange == Data.Enums.SpeedDataRange.Hour)
                            {
                                this.ViewModeToolbar.Visibility = System.Windows.Visibility.Visible;
                            }
                        }
                        else
                        {
                            // In the Normal window state the full render width is used, and the
                            // toolbar is hidden for the Hour range.
                            SpeedViewerWidth = renderSizeInfo.NewSize.Width;
                            SvhSpeedViewer.MainBorder.Width = SpeedViewerWidth;
                            SvhSpeedViewer.GraphBorderWidth = SpeedViewerWidth - 10;
                            SvhSpeedViewer.SetSpeedRecordsMaxHeight(viewOption);
                            SvhSpeedViewer.SpeedRecordsWidth = SpeedViewerWidth - 12;

                            if (SvhSpeedViewer.SpeedDataRange == Data.Enums.SpeedDataRange.Hour)
                            {
                                this.ViewModeToolbar.Visibility = System.Windows.Visibility.Collapsed;
                            }
                        }
                        // Set the size of the vehicle speed;
                        SvhSpeedViewer.GraphViewboxBorderHeight = double.NaN;
                        SvhSpeedViewer.GraphViewboxBorderWidth = SpeedViewerWidth;

                        LastRecordedViewMode = ViewModes.Default;
                    }
                    break;
            }

            // ViewMode goes back to Default, so the next resize lays out the default view, and
            // LastViewMode records the mode just applied for the next click.
            this.ViewMode = ViewModes.Default;
            this.LastViewMode = LastRecordedViewMode;
        }

        /// <summary>
        /// Padding is taken from both sides, and a maxWidth of zero or less means no cap: (800, 15)
        /// gives 770, and (1470, 15, 1200) gives 1200.
        /// </summary>
        private double GetRenderWidth(double containerWidth, double padding = 0, double maxWidth = 0)
        {
            double totalWidth = containerWidth - (padding * 2);
            if (maxWidth > 0)
            {
                totalWidth = totalWidth > maxWidth ? maxWidth : totalWidth;
            }

            return totalWidth;
        }

        public void Dispose()
        {
            // We have to dispose of the SpeedViewer, otherwise, it will cause 
            // an ObjectDisposedException when trying to open a new SpeedViewer
            SvhSpeedViewer = null;
        }
    }
}
