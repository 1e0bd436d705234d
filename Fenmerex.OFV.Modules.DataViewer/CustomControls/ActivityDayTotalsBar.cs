/*
 * Holds a day's activity totals, start and end details and a warning visibility as bindable
 * properties of a templated WPF control, and passes clicks and selections from named template
 * docks into one OnCommandEvent. OnApplyTemplate raises TemplateIsLoading, caches the named
 * DockPanels and the default-printer CheckBox, shows or collapses the zoom summary and print docks
 * from IsZoomed and IsSevenDayZoomOut, then routes Button clicks, RadioButton checks and CheckBox
 * toggles to EventAggr. SetChartTypeDetailsVis and the show/hide methods use those template parts,
 * so they need the template to have been applied first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
    public class ActivityDayTotalsBar : Control
    {
        #region FIELDS

        /// <summary>
        /// Raised from OnApplyTemplate before any template part is looked up; it is invoked
        /// directly, so a handler must be attached before the template is applied or the call
        /// throws.
        /// </summary>
        public delegate void TemplateLoading();
        public event TemplateLoading TemplateIsLoading;

        /// <summary>
        /// Single outlet for every hooked template control, with the firing Button, RadioButton or
        /// CheckBox as sender; it is also invoked directly, so a handler must be attached before
        /// any hooked control fires.
        /// </summary>
        public delegate void CommandEvent(object sender, EventArgs e);
        public event CommandEvent OnCommandEvent;

        /// <summary>
        /// Registered without metadata, so each property starts at its type's default:
        /// DateTime.MinValue for the dates, null for the strings and Visibility.Visible for
        /// InfringementWarningVisibility.
        /// </summary>
        public static DependencyProperty DateProperty =
            DependencyProperty.Register("Date", typeof(DateTime), typeof(ActivityDayTotalsBar));
        
        public static DependencyProperty DriverCrewRadioGroupProperty =
            DependencyProperty.Register("DriverCrewRadioGroup", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty DriveTotalProperty =
            DependencyProperty.Register("DriveTotal", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty AvailableTotalProperty =
            DependencyProperty.Register("AvailableTotal", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty OtherWorkTotalProperty =
            DependencyProperty.Register("OtherWorkTotal", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty BreakTotalProperty =
            DependencyProperty.Register("BreakTotal", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty RestTotalProperty =
            DependencyProperty.Register("RestTotal", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty OutOfScopeTotalProperty =
            DependencyProperty.Register("OutOfScopeTotal", typeof(string), typeof(ActivityDayTotalsBar));

        public static DependencyProperty StartTimeProperty =
            DependencyProperty.Register("StartTime", typeof(DateTime), typeof(ActivityDayTotalsBar));
        public static DependencyProperty StartLocationProperty =
            DependencyProperty.Register("StartLocation", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty EndLocationProperty =
            DependencyProperty.Register("EndLocation", typeof(string), typeof(ActivityDayTotalsBar));

        public static DependencyProperty StartLocationLabelProperty =
            DependencyProperty.Register("StartLocationLabel", typeof(string), typeof(ActivityDayTotalsBar));
        public static DependencyProperty EndLocationLabelProperty =
            DependencyProperty.Register("EndLocationLabel", typeof(string), typeof(ActivityDayTotalsBar));

        public static DependencyProperty InfringementWarningVisibilityProperty =
            DependencyProperty.Register("InfringementWarningVisibility", typeof(Visibility), typeof(ActivityDayTotalsBar));

        /// <summary>
        /// Cached by OnApplyTemplate and null until then; the show/hide methods depend on
        /// zoomSummaryNotifyDock and zoomPrintDock being set.
        /// </summary>
        DockPanel driverCrewOptionDock;
        DockPanel driverCrewOptionZoomDock;
        DockPanel zoomSummaryNotifyDock;
        DockPanel zoomPrintDock;
        CheckBox chkDefaultPrinter;

        DockPanel infoButtonsDock;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Plain CLR properties: OnApplyTemplate reads them once, so set them before the template
        /// is applied, while SetChartTypeDetailsVis reads IsZoomed again on each call.
        /// </summary>
        public bool IsZoomed { get; set; }
        public bool IsSevenDayZoomOut { get; set; }

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        public string DriverCrewRadioGroup
        {
            get { return (string)GetValue(DriverCrewRadioGroupProperty); }
            set { SetValue(DriverCrewRadioGroupProperty, value); }
        }
        public string DriveTotal
        {
            get { return (string)GetValue(DriveTotalProperty); }
            set { SetValue(DriveTotalProperty, value); }
        }
        public string AvailableTotal
        {
            get { return (string)GetValue(AvailableTotalProperty); }
            set { SetValue(AvailableTotalProperty, value); }
        }
        public string OtherWorkTotal
        {
            get { return (string)GetValue(OtherWorkTotalProperty); }
            set { SetValue(OtherWorkTotalProperty, value); }
        }
        public string BreakTotal
        {
            get { return (string)GetValue(BreakTotalProperty); }
            set { SetValue(BreakTotalProperty, value); }
        }
        public string RestTotal
        {
            get { return (string)GetValue(RestTotalProperty); }
            set { SetValue(RestTotalProperty, value); }
        }
        public string OutOfScopeTotal
        {
            get { return (string)GetValue(OutOfScopeTotalProperty); }
            set { SetValue(OutOfScopeTotalProperty, value); }
        }

        public DateTime StartTime
        {
            get { return (DateTime)GetValue(StartTimeProperty); }
            set { SetValue(StartTimeProperty, value); }
        }
        public string StartLocation
        {
            get { return (string)GetValue(StartLocationProperty); }
            set { SetValue(StartLocationProperty, value); }
        }
        public string EndLocation
        {
            get { return (string)GetValue(EndLocationProperty); }
            set { SetValue(EndLocationProperty, value); }
        }
        public string StartLocationLabel
        {
            get { return (string)GetValue(StartLocationLabelProperty); }
            set { SetValue(StartLocationLabelProperty, value); }
        }
        public string EndLocationLabel
        {
            get { return (string)GetValue(EndLocationLabelProperty); }
            set { SetValue(EndLocationLabelProperty, value); }
        }
        public Visibility InfringementWarningVisibility
        {
            get { return (Visibility)GetValue(InfringementWarningVisibilityProperty); }
            set { SetValue(InfringementWarningVisibilityProperty, value); }
        }

        public bool UseDefaultPrinter { get; set; }

        #endregion

        public ActivityDayTotalsBar()
        {
            StartLocationLabel = Fleetviewer.LocationStart;
            EndLocationLabel = Fleetviewer.LocationEnd;
        }

        /// <summary>
        /// Acts only for Driver charts; any other chart type leaves both driver/crew docks
        /// untouched. It looks parts up through Template.FindName, so it must run after the
        /// template is applied.
        /// </summary>
        public void SetChartTypeDetailsVis(ViewerActivity.EntityDataType chartType, string driverCrewActivityIndicator)
        {
            // details bar
            if (chartType == ViewerActivity.EntityDataType.Driver)
            {
                var driverDetailsDock = (DockPanel)Template.FindName("DriverCrewDock", this);
                var zoomedDriverDetailsDock = (DockPanel)Template.FindName("DriverCrewDockZoom", this);

                if (!IsZoomed)
                {
                    driverDetailsDock.Visibility = Visibility.Visible;
                    zoomedDriverDetailsDock.Visibility = Visibility.Collapsed;
                }
                else
                {
                    var optDriver = (RadioButton)Template.FindName("optDriverZoom", this);
                    var optCrew = (RadioButton)Template.FindName("optCrewZoom", this);

                    // A null indicator counts as driver, so crew is chosen only for a non-null
                    // value other than Fleetviewer.ofvDriver. OnApplyTemplate hooks Checked on
                    // this dock's radio buttons, so a change here also raises OnCommandEvent.
                    if (driverCrewActivityIndicator == Fleetviewer.ofvDriver || driverCrewActivityIndicator == null)
                    {
                        optDriver.IsChecked = true;
                    }
                    else
                    {
                        optCrew.IsChecked = true;
                    }

                    driverDetailsDock.Visibility = Visibility.Collapsed;
                    zoomedDriverDetailsDock.Visibility = Visibility.Visible;

                    // IsZoomed is true in this branch, so the zoomed dock always ends up disabled:
                    // the selection is shown but the user cannot change it.
                    zoomedDriverDetailsDock.IsEnabled = !IsZoomed;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            TemplateIsLoading();

            // retrieve the driver crew options dock buttons for windows events hook up
            driverCrewOptionDock = (DockPanel)Template.FindName("DriverCrewDock", this);
            driverCrewOptionZoomDock = (DockPanel)Template.FindName("DriverCrewDockZoom", this);
            zoomSummaryNotifyDock = (DockPanel)Template.FindName("ZoomSummaryNotifyDock", this);
            zoomPrintDock = (DockPanel)Template.FindName("ZoomPrintDock", this);
            infoButtonsDock = (DockPanel)Template.FindName("InfoButtonsDock", this);

            // Both docks are shown only for a zoomed view that is not a seven-day zoom-out; every
            // other case collapses them.
            if (IsZoomed && !IsSevenDayZoomOut)
            {
                ShowZoomSummaryNotifyDock();
            }
            else
            {
                HideZoomSummaryNotifyDock();
            }

            // Only direct children of each dock are visited, so controls nested in an inner panel
            // are not hooked. A template lacking one of these names gives a null dock here and the
            // call throws.
            HookUpTemplateControlEvents<Button>(zoomPrintDock);
            HookUpTemplateControlEvents<Button>(infoButtonsDock);

            HookUpTemplateControlEvents<RadioButton>(driverCrewOptionDock);
            HookUpTemplateControlEvents<RadioButton>(driverCrewOptionZoomDock);

            // Checked and Unchecked share EventAggr, so handlers get both directions and can tell
            // them apart by the sender's IsChecked.
            chkDefaultPrinter = (CheckBox)Template.FindName("ChkDefaultPrinter", this);
            chkDefaultPrinter.Checked += EventAggr;
            chkDefaultPrinter.Unchecked += EventAggr;
        }

        /// <summary>
        /// T only selects which event is hooked: if T is Button or a base of Button, Click of
        /// Button children is hooked; otherwise, if T is RadioButton or a base of it such as
        /// ToggleButton, Checked of RadioButton children is hooked. A RadioButton is not a Button,
        /// so the first branch never hooks radio buttons.
        /// </summary>
        public void HookUpTemplateControlEvents<T>(Panel controlContainer)
        {
            Type type = typeof(T);

            foreach (object child in (controlContainer).Children)
            {
                if (type.IsAssignableFrom(typeof(Button)))
                {
                    if (child is Button)
                    {
                        ((Button)child).Click += EventAggr;
                    }
                }
                else if (type.IsAssignableFrom(typeof(RadioButton)))
                {
                    if (child is RadioButton)
                    {
                        ((RadioButton)child).Checked += EventAggr;
                    }
                }
            }
        }

        public void EventAggr(object sender, EventArgs e)
        {
            OnCommandEvent(sender, e);
        }

        /// <summary>
        /// The summary-notify and print docks always change visibility together; both fields come
        /// from OnApplyTemplate, so calling before then throws.
        /// </summary>
        public void ShowZoomSummaryNotifyDock()
        {
            zoomSummaryNotifyDock.Visibility = Visibility.Visible;
            zoomPrintDock.Visibility = Visibility.Visible;
        }

        public void HideZoomSummaryNotifyDock()
        {
            zoomSummaryNotifyDock.Visibility = Visibility.Collapsed;
            zoomPrintDock.Visibility = Visibility.Collapsed;
        }
    }
}
