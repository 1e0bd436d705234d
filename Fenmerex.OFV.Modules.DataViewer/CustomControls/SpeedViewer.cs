/*
 * Draws the speed trace for one speed data range (day, hour or five minutes), using a host that
 * supplies the viewer type, start date and vehicle details. The constructor copies settings from
 * the host and builds the graph visual host. If the graph reports no data, it warns the user and
 * disposes the host, and OnApplyTemplate then returns early. Otherwise OnApplyTemplate fetches the
 * named template parts, lets the viewer type process them, adds the speed and time rulers and the
 * graph, binds the records tree to a SpeedDetailsViewModel and raises StackIsLoaded. Size changes
 * recompute the records panel height, and clicks on the graph open narrower viewers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Data.Enums;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.SpeedViewerTypes;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts;
using Fenmerex.OFV.Modules.DataViewer.ViewModels;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Modules.DataViewer.Views;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
	/// <summary>
	/// Templated control whose look comes from the default style keyed on its own type, so that
	/// template must contain every named part OnApplyTemplate looks up.
	/// </summary>
	public class SpeedViewer : ContentControl, INotifyPropertyChanged
	{
		public delegate void StackLoaded();
		/// <summary>
		/// Raised at the end of a successful OnApplyTemplate, once every template part, ruler and
		/// the graph are in place, so the dialog can size itself against real content.
		/// </summary>
		public event StackLoaded StackIsLoaded;

		private readonly DateTime startTime;
    /// <summary>
    /// Set by the SpeedGraphVisualHost constructor through a ref argument. When true, the
    /// constructor has already shown the warning and disposed the host, and OnApplyTemplate does
    /// nothing.
    /// </summary>
    public bool HasNoData;
    /// <summary>
    /// The range-specific strategy that supplies the speed ruler, the time ruler, the data range
    /// and the template processing step.
    /// </summary>
    public ISpeedViewerType SpeedViewerTypeInstance;

   
    #region DependencyProperty

    // This DP defines the X-axis (horizontal) label
    public static DependencyProperty SelectedSpeedLabelProperty;

    // This DP represents the start time - to be used to calculate the exact time of each data point on the graph
    public static DependencyProperty StartTimeProperty;

    // This DP represents the minute data for the speed - to be plotted onto the x-axis
    public static DependencyProperty SpeedMinuteDataProperty;

    // This represents the heading above the time ruler
    public static DependencyProperty TimeRulerHeadingProperty;

    // This DP represents the glyph string used for the time ruler
    public static DependencyProperty TimeRulerGlyphStringProperty;

    // This DP represents the glyph indices for each of the above associated strings
    public static DependencyProperty TimeRulerGlyphIndicesProperty;

    // This represents the array of glyphs objects
    public static DependencyProperty TimeRulerGlyphsCollectionProperty;

    public static DependencyProperty GraphWidthProperty;

    public static DependencyProperty GraphHeightProperty;

    public static DependencyProperty SpeedRulerHeightProperty;

    public static DependencyProperty GraphViewboxBorderWidthProperty;

    public static DependencyProperty GraphViewboxBorderHeightProperty;

    public static DependencyProperty GraphBorderWidthProperty;

    public static DependencyProperty GraphBorderHeightProperty;

    public static DependencyProperty SpeedRecordsWidthProperty;

    public static DependencyProperty SpeedRecordsHeightProperty;

    public static DependencyProperty SpeedRecordsMaxHeightProperty;
    #endregion

    #region Constructor

     /// <summary>
     /// Registers every dependency property without metadata, so unset values read as the type
     /// defaults: null for strings and arrays, 0.0 for doubles and DateTime's default for
     /// StartTime.
     /// </summary>
     static SpeedViewer()
    {
      SelectedSpeedLabelProperty = DependencyProperty.Register("SelectedSpeedLabel", typeof(string), typeof(SpeedViewer));
      StartTimeProperty = DependencyProperty.Register("StartTime", typeof(DateTime), typeof(SpeedViewer));
      SpeedMinuteDataProperty = DependencyProperty.Register("SpeedMinuteData", typeof(string), typeof(SpeedViewer));
      TimeRulerHeadingProperty = DependencyProperty.Register("TimeRulerHeading", typeof(string), typeof(SpeedViewer));
      TimeRulerGlyphStringProperty = DependencyProperty.Register("TimeRulerGlyphString", typeof(string), typeof(SpeedViewer));
      TimeRulerGlyphIndicesProperty = DependencyProperty.Register("TimeRulerGlyphIndices", typeof(string), typeof(SpeedViewer));
      TimeRulerGlyphsCollectionProperty = DependencyProperty.Register("TimeRulerGlyphsCollection", typeof(Glyphs[]), typeof(SpeedViewer));
      GraphWidthProperty = DependencyProperty.Register("GraphWidth", typeof(double), typeof(SpeedViewer));
      GraphHeightProperty = DependencyProperty.Register("GraphHeight", typeof(double), typeof(SpeedViewer));
      SpeedRulerHeightProperty = DependencyProperty.Register("SpeedRulerHeight", typeof(double), typeof(SpeedViewer));
      GraphViewboxBorderWidthProperty = DependencyProperty.Register("GraphViewboxBorderWidth", typeof(double), typeof(SpeedViewer));
      GraphViewboxBorderHeightProperty = DependencyProperty.Register("GraphViewboxBorderHeight", typeof(double), typeof(SpeedViewer));
      GraphBorderWidthProperty = DependencyProperty.Register("GraphBorderWidth", typeof(double), typeof(SpeedViewer));
      GraphBorderHeightProperty = DependencyProperty.Register("GraphBorderHeight", typeof(double), typeof(SpeedViewer));
      SpeedRecordsWidthProperty = DependencyProperty.Register("SpeedRecordsWidth", typeof(double), typeof(SpeedViewer));
      SpeedRecordsHeightProperty = DependencyProperty.Register("SpeedRecordsHeight", typeof(double), typeof(SpeedViewer));
      SpeedRecordsMaxHeightProperty = DependencyProperty.Register("SpeedRecordsMaxHeight", typeof(double), typeof(SpeedViewer));

      // Makes WPF resolve this control's template from the style keyed on typeof(SpeedViewer)
      // rather than from the ContentControl style.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(SpeedViewer), new FrameworkPropertyMetadata(typeof(SpeedViewer)));
    }

     /// <summary>
     /// Copies the host's settings, chooses range-dependent display values, and then builds the
     /// graph, which also decides whether there is any data to show.
     /// </summary>
     public SpeedViewer(ISpeedViewerHost speedViewerHost)
     {
       //Initialize display values
       SelectedSpeedLabel = Fleetviewer.Speed;

       ViewerHost = speedViewerHost;
       // SpeedViewerTypeInstance must be set before SpeedDataRange is read from it a few lines
       // below.
       SpeedViewerTypeInstance = ViewerHost.SpeedViewerTypeInstance;
       StartTime = ViewerHost.StartDate;

       //Copy data from viewer type for later use;
       SpeedDataRange = SpeedViewerTypeInstance.SpeedDataRange;

       // Starting height for the records panel. SetSpeedRecordsMaxHeight replaces it with a
       // measured value once the control has a real size.
       if (SpeedDataRange == SpeedDataRange.FiveMins)
       {
         SpeedRecordsMaxHeight = 100;
       } else
       {
         SpeedRecordsMaxHeight = 436.2;
       }
       // The ruler heading follows the tick unit: Day shows hours, Hour shows minutes, and
       // FiveMins (any other range) shows seconds.
       TimeRulerHeading = (SpeedDataRange == SpeedDataRange.Day) ? Fleetviewer.TimeHours
                           : (SpeedDataRange == SpeedDataRange.Hour) ? Fleetviewer.TimeMinutes
                                                                     : Fleetviewer.TimeSeconds;

       ToolTip toolTip = null;
       // Only the day and hour views get the zoom tooltip, because ProcessZoom opens a narrower
       // viewer only from those two ranges.
       if (SpeedDataRange != SpeedDataRange.FiveMins)
       {
         // Set up the tool tip for the speed graph - clickable to zoom
         toolTip = new ToolTip { Content = Fleetviewer.ClickOnSpeedTraceToZoom };
       }

       // Reset before it is passed by ref, so the graph constructor starts from false and only
       // sets it to true when the range holds no data.
       HasNoData = false;

       // Setup the speed graph visual host
       SpeedGraph = new SpeedGraphVisualHost(this, ref HasNoData)
       {
         Width = double.NaN, Height = 200,
         Visibility = Visibility.Visible, Margin = new Thickness(10, 0, 5, 0),
         MaxHeight = 200, ToolTip = toolTip
       };
       // With no data the user gets the warning and the host is disposed here. The control object
       // still exists, so OnApplyTemplate checks HasNoData again before touching the template.
       if (HasNoData)
       {
         ShowNoDataMessageBox();
         ViewerHost.Dispose();
       }
     }

    /// <summary>
    /// Repeats the host-derived assignments of the constructor and returns this so calls can be
    /// chained. It does not build the graph, set the heading or tooltip, or check for data.
    /// </summary>
    public SpeedViewer Initialise<T>(SpeedViewerHost<T> speedViewerHost) where T : ISpeedViewerType
    {
      ViewerHost = speedViewerHost;
      SpeedViewerTypeInstance = ViewerHost.SpeedViewerTypeInstance;
      StartTime = ViewerHost.StartDate;

      //Copy data from viewer type for later use;
      SpeedDataRange = SpeedViewerTypeInstance.SpeedDataRange;

      return this;
    }
    #endregion

    #region Properties

    // To make accessing parent dialog view and host easier without casting
    public ISpeedViewerHost ViewerHost { get; private set; }

    // To keep the speed data range for later reference
    public SpeedDataRange SpeedDataRange { get; private set; }

    // The outer stack holder for the vviewer
    public StackPanel SpeedViewerStack { get; private set; }

    // Speed viewer viewbox
    public Viewbox MainViewbox { get; private set; }

    // Speed viewer border
    public Border MainBorder { get; private set; }

    // Main grid for Speed Viewer
    public Grid SpeedViewerMainGrid { get; private set; }

    // This is the stack panel to house the graph plus the speed details panel
    public StackPanel GraphStack { get; private set; }

    // The viewbox
    public Viewbox GraphViewbox { get; private set; }

    // The border to eecapsulate everything to allow sizing etc
    public Border GraphBorder { get; private set; }

    // Outer menu -> Speed Details
    public Menu SpeedDetailsMenu { get; private set; }

    // Header stack panel -> containing ruler(s)
    public StackPanel SpeedGraphStack { get; private set; }

    // For datatip scrolling
    public ScrollViewer GraphScrollViewer { get; private set; }

    // Data point grid
    public Grid SpeedPointDetailsGrid { get; private set; }

    // Speed graph visual host -> containing speed graph
    public SpeedGraphVisualHost SpeedGraph { get; private set; }

    // The border wrapper for speed ruler
    public Border SpeedRulerBorder { get; private set; }

    // The border wrapper for speed ruler wrapping the viewbox
    public Border SpeedRulerWrapperBorder { get; private set; }

    // The speed ruler viewbox
    public Viewbox SpeedRulerViewbox { get; private set; }

    // The speed ruler
    public UIElement SpeedRuler { get; private set; }

    // Glyph stack for time ruler
    public StackPanel TimeRulerGlyphStack { get; private set; }

    // This is the ruler 
    public UIElement TimeRuler { get; private set; }

    // Speed points
    public MenuItem SpeedRecordsHeader { get; private set; }

    // The border wrapper for speed points
    public Border SpeedRecordsBorder { get; private set; }

    // Reference to the actual speed records
    public IEnumerable<ISpeedRecord> SpeedDataRecords { get; private set; }

    // Speed records dock panel
    public DockPanel SpeedRecordsDockPanel { get; private set; }

    // Speed date tree view
    public TreeView SpeedDataTreeView { get; private set; }

    /// <summary>
    /// CLR wrappers below only forward to GetValue and SetValue, so bindings and styles that set
    /// the dependency properties directly skip these setters.
    /// </summary>
    public string SelectedSpeedLabel
    {
      get { return (string)GetValue(SelectedSpeedLabelProperty); }
      set { SetValue(SelectedSpeedLabelProperty, value); }
    }

    public DateTime StartTime
    {
      get { return (DateTime)GetValue(StartTimeProperty); }
      set { SetValue(StartTimeProperty, value); }
    }

    public string SpeedMinuteData
    {
      get { return (string)GetValue(SpeedMinuteDataProperty); }
      set { SetValue(SpeedMinuteDataProperty, value); }
    }

    public string TimeRulerHeading
    {
      get { return (string)GetValue(TimeRulerHeadingProperty); }
      set { SetValue(TimeRulerHeadingProperty, value); }
    }

    public string TimeRulerGlyphString
    {
      get { return (string)GetValue(TimeRulerGlyphStringProperty); }
      set { SetValue(TimeRulerGlyphStringProperty, value); }
    }

    public string TimeRulerGlyphIndices
    {
      get { return (string)GetValue(TimeRulerGlyphIndicesProperty); }
      set { SetValue(TimeRulerGlyphIndicesProperty, value); }
    }

    public Glyphs[] TimeRulerGlyphsCollection
    {
      get { return (Glyphs[])GetValue(TimeRulerGlyphsCollectionProperty); }
      set { SetValue(TimeRulerGlyphsCollectionProperty, value); }
    }

    public double GraphWidth
    {
      get { return (double)GetValue(GraphWidthProperty); }
      set { SetValue(GraphWidthProperty, value); }
    }

    public double GraphHeight
    {
      get { return (double)GetValue(GraphHeightProperty); }
      set { SetValue(GraphHeightProperty, value); }
    }

    // A extra height used for the speed ruler
    public double SpeedRulerHeight
    {
      get { return (double)GetValue(SpeedRulerHeightProperty); }
      set { SetValue(SpeedRulerHeightProperty, value); }
    }

    // Resize handling
    public double GraphViewboxBorderWidth
    {
      get { return (double)GetValue(GraphViewboxBorderWidthProperty); }
      set { SetValue(GraphViewboxBorderWidthProperty, value); }
    }

    public double GraphViewboxBorderHeight
    {
      get { return (double)GetValue(GraphViewboxBorderHeightProperty); }
      set { SetValue(GraphViewboxBorderHeightProperty, value); }
    }

    // Holds the value for the graph border width
    public double GraphBorderWidth
    {
      get { return (double)GetValue(GraphBorderWidthProperty); }
      set { SetValue(GraphBorderWidthProperty, value); }
    }

    // Holds the value for the graph border height
    public double GraphBorderHeight
    {
      get { return (double)GetValue(GraphBorderHeightProperty); }
      set { SetValue(GraphBorderHeightProperty, value); }
    }

    // To keep track of the Speed Point panel dimensions
    public double SpeedRecordsWidth
    {
      get { return (double)GetValue(SpeedRecordsWidthProperty); }
      set { SetValue(SpeedRecordsWidthProperty, value); }
    }

    public double SpeedRecordsHeight
    {
      get { return (double)GetValue(SpeedRecordsHeightProperty); }
      set { SetValue(SpeedRecordsHeightProperty, value); }
    }

    // To control the height of the bottom of the speed details window
    public double SpeedRecordsMaxHeight
    {
      get { return (double)GetValue(SpeedRecordsMaxHeightProperty); }
      set { SetValue(SpeedRecordsMaxHeightProperty, value); }
    }

    private SpeedDetailsViewModel speedDetailsVM;

    /// <summary>
    /// Raises PropertyChanged only when a different instance is assigned. Assigning the same
    /// reference again stays silent.
    /// </summary>
    public SpeedDetailsViewModel SpeedDetailsVM
    {
      get { return speedDetailsVM; }
      set
      {
        if (value != speedDetailsVM)
        {
          speedDetailsVM = value;
          OnPropertyChanged("SpeedDetailsVM");
        }
      }
    }

    #endregion

    /// <summary>
    /// Runs when WPF applies the template. The order matters: parts are fetched first, then the
    /// viewer type processes them, then rulers, the graph and the records tree are added, and
    /// StackIsLoaded comes last.
    /// </summary>
    public override void OnApplyTemplate()
    {
      // The host was disposed in the constructor when there is no data, so none of the template or
      // host wiring below is done.
      if (HasNoData)
      {
        return;
      }
      base.OnApplyTemplate();

      MainViewbox = (Viewbox)Template.FindName("MainViewbox", this);
      MainBorder = (Border)Template.FindName("MainBorder", this);

      SpeedViewerMainGrid = (Grid)Template.FindName("SpeedViewerMainGrid",this);

      SpeedViewerStack = (StackPanel)Template.FindName("SpeedViewerStack", this);

      // Get the stack panel that is to hold the graph plus the speed details panel
      GraphStack = (StackPanel)Template.FindName("GraphStack", this);

      // Viewbox
      GraphViewbox = (Viewbox)Template.FindName("GraphViewbox", this);

      // Border
      GraphBorder = (Border)Template.FindName("GraphBorder", this);

      // Get a reference to the speed details menu
      SpeedDetailsMenu = (Menu)Template.FindName("SpeedDetailsMenu",this);
      
      // Speed records border
      SpeedRecordsBorder = (Border)Template.FindName("SpeedRecordsBorder", this);

      // Speed records dock panel
      SpeedRecordsDockPanel = (DockPanel)Template.FindName("SpeedRecordsPanel", this);

      // Speed records header
      SpeedRecordsHeader = (MenuItem)Template.FindName("SpeedRecordsHeader", this);

      // Within the template, get a reference to the treeview
      SpeedDataTreeView = (TreeView)Template.FindName("SpeedDataTreeView", this);

      // Let's manipulate some of the graph elements:
      GraphViewbox.SizeChanged += OnGraphViewboxRenderSizeChanged;

      GraphScrollViewer = (ScrollViewer)Template.FindName("GraphScrollViewer", this);

      SpeedGraphStack = (StackPanel)Template.FindName("SpeedGraphStack", this);

      TimeRulerGlyphStack = (StackPanel)Template.FindName("TimeRulerGlyphStack", this);

      // Only the day view shifts the time ruler glyphs 6 units to the right.
      if (ViewerHost.SpeedViewerTypeInstance.SpeedDataRange == SpeedDataRange.Day)
      {
        TimeRulerGlyphStack.Margin = new Thickness(6, 0, 0, 0);
      }
      SpeedPointDetailsGrid = (Grid)Template.FindName("SpeedPointDetailsGrid", this);

     
      // Process the template to create events/dependency properties etc
      ProcessTemplate();

      // The speed ruler border is looked up after ProcessTemplate, so whatever ProcessTemplate
      // changes in the template is in place before the ruler is inserted.
      SpeedRulerBorder = (Border)Template.FindName("SpeedRulerBorder", this);

      // Add this into the border
      SpeedRuler = SpeedViewerTypeInstance.SpeedRuler;
      SpeedRulerBorder.Child = SpeedRuler;

      StackPanel speedRulerStack = (StackPanel)Template.FindName("SpeedRulerStack", this);

      // Builds the speed axis labels from 150 down to 30 in steps of 30. The first label is padded
      // 11 from the top and each later one 16, spacing them against the ruler drawing. Each label
      // uses the application-level style SpeedValueRulerLabel, which FindResource must be able to
      // resolve.
      var speedRulerAxisStackPanel = new StackPanel { Width = 25 };
      Application currentApp = Application.Current;
      speedRulerAxisStackPanel.Children.Add(new TextBlock 
                                            {Text = "150", Padding = new Thickness(0, 11, 3, 0), 
                                            Style = (Style)currentApp.FindResource("SpeedValueRulerLabel")});
      speedRulerAxisStackPanel.Children.Add(new TextBlock
                                            {Text = "120", Padding = new Thickness(0, 16, 3, 0),
                                            Style = (Style)currentApp.FindResource("SpeedValueRulerLabel")});
      speedRulerAxisStackPanel.Children.Add(new TextBlock
                                            {Text = "90", Padding = new Thickness(0, 16, 3, 0),
                                            Style = (Style)currentApp.FindResource("SpeedValueRulerLabel")});
      speedRulerAxisStackPanel.Children.Add(new TextBlock
                                            {Text = "60", Padding = new Thickness(0, 16, 3, 0),
                                            Style = (Style)currentApp.FindResource("SpeedValueRulerLabel")});
      speedRulerAxisStackPanel.Children.Add(new TextBlock
                                            {Text = "30", Padding = new Thickness(0, 16, 3, 0),
                                            Style = (Style)currentApp.FindResource("SpeedValueRulerLabel")});
      // Inserted at index 0 so the labels sit to the left of the speed ruler within the same
      // stack.
      speedRulerStack.Children.Insert(0,speedRulerAxisStackPanel);

      // Process the time ruler
      TimeRuler = SpeedViewerTypeInstance.TimeRuler;

      // Wrapped in a white border so the ruler has a solid background. Adding it before the graph
      // places it above the graph in SpeedGraphStack.
      var timeRulerPadder = new Border { Child = TimeRuler, Background = Brushes.White };

      SpeedGraphStack.Children.Add(timeRulerPadder);

      // Add the graph
      SpeedGraphStack.Children.Add(SpeedGraph);

      // Get events for zooming into the graph
      HookUpChartEvents(SpeedGraph);

      // Speed data
      SpeedRecordsHeader.Header += " " + ViewerHost.GraphRange;

      // Create a simple list of tbe speed records
      SpeedDataRecords = SpeedGraph.SpeedRecords;

      // Speed details view model to use in speed records treeview
      SpeedDetailsVM = new SpeedDetailsViewModel(SpeedDataRecords, ViewerHost);
            
      // Set its datacontext to the view model to allow the treeview to access its items
      DataContext = speedDetailsVM; 

      // Populate the treeview
      var theTreeView = (TreeView)Template.FindName("SpeedDataTreeView", this);
      // The tree is fed straight from the view model's root nodes rather than through a binding.
      // The template part is looked up again here although SpeedDataTreeView already holds it.
      theTreeView.ItemsSource = speedDetailsVM.RootNodeCollection;

      // Set ZIndex so that the overlay the datatip grid appears above the graph
      Panel.SetZIndex(speedRulerStack, 4);

      // Set ZIndex so that the overlay the datatip grid appears above the graph
      Panel.SetZIndex(GraphScrollViewer, 2);

      // Trigger the event for dialog sizing etc.
      StackIsLoaded();
    }

    /// <summary>
    /// Modal warning with an OK button and an exclamation icon. The caller then disposes the host.
    /// </summary>
    private void ShowNoDataMessageBox()
    {
      MessageBox.Show(Fleetviewer.fvNoSpeedDataInRange + Environment.NewLine
        + Fleetviewer.fvNoSpeedDataPleaseSelect + Environment.NewLine,
                      Fleetviewer.DradavikViewingDataWizard,
                      MessageBoxButton.OK, MessageBoxImage.Exclamation);
    }

    // Use this to trigger the process template call in specific viewer types
    protected void ProcessTemplate()
    {
      // Passes this control to the viewer type so it can wire range-specific parts and properties.
      // It relies on OnApplyTemplate having already set the part properties it uses.
      SpeedViewerTypeInstance.ProcessTemplate(this);
    }

    public void ResizeGraph(SizeChangedInfo sizeInfo, double xResizeRatio, double yResizeRatio)
    {
    }

    /// <summary>
    /// Fits the records panel into the space left below the graph rows. deltaHeight is row 0's
    /// height minus the graph viewbox height, so the formula comes to ActualHeight - row0 - row1 -
    /// menu - 13. For example, ActualHeight 700, viewbox 260, row 0 at 290 (delta 30), row 1 at 40
    /// and menu 22 give 700 - 260 - 30 - 40 - 22 - 13 = 335.
    /// </summary>
    public void SetSpeedRecordsMaxHeight(ViewModes viewOption = ViewModes.Default)
    {
      // If we have a max height, adjust this accordingly:
      var speedViewerGrid = SpeedViewerMainGrid;
      var dialogView = ViewerHost.ParentDialog;
      var dialogHeight = ((Panel)dialogView.Content).ActualHeight;
      var deltaHeight = speedViewerGrid.RowDefinitions[0].ActualHeight - GraphViewbox.RenderSize.Height;

      // The main border is kept 5 units shorter than the control.
      MainBorder.Height = ActualHeight - 5;
      SpeedRecordsMaxHeight = ActualHeight - GraphViewbox.RenderSize.Height - deltaHeight
                              - speedViewerGrid.RowDefinitions[1].ActualHeight - SpeedDetailsMenu.ActualHeight
                              - 13;

      DebugTrace.WriteLine("SpeedViewer->GetSpeedRecordsMaxHeight: SpeedRecordsMaxHeight set = " + SpeedRecordsMaxHeight.ToString(CultureInfo.InvariantCulture), false, 99);
    }

    // Events
    private void OnGraphViewboxRenderSizeChanged(object sender, SizeChangedEventArgs e)
    {
      SetSpeedRecordsMaxHeight(ViewerHost.CachedViewOption);
      ViewerHost.CachedLastViewMode = ViewerHost.LastViewMode;
    }

    /// <summary>
    /// Recomputes the records height whenever the control itself is resized, using the host's
    /// current view mode.
    /// </summary>
    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
			DebugTrace.WriteLine("SpeedViewer->OnRenderSizeChanged() entered", false, 9999);
      SetSpeedRecordsMaxHeight(ViewerHost.ViewMode);
    }


    // Better encapsulation of content manipulation
    public Glyphs GetNewGlyphs(int glyphIndex, bool isBold, string glyphString, string glyphIndices, bool isMixedStyle = false)
    {
			StyleSimulations styleSim = isBold ? StyleSimulations.BoldSimulation : StyleSimulations.None;
			
			double originX;
      
      // OriginX is the previous glyph's OriginX plus its Width. For example, a previous run at 40
      // with width 20 puts this one at 60, and index 0 starts at 0.
      if (glyphIndex > 0)
      {
        originX = TimeRulerGlyphsCollection[glyphIndex - 1].OriginX
                    + TimeRulerGlyphsCollection[glyphIndex - 1].ToGlyphRun().ComputeAlignmentBox().Width;
      }
      else
      {
        originX = 0.0;
      }

      var tempGlyphObject = new Glyphs
                            {
                              Width = Double.NaN,
															FontUri = new Uri(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "TIMES.TTF"), UriKind.Absolute),
															FontRenderingEmSize = isMixedStyle ? isBold ? 12 : 10 : 12,
                              StyleSimulations = styleSim,
                              UnicodeString = glyphString,
                              Indices = glyphIndices,
                              Fill = new SolidColorBrush(Color.FromRgb(18, 18, 153)),
                              OriginX = originX,
                              OriginY = 12
                            };

      return tempGlyphObject;
    }

    // This hooks up the necessary events from the visual host chart,
    // i.e. clicking on a line with the mouse to zoom into that section of the graph
    private void HookUpChartEvents(SpeedGraphVisualHost speedGraph)
    {
      // Only the left button release zooms. SpeedGraph.SelectedTimePoint is expected to hold the
      // clicked time by the time ProcessZoom reads it.
      speedGraph.MouseLeftButtonUp += ProcessZoom;
    }

    /// <summary>
    /// Opens a narrower viewer that starts at the clicked time and shares this host's entity and
    /// vehicle details. The five-minute view is the narrowest, so clicks there do nothing.
    /// </summary>
    public void ProcessZoom(object sender, MouseButtonEventArgs e)
    {
      if (SpeedViewerTypeInstance.SpeedDataRange == SpeedDataRange.Day)
      {
        // Day zooms to one hour. For example, a click at 08:30 opens 08:30–09:30 in a
        // SpeedHourViewer.
        var pageModel = new SpeedViewerPageModel(this.ViewerHost.EntityId)
                        {
                          FromDate = SpeedGraph.SelectedTimePoint,
                          ToDate = SpeedGraph.SelectedTimePoint.AddHours(1),
                          Registration = ViewerHost.VRN,
                          Vin = ViewerHost.VIN,
                          VehicleNationResKey = ViewerHost.VehicleNationResKey
                        };
        new SpeedViewerDialogView(Fleetviewer.ofvSpdViewer1hr, pageModel).ShowViewer<SpeedHourViewer>();
      }
      else if (SpeedViewerTypeInstance.SpeedDataRange == SpeedDataRange.Hour)
      {
        // Hour zooms to five minutes. For example, a click at 08:30 opens 08:30–08:35 in a
        // SpeedFiveMinViewer.
        var pageModel = new SpeedViewerPageModel(this.ViewerHost.EntityId)
                        {
                          FromDate = SpeedGraph.SelectedTimePoint,
                          ToDate = SpeedGraph.SelectedTimePoint.AddMinutes(5),
                          Registration = ViewerHost.VRN,
                          Vin = ViewerHost.VIN,
                          VehicleNationResKey = ViewerHost.VehicleNationResKey
                        };
        new SpeedViewerDialogView(Fleetviewer.ofvSpdViewer5min, pageModel).ShowViewer<SpeedFiveMinViewer >();
      }
    }

    #region PropertyChanged interface
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged only when at least one handler is attached, with the given
		/// property name.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    #endregion
  }
}
