/*
 * Hosts a speed viewer in a window. ShowViewer builds a SpeedViewerHost for the requested viewer
 * type, inserts it as the second child of MainStack and shows the window maximised, or closes at
 * once when the host's constructor sets the ref flag. OnRenderSizeChanged records
 * previousWindowState and OnStateChanged compares against it, and the size helpers pin Min and Max
 * size to either the design size or the last maximised size. WindowClosing publishes
 * CloseWizardMessage only for a day viewer whose close was not started by Back, Dispose or
 * CloseAllWizardUIMessage.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Data.SpeedViewer;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Resources;
using FenmerexUtils = Fenmerex.OFV.Resources.Utils;

namespace Fenmerex.OFV.Modules.DataViewer.Views
{
    /// <summary>Interaction logic for SpeedViewerDialogView.xaml</summary>
    public partial class SpeedViewerDialogView : Window, IHandle<CloseAllWizardUIMessage>, IDisposable
    {
        /// <summary>
        /// Design-time size read right after InitializeComponent; SetWindowSizeToDefault pins the
        /// window to it.
        /// </summary>
        readonly double defaultWidth;
        readonly double defaultHeight;
        /// <summary>
        /// Captured in OnStateChanged when the window leaves the maximised state; zero until that
        /// first happens.
        /// </summary>
        double maxWidth;
        double maxHeight;
        /// <summary>
        /// Cleared by Back and by CloseAllWizardUIMessage; WindowClosing publishes
        /// CloseWizardMessage only while it is still true.
        /// </summary>
        bool _closeParentWizard;
        readonly ISpeedViewerPageModel model;
        ISpeedViewerHost speedViewerHost;
        /// <summary>
        /// Passed by ref to the SpeedViewerHost constructor; when it comes back true, ShowViewer
        /// abandons the window.
        /// </summary>
        bool _speedViewerHostHasData;
        StackPanel mainStack;

        public WindowState previousWindowState { get; set; }

        public WindowState CurrentWindowState { get; private set; }

        public SpeedViewerDialogView(string viewerTitle, ISpeedViewerPageModel model)
        {
            InitializeComponent();
            EA.Subscribe(this);

            _closeParentWizard = true;
            this.model = model;
            defaultWidth = Width;
            defaultHeight = Height;
            
            Title = viewerTitle;
        }
    

        public bool ShowViewer<T>() where T : VisualHelpers.Interfaces.ISpeedViewerType
        {
            _speedViewerHostHasData = false;
            speedViewerHost = new SpeedViewerHost<T>(model, this, ref _speedViewerHostHasData);
            if (_speedViewerHostHasData)
            {
                // Dispose nulls the host before closing, so WindowClosing publishes no
                // CloseWizardMessage for this abandoned window.
                Dispose();
                return false;
            }
            speedViewerHost.ToolbarBorder = ToolbarBorder;
            mainStack = (StackPanel)FindName("MainStack");
            // Index 1 matters: OnRenderSizeChanged casts MainStack.Children[1] to ContentControl
            // to size the viewer.
            mainStack.Children.Insert(1, (UIElement)speedViewerHost);
            RegisterName("SViewerHost", speedViewerHost);
            // Keeps the toolbar border drawn above the inserted host.
            Panel.SetZIndex(this.ToolbarBorder, 999);

            WindowState = WindowState.Maximized;
            // Recorded as maximised so the first drop out of maximised in OnStateChanged captures
            // maxWidth and maxHeight.
            previousWindowState = WindowState.Maximized;
            Show();

            return true;
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);
            CurrentWindowState = WindowState;

            // A move to Normal then locks the window to its design size, while Minimized keeps the
            // current limits.
            if (WindowState != WindowState.Maximized && previousWindowState == WindowState.Maximized)
            {
                maxWidth = ActualWidth;
                maxHeight = ActualHeight;
                if (WindowState == WindowState.Normal)
                {
                    SetWindowSizeToDefault();
                }
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)        
        {
            // Updated on every render size change, before the base call, so OnStateChanged
            // compares against the state seen at the previous size change.
            previousWindowState = WindowState;            
            base.OnRenderSizeChanged(sizeInfo);
            //resize the content control the thing we can resize
            //setting mainstack to sizeinfo.NewSize.Height gave a wierd result
            ((ContentControl)mainStack.Children[1]).Height = sizeInfo.NewSize.Height - 120;
        }

        /// <summary>
        /// Setting each Min and Max to the same value fixes the window at that size so it cannot be
        /// dragged; these three setters differ only in the size they use.
        /// </summary>
        protected void SetWindowSizeToCurrent()
        {
            MinWidth = ActualWidth;
            MaxWidth = ActualWidth;

            MinHeight = ActualHeight;
            MaxHeight = ActualHeight;
        }

        protected void SetWindowSizeToDefault()
        {
            MinWidth = defaultWidth;
            MaxWidth = defaultWidth;

            MinHeight = defaultHeight;
            MaxHeight = defaultHeight;
        }

        protected void SetWindowSizeToMaximised()
        {
            MinWidth = maxWidth;
            MaxWidth = maxWidth;

            MinHeight = maxHeight;
            MaxHeight = maxHeight;
        }

        public void Window_Resizing(object sender, EventArgs e)
        {
            SetWindowSizeToDefault();
        }

        public void Window_Resized(object sender, EventArgs e)
        {
        }

        private void Window_Restored(object sender, EventArgs e)
        {
        }

        private void Window_Minimized(object sender, EventArgs e)
        {
        }

        private void Window_Maximized(object sender, EventArgs e)
        {
            SetWindowSizeToMaximised();
        }

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            EA.Unsubscribe(this);

            if (speedViewerHost != null && speedViewerHost.SpeedViewerTypeInstance is VisualHelpers.SpeedViewerTypes.SpeedDayViewer && _closeParentWizard)
            {
                EA.Publish(new CloseWizardMessage());
            }
        }

        public void Handle(CloseAllWizardUIMessage message)
        {
            _closeParentWizard = false;
            Close();
        }
        
        /// <summary>
        /// Clearing the flag first stops the following Close from also publishing
        /// CloseWizardMessage; ClosingActivityViewMessage is sent instead.
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            _closeParentWizard = false;
            EA.Publish(new ClosingActivityViewMessage());
            Close();
        }

        private void ExportToCsv_Click(object sender, RoutedEventArgs e)
        {
            // Passes the host's VRN, the nation name translated from its resource key and the
            // current speed records; the provider instance is not kept.
            new SpeedViewerCsvExportProvider(
                speedViewerHost.VRN, 
                FenmerexUtils.Translate(speedViewerHost.VehicleNationResKey), 
                speedViewerHost.SvhSpeedViewer.SpeedDataRecords);
        }

        private void ExportToXml_Click(object sender, RoutedEventArgs e)
        {
            new SpeedViewerXmlExportProvider(speedViewerHost, speedViewerHost.SvhSpeedViewer.SpeedDataRecords);
        }

        #region IDisposable Members

        public void Dispose()
        {
            speedViewerHost = null;
            

            Close();
        }
        #endregion
    }
}
