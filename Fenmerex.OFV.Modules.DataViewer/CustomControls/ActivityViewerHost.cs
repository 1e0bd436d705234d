/*
 * Hosts a collection of per-day activity viewers in a templated content control and sizes them
 * from the parent dialog's size changes. The constructor builds the collection only outside design
 * mode and only with a start date after DateTime.MinValue. It drops the collection and reports
 * hasData false when the collection holds no data. OnApplyTemplate finds the HostStack part,
 * creates the view-mode toolbar and controller, and fills HostStack with the collection's scroll
 * viewer and a hidden panel. ResizeViewer derives seven-day and per-day sizes and stores the size
 * change so view-mode clicks can replay it. Printing helpers empty and refill the collection's
 * children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Caliburn.Micro;
using Microsoft.Practices.Unity;

using Fenmerex.OFV.Modules.DataViewer.CustomControls.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Enums;
using static Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.ViewerActivity;
using Fenmerex.OFV.Modules.DataViewer.Printing.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.Views;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
    {
    public class ActivityViewerHost : ContentControl, IViewerHost, IPrintDocumentSource
        {
        /// <summary>
        /// Found by name in OnApplyTemplate and null until then, so ResizeViewer, SetMaximisedWidth
        /// and SetStandardWidth must run only after the template is applied.
        /// </summary>
        private StackPanel _hostStack;
        /// <summary>
        /// Null with the parameterless constructor, in design mode, when StartDate is
        /// DateTime.MinValue, or when the built collection reports no data.
        /// </summary>
        private ActivityDayViewerCollection advCol;
        /// <summary>
        /// Dialog width minus 30 from the latest ResizeViewer call, applied by SetMaximisedWidth;
        /// it is 0 until ResizeViewer has run.
        /// </summary>
        private double _currentMaxSevenDayWidth;
        /// <summary>
        /// Last non-null size change given to ResizeViewer; a call with null, as OnViewModeChanged
        /// makes, reuses it, so one real size change must come first.
        /// </summary>
        private SizeChangedInfo _lastDialogSizeChange;

        public ActivityViewerHost()
            {
            }

        /// <summary>
        /// hasData is only ever cleared here, never set to true, so the caller must initialise it
        /// to true and treat false as the collection reporting no data.
        /// </summary>
        public ActivityViewerHost(EntityDataType typeOfEntity,  long entityId, CardSlots dataSlot, DateTime startDate,
                                  int numberOfDays, bool allData, ActivityViewerDialogView parentDialog, ref bool hasData)
            {
            EntityType = typeOfEntity;
            EntityId = entityId;
            DataSlot = (int)dataSlot;
            StartDate = startDate;
            NumberOfDays = numberOfDays;
            AllData = allData;
            ParentDialog = parentDialog;
            // While LastViewMode stays at Default, any non-default ViewMode takes ResizeViewer's
            // outer else branch and gets the full dialog width.
            LastViewMode = ViewModes.Default;
            if (!DesignerProperties.GetIsInDesignMode(this) && StartDate > DateTime.MinValue)
                {
                advCol = new ActivityDayViewerCollection(StartDate, this);
                if (advCol.CollectionHasData == false)
                    {
                    advCol = null;
                    hasData = false;
                    }
                }

            }

        #region IActivityViewerHost Implementation
        public ViewModeToolbar ViewModeToolbar { get; set; }

        /// <summary>
        /// Starts false; each ResizeViewer call sets it true, except when the parent is maximised,
        /// the first branch is taken and maxDisplayWidthRequired is false.
        /// </summary>
        public bool IsMaxDisplayWidth { get; private set; }

        public Border ToolbarBorder { get; set; }

        #endregion



        #region Public Properties

        public EntityDataType EntityType { get; private set; }

        public long EntityId { get; private set; }

        public int DataSlot { get; private set; }

        public DateTime StartDate { get; private set; }

        public int NumberOfDays { get; private set; }

        public bool AllData { get; private set; }



        public ActivityViewerDialogView ParentDialog { get; set; }

        public ViewModes ViewMode { get; set; }

        public ViewModes LastViewMode { get; set; }

        public ViewModeController ViewModeController { get; set; }

        public SizeChangedInfo LastSizeChanged { get; private set; }

        /// <summary>
        /// New dialog width over previous width, or 1 when the previous width is within 0.5 of
        /// zero, which avoids a division by zero: 0 to 800 gives 1, 900 to 1000 gives about 1.111.
        /// </summary>
        public double XResizeRatio { get; set; }

        public double YResizeRatio { get; set; }
        #endregion

        #region Public Dependency Properties

        /// <summary>
        /// Every dependency property here is registered without metadata, so each starts at its
        /// type's default: null for the collection, Stretch.None for Stretch, and 0 for the sizes.
        /// </summary>
        public static DependencyProperty ActivityViewerCollectionProperty;
        public ActivityDayViewerCollection ActivityViewerCollection
            {
            get { return (ActivityDayViewerCollection)GetValue(ActivityViewerCollectionProperty); }
            set { SetValue(ActivityViewerCollectionProperty, value); }
            }

        public static DependencyProperty StretchProperty;
        public Stretch Stretch
            {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
            }

        public static DependencyProperty SevenDayHeightProperty;
        public double SevenDayHeight
            {
            get { return (double)GetValue(SevenDayHeightProperty); }
            set { SetValue(SevenDayHeightProperty, value); }
            }

        public static DependencyProperty SevenDayWidthProperty;
        public double SevenDayWidth
            {
            get { return (double)GetValue(SevenDayWidthProperty); }
            set { SetValue(SevenDayWidthProperty, value); }
            }

        /// <summary>
        /// Registered under the names DayHeight and DayWidth, so bindings and styles use those
        /// names, not the field names.
        /// </summary>
        public static DependencyProperty GridRowHeightProperty;
        public double DayHeight
            {
            get { return (double)GetValue(GridRowHeightProperty); }
            set { SetValue(GridRowHeightProperty, value); }
            }

        public static DependencyProperty GridCentreColumnWidthProperty;
        public double DayWidth
            {
            get { return (double)GetValue(GridCentreColumnWidthProperty); }
            set { SetValue(GridCentreColumnWidthProperty, value); }
            }

        #endregion


        #region Static Constructor

        /// <summary>
        /// The default style key makes WPF look up a style for this type, whose template must
        /// contain a StackPanel named HostStack for OnApplyTemplate to find.
        /// </summary>
        static ActivityViewerHost()
            {
            ActivityViewerCollectionProperty = DependencyProperty.Register("ActivityViewerCollection", typeof(ActivityDayViewerCollection),
                                              typeof(ActivityViewerHost));

            StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch),
                                              typeof(ActivityViewerHost));

            SevenDayHeightProperty = DependencyProperty.Register("SevenDayHeight", typeof(double),
                                              typeof(ActivityViewerHost));


            SevenDayWidthProperty = DependencyProperty.Register("SevenDayWidth", typeof(double),
                                              typeof(ActivityViewerHost));


            GridRowHeightProperty = DependencyProperty.Register("DayHeight", typeof(double),
                                     typeof(ActivityViewerHost));
            GridCentreColumnWidthProperty = DependencyProperty.Register("DayWidth", typeof(double),
                                     typeof(ActivityViewerHost));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityViewerHost),
                        new FrameworkPropertyMetadata(typeof(ActivityViewerHost)));
            }
        #endregion

         #region Internal Public Methods

        /// <summary>
        /// Example, not maximised: a change from 900 by 600 to 1000 by 700 gives XResizeRatio about
        /// 1.111, SevenDayHeight 575, SevenDayWidth and MaxWidth 970, DayHeight 100 and DayWidth
        /// about 833.3. Passing null replays the stored change instead.
        /// </summary>
        public void ResizeViewer(SizeChangedInfo dialogSizeInfo = null, bool maxDisplayWidthRequired = true)
            {
            var isSizeChangeOnly = dialogSizeInfo != null;

            if (dialogSizeInfo == null)
                {
                dialogSizeInfo = _lastDialogSizeChange;
                }
            else
                {
                _lastDialogSizeChange = dialogSizeInfo;
                }
            double newDialogWidth, newDialogHeight, prevDialogWidth, prevDialogHeight;
            newDialogWidth = dialogSizeInfo.NewSize.Width;
            newDialogHeight = dialogSizeInfo.NewSize.Height;
            _currentMaxSevenDayWidth = newDialogWidth - 30;
            prevDialogWidth = dialogSizeInfo.PreviousSize.Width;
            prevDialogHeight = dialogSizeInfo.PreviousSize.Height;

            XResizeRatio = Math.Abs(prevDialogWidth - 0) > 0.5 ? newDialogWidth / prevDialogWidth : 1;
            YResizeRatio = Math.Abs(prevDialogHeight - 0) > 0.5 ? newDialogHeight / prevDialogHeight : 1;

            // A 100-high dialog gives -25 here, which the next line clamps to 0.
            SevenDayHeight = dialogSizeInfo.NewSize.Height - 125;
            SevenDayHeight = SevenDayHeight < 0 ? 0 : SevenDayHeight;

            // Entered in Default mode, or once LastViewMode holds a non-default mode; otherwise
            // the outer else uses the full dialog width minus 30.
            if (ViewMode == ViewModes.Default || LastViewMode != ViewModes.Default)
                {
                // The header's current MaxWidth is read before being capped at 920, so a header
                // already at 920 gives 915; swapping the two steps would always give 915.
                if (ParentDialog.WindowState == WindowState.Maximized && !maxDisplayWidthRequired)
                    {
                    SevenDayWidth = ParentDialog.HeaderBorder.MaxWidth - 5;
                    SevenDayWidth = SevenDayWidth < 0 ? 0 : SevenDayWidth;
                    ParentDialog.HeaderBorder.MaxWidth = 910 + 10;
                    ParentDialog.HeaderBorder.Margin = new Thickness(0, 0, 0, 0);
                    Margin = new Thickness(0, 0, 0, 0);
                    IsMaxDisplayWidth = false;
                    }
                else
                    {
                    SevenDayWidth = dialogSizeInfo.NewSize.Width -30;
                    SevenDayWidth = SevenDayWidth < 0 ? 0 : SevenDayWidth;
                    if (ParentDialog.WindowState == WindowState.Maximized)
                        {
                        ParentDialog.HeaderBorder.Margin = new Thickness(-15, 0, 0, 0);
                        Margin = new Thickness(2, 0, 0, 0);
                        }
                    IsMaxDisplayWidth = true;
                    }
                }
            else
                {
                SevenDayWidth = dialogSizeInfo.NewSize.Width - 30;
                SevenDayWidth = SevenDayWidth < 0 ? 0 : SevenDayWidth;
                if (ParentDialog.WindowState == WindowState.Maximized)
                    {
                    ParentDialog.HeaderBorder.Margin = new Thickness(-15, 0, 0, 0);
                    Margin = new Thickness(2, 0, 0, 0);
                    }
                IsMaxDisplayWidth = true;
                }
            // MaxWidth never falls below 915: a SevenDayWidth of 600 still gives 915, one of 970
            // gives 970.
            MaxWidth = SevenDayWidth < 915 ? 915 : SevenDayWidth;
            MinHeight = SevenDayHeight;
            HostStack.MinWidth = SevenDayWidth;
            HostStack.MaxHeight = dialogSizeInfo.NewSize.Height - 125;
            // Uses the whole dialog height, not SevenDayHeight: a 700-high dialog gives 100 per
            // day.
            DayHeight = newDialogHeight / 7;
            DayWidth = 750 * XResizeRatio;
            // ViewModeController is created in OnApplyTemplate, another reason this method needs
            // the template applied first.
            ViewModeController.SetViewMode(ViewMode);
            LastSizeChanged = dialogSizeInfo;

            if (isSizeChangeOnly == false)
                {
                foreach (ActivityDayViewer day in advCol.Children)
                    {
                    }
                }

            UIChildHeight = DayHeight;
            UIChildWidth = DayWidth;
            }

        /// <summary>
        /// SetMaximisedWidth uses the unclamped dialog width minus 30 from the last ResizeViewer;
        /// SetStandardWidth returns to the clamped SevenDayWidth.
        /// </summary>
        public void SetMaximisedWidth()
            {
            MaxWidth = _currentMaxSevenDayWidth;
            HostStack.MinWidth = _currentMaxSevenDayWidth;
            }

        public void SetStandardWidth()
            {
            MaxWidth = SevenDayWidth;
            HostStack.MinWidth = SevenDayWidth;
            }
        #endregion

        #region Helpers
        /// <summary>
        /// Does nothing, not even base.OnApplyTemplate, in design mode or without a start date.
        /// ToolbarBorder must be set before this runs, since the new toolbar is placed into it.
        /// </summary>
        public override void OnApplyTemplate()
            {
            if (!DesignerProperties.GetIsInDesignMode(this) && StartDate > DateTime.MinValue)
                {
                _hostStack = (StackPanel)Template.FindName("HostStack", this);
                base.OnApplyTemplate();

                ActivityViewerCollection = advCol;

                ViewModeToolbar = new ViewModeToolbar(this);

                ViewModeController = new ViewModeController(advCol, advCol.MainViewBox);

                ToolbarBorder.Child = ViewModeToolbar;
                // HostStack must start empty. The scroll viewer becomes child 0 and the hidden
                // panel child 1, which the loop below casts, so these adds must stay in this
                // order.
                HostStack.Children.Add(advCol.MainScrollViewer);
                HostStack.Children.Add(new StackPanel { Visibility = Visibility.Hidden });

                for (var i = 0; i < 7; i++)
                    {
                    ((StackPanel)HostStack.Children[1]).Children.Add(new Border());
                    }
                }
            }

        /// <summary>
        /// Each toolbar child must be a Button or the cast throws. Hooking the same toolbar twice
        /// adds the handler twice, so each click runs OnViewModeChanged twice.
        /// </summary>
        public void HookUpViewModeToolbar(ViewModeToolbar viewModeToolbar)
            {
            foreach (Control control in viewModeToolbar.Children)
                {
                ((Button)control).Click += OnViewModeChanged;
                }
            }

        /// <summary>
        /// The button's Name is parsed case-insensitively as a ViewModes value. A name matching no
        /// mode leaves ViewMode unchanged and skips the resize; otherwise the stored size change is
        /// replayed with maxDisplayWidthRequired true.
        /// </summary>
        public void OnViewModeChanged(object sender, EventArgs e)
            {
            var button = (Button)sender;
            ViewModes parseResult;
            if (Enum.TryParse(button.Name, true, out parseResult))
                {
                ViewMode = parseResult;
                ResizeViewer(null, maxDisplayWidthRequired: true);
                }
            }
         #endregion

        #region ViewerHost Implementation

        public IList<FrameworkElement> UIChildrenCharts { get; set; }
        public FrameworkElement UIParent { get; set; }
        public double UIChildWidth { get; set; }
        public double UIChildHeight { get; set; }
        public ActivityViewerMode ActivityViewerMode { get; set; }
        public StackPanel HostStack
            {
            get { return _hostStack; }
            }
        #endregion

        #region Printing
        /// <summary>
        /// Pairs with RestoreChartVisualsCollection, which refills the children from
        /// UIChildrenCharts; those entries must be ActivityDayViewer instances or its cast throws.
        /// </summary>
        public void AquireChartVisualsCollection()
            {
            advCol.Children.Clear();
            }

        public void RestoreChartVisualsCollection()
            {
            foreach (Visual dayChart in UIChildrenCharts)
                {
                advCol.Children.Add((ActivityDayViewer)dayChart);
                }
            }

        /// <summary>
        /// For each zoomed day, replaces the entry at its DayIndex in the seven-day host's
        /// UIChildrenCharts with the viewer stored for that index in ActivityDayViewerDict, keeping
        /// the list length. Days missing from the dictionary are left as they are, and DayIndex
        /// must be a valid list position.
        /// </summary>
        public void UnZoomChartsForPrint()
            {
            foreach (ActivityDayViewer day in ActivityViewerCollection.AdvCol)
                {
                // A zoom start on or before 1 January 1970, such as DateTime.MinValue, counts as
                // not zoomed and the day is skipped.
                if (day.Chart.ZoomActivitiesStartDate > new DateTime(1970, 1, 1))
                    {
                    if (ActivityViewerCollection.ActivityDayViewerDict.ContainsKey(day.DayIndex))
                        {
                        ActivityViewerCollection.SevenDayActivityViewerHost.UIChildrenCharts.RemoveAt(day.DayIndex);
                        ActivityViewerCollection.SevenDayActivityViewerHost.UIChildrenCharts.Insert(day.DayIndex, ActivityViewerCollection.ActivityDayViewerDict[day.DayIndex]);
                        }
                    }
                }
            }
        #endregion
        }
    }
