/*
 * A window that builds and hosts a seven-day activity viewer for one entity and pins its own size
 * to fixed values for each window state. Callers construct it with a title, entity id and dates,
 * then call ShowViewer. ShowViewer builds the host, inserts it into MainStack and shows the window
 * maximised, or disposes the window and returns false when the host has no data. State and size
 * changes swap the Min/Max size limits and forward the new size to the host. Closing publishes
 * CloseWizardMessage through EA unless an earlier path cleared _closeParentWizard.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel.Composition;
    using System.Windows.Media;
    using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
    using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
    using Fenmerex.OFV.Modules.DataViewer.Utils;
    using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
    using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
    using Caliburn.Micro;

    using Fenmerex.OFV.Modules.DataViewer.Printing;
    using Fenmerex.OFV.Modules.DataViewer.Printing.Interfaces;
    using Fenmerex.OFV.Modules.DataViewer.Printing.DocumentTypes;

    using Enums = Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
    using DataModels = Libraries.ActivityViewer.DataModels;
    using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;
    using static Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.ViewerActivity;
    using Libraries.ActivityViewer;
    using CustomControls;
    using Printing.DocumentTypes;

    public partial class ActivityViewerDialogView : Window, IHandle<CloseAllWizardUIMessage>, IDisposable
    {
        #region private members
        int entityId;
        DateTime startDate;
        DateTime endDate;
        /// <summary>
        /// Set by the ActivityViewerHost constructor through its ref argument; false means there is
        /// nothing to display.
        /// </summary>
        bool _activityViewerHostHasData;
        /// <summary>
        /// Decides whether closing this window also closes the parent wizard. Back, close-all and
        /// the no-data path clear it.
        /// </summary>
        bool _closeParentWizard;
        ActivityViewerHost activityViewerHost;
        /// <summary>
        /// Updated on each render-size change. OnStateChanged compares it with the new state to
        /// detect leaving the maximised state.
        /// </summary>
        WindowState previousWindowState;
        Enums.ActivityViewerMode actViewerMode;

        /// <summary>
        /// Captured in the constructor from the Width and Height set in XAML, which is why they are
        /// read after InitializeComponent.
        /// </summary>
        double defaultWidth;
        double defaultHeight;
        /// <summary>
        /// Recorded when the window leaves the maximised state; they stay 0 until that first
        /// happens.
        /// </summary>
        double maxWidth;
        double maxHeight;
        #endregion

        #region ctor
        public ActivityViewerDialogView()
        {
            InitializeComponent();
            
            // Lets Handle(CloseAllWizardUIMessage) receive messages; WindowClosing removes the
            // subscription.
            EA.Subscribe(this);
            
            _closeParentWizard = true;

            // Starts as Maximized because ShowViewer opens the window maximised, so the first
            // restore records the maximised size.
            previousWindowState = WindowState.Maximized;
            defaultWidth = this.Width;
            defaultHeight = this.Height;
        }
        public ActivityViewerDialogView(string viewerTitle, int entityId,
                                     DateTime startDate, DateTime endDate) :
            this()
        {
            this.entityId = entityId;
            this.startDate = startDate;
            this.endDate = endDate;

            this.Title = viewerTitle;

        }
        #endregion

        #region Printing Methods

        private void PrintAll_Click(object sender, RoutedEventArgs e)
        {
            // Charts are unzoomed before the document is built, so the printout uses the unzoomed
            // layout.
            ActivityViewerHost actViewerHost = GetUnZoomedDayViewers();

            PrintDocument<SevenDayActivity> document;
            // Vehicle-based modes pass the vehicle's Vrn from the collection into the document;
            // driver modes use the overload without it.
            if (actViewerHost.ActivityViewerMode == Enums.ActivityViewerMode.VUData ||
                actViewerHost.ActivityViewerMode == Enums.ActivityViewerMode.VehicleData)
            {
                document = new PrintDocument<SevenDayActivity>(actViewerHost,actViewerHost.ActivityViewerCollection.Vrn, -1);
            }
            else
            {
                document = new PrintDocument<SevenDayActivity>(actViewerHost, -1);
            }
            document.Print();
             
        }

        private ActivityViewerHost GetUnZoomedDayViewers()
        {
            // Works on the live host rather than a copy, so the unzoom also applies to the host
            // shown in this window.
            ActivityViewerHost actViewerHost = this.activityViewerHost;
            actViewerHost.UnZoomChartsForPrint();
            return actViewerHost;
        }

        #endregion

        #region ActivityViewer Window properties and events
        public void Window_Resizing(object sender, System.EventArgs e)
        {
            SetWindowSizeToDefault();
        }
        public void Window_Resized(object sender, System.EventArgs e)
        {

        }
        private void Window_Restored(object sender, System.EventArgs e)
        {
        }
        private void Window_Minimized(object sender, System.EventArgs e)
        {
        }
        private void Window_Maximized(object sender, System.EventArgs e)
        {
            SetWindowSizeToMaximised();
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// Leaving the maximised state records the current actual size as the maximised size. If
        /// the new state is Normal, the window is also pinned to its default size and placed 400
        /// and 250 units from the primary screen's top-left corner. Minimising only records the
        /// size.
        /// </summary>
        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);

           

            if (this.WindowState != WindowState.Maximized && previousWindowState == WindowState.Maximized)
            {
                maxWidth = this.ActualWidth;
                maxHeight = this.ActualHeight;
                if (this.WindowState == WindowState.Normal)
                {
                    SetWindowSizeToDefault();
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left + 400;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top + 250;
                }
            }
        }
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // set this here to allow sub-components to calc the new size based on Maximised State
            previousWindowState = this.WindowState;

            // A maximised window only limits the header's MaxWidth. Normal and minimised windows
            // fix the header at 934 and clear the margins of the header and the host.
            if (this.WindowState == WindowState.Maximized)
            {
                //set header header border to larger text width
                this.HeaderBorder.MaxWidth = 920;
            }
            else if (this.WindowState == WindowState.Normal || this.WindowState == WindowState.Minimized)
            {
                //set header header border to Calendar  text width
                this.HeaderBorder.Width = 934;
                this.HeaderBorder.MaxWidth = 934;
                this.HeaderBorder.Margin = new Thickness(0);
                ((ActivityViewerHost)this.MainStack.Children[1]).Margin = new Thickness(0);
            }
            // Runs on every render-size change, so its margin shift builds up across calls.
            AdjustHeaderXPos();
            


            base.OnRenderSizeChanged(sizeInfo);
            // The host is null before ShowViewer loads it and after Dispose, so resizing is
            // skipped then.
            if (this.activityViewerHost != null)
            {
                this.activityViewerHost.ResizeViewer(sizeInfo, true);
            }
            
        }

        public void AdjustHeaderXPos()
        {
            if (this.WindowState == WindowState.Maximized)
            {
                Thickness newMargin = this.HeaderBorder.Margin;
                DebugTrace.WriteLine("HeaderBorder Margin.Left=" + newMargin.Left + 
                    " - Last ViewMode=" + this.activityViewerHost.LastViewMode + 
                    " - CurrentViewMode=" + this.activityViewerHost.ViewMode, false, 9999);
                // Shifts the margin by +14 when moving from the Default view mode to another mode,
                // and by -14 otherwise. For example, a Left of 0 with LastViewMode Default and
                // ViewMode non-default becomes 14; a later call with both modes non-default brings
                // it back to 0.
                newMargin.Left += (this.activityViewerHost.LastViewMode == Enums.ViewModes.Default 
                    && this.activityViewerHost.ViewMode != Enums.ViewModes.Default ? 14 : -14);
                this.HeaderBorder.Margin = newMargin;
                DebugTrace.WriteLine("HeaderBorder Margin.Left set to=" + this.HeaderBorder.Margin.Left, false, 9999);
            }
        }

        /// <summary>
        /// Setting Min equal to Max freezes the size, so the user cannot drag-resize. The three
        /// helpers differ only in where the size comes from.
        /// </summary>
        protected void SetWindowSizeToCurrent()
        {
            this.MinWidth = this.ActualWidth;
            this.MaxWidth = this.ActualWidth;
            this.MinHeight = this.ActualHeight;
            this.MaxHeight = this.ActualHeight;
        }
        protected void SetWindowSizeToDefault()
        {
            this.MinWidth = defaultWidth;
            this.MaxWidth = defaultWidth;
            this.MinHeight = defaultHeight;
            this.MaxHeight = defaultHeight;
        }
        protected void SetWindowSizeToMaximised()
        {
            this.MinWidth = maxWidth;
            this.MaxWidth = maxWidth;
            this.MinHeight = maxHeight;
            this.MaxHeight = maxHeight;
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

        }


        #endregion





        #region show viewer
        public bool ShowViewer(Enums.ActivityViewerMode viewerMode)
        {
            actViewerMode = viewerMode;
            // CardData and VUData load with allData false, and DriverData and VehicleData with
            // true. Any other mode loads nothing, so the flag keeps its earlier value, initially
            // false, and the no-data branch runs.
            switch (viewerMode)
            {
                case Enums.ActivityViewerMode.CardData:
                    LoadActivityViewerHost(EntityDataType.DriverData,false);
                    break;
                case Enums.ActivityViewerMode.VUData:
                    LoadActivityViewerHost(EntityDataType.VehicleData,false);
                    break;
                case Enums.ActivityViewerMode.DriverData:
                    LoadActivityViewerHost(EntityDataType.DriverData,true);
                    break;
                case Enums.ActivityViewerMode.VehicleData:
                    LoadActivityViewerHost(EntityDataType.VehicleData,true);
                    break;
            }

            if (!this._activityViewerHostHasData)
            {
                // Cleared before Dispose so that closing a window that was never shown does not
                // also close the wizard.
                this._closeParentWizard = false;
                this.Dispose();
                return false;
            }

            // register for faster access via the code behind
            this.RegisterName("AViewerHost", activityViewerHost);
            // Keeps the toolbar drawn above the inserted host.
            Panel.SetZIndex(ToolbarBorder,999);
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.WindowState = WindowState.Maximized;
            this.Show();

            return _activityViewerHostHasData;

        }
        private void LoadActivityViewerHost(EntityDataType entityType, bool allData)
        {
            // Set to true first because the host constructor can only clear it through the ref
            // argument.
            _activityViewerHostHasData = true;
            activityViewerHost =
                   new ActivityViewerHost(
                       entityType, // DriverData or vehicleData 
                       entityId,
                       Fenmerex.OFV.Modules.DataViewer.Enums.CardSlots.Driver,
                       startDate, 7, allData, this,ref _activityViewerHostHasData);

            // Returns before insertion, so a host without data is never added to MainStack.
            if (!_activityViewerHostHasData)
            {
                return;
            }
           activityViewerHost.ToolbarBorder = this.ToolbarBorder;
            activityViewerHost.ActivityViewerMode = this.actViewerMode;

            ((StackPanel)this.FindName("MainStack")).Children.Insert(1, activityViewerHost);
        }
        #endregion

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EA.Unsubscribe(this);
            // Only the paths that leave the flag true, such as Finish and the title-bar close,
            // close the wizard as well.
            if (this._closeParentWizard)
            {
                EA.Publish<CloseWizardMessage>(new CloseWizardMessage());
            }
        }






        public void Handle(CloseAllWizardUIMessage message)
        {
            // Cleared so that closing in response to the broadcast does not publish
            // CloseWizardMessage back.
            this._closeParentWizard = false;
            Close();
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            _closeParentWizard = false;
            // Publishes ClosingActivityViewMessage instead of CloseWizardMessage, so the wizard
            // stays open.
            EA.Publish<ClosingActivityViewMessage>(new ClosingActivityViewMessage());
            Close();
        }

        public void Dispose()
        {

            // Dropping the host first makes later render-size changes skip ResizeViewer. Close
            // then runs WindowClosing, which removes the EA subscription.
            this.activityViewerHost = null;
            this.Close();
        }
    }
}
