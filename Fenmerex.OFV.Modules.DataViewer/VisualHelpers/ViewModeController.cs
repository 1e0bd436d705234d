/*
 * Switches the seven-day activity viewer between default, zoom-in and zoom-out layouts. It resizes
 * the enclosing Viewbox, zooms or unzooms each day chart and updates the host's mode and toolbar
 * buttons. The constructor copies the day viewers once; SetViewMode resets sizes, applies the mode
 * and stores it in LastViewMode on both the controller and the host. A zoom mode can only be
 * entered from Default, and any request made while zoomed returns to Default.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers
{
  public class ViewModeController
  {
    private readonly ActivityDayViewerCollection dataViewer;
    private readonly ActivityViewerHost viewerHost;
    private readonly Viewbox mainViewBox;
    private readonly IList<ActivityDayViewer> advl;
    /// <summary>
    /// Starts at Default, so the first SetViewMode call can enter a zoom mode.
    /// </summary>
    private ViewModes LastViewMode = ViewModes.Default;

    public ViewModeController(ActivityDayViewerCollection dataViewer, Viewbox mainViewBox)
    {
      this.dataViewer = dataViewer;
      viewerHost = dataViewer.SevenDayActivityViewerHost;
      this.mainViewBox = mainViewBox;

      // initialise day viewer list to have a count of 7
      advl = new List<ActivityDayViewer>();
      // Taken once here, so viewers added to the collection later are not in this list; the loops
      // below index it 0 to 6 and need at least seven.
      foreach (ActivityDayViewer adv in dataViewer.Children)
        advl.Add(adv);
    }

    private void UnZoomAllCharts()
    {
      mainViewBox.Stretch = Stretch.None;
      mainViewBox.Height = double.NaN;
      mainViewBox.MaxWidth = viewerHost.MaxWidth;

      // Unzoom all zoomed graphs
      for (var i = 0; i < 7; i++)
      {
        // Casts directly, unlike SetViewMode, so the first seven children must be
        // ActivityDayViewer instances.
        var _activityDayViewer = (ActivityDayViewer) dataViewer.Children[i];

        if (_activityDayViewer.IsZoomed)
        {
          dataViewer.UnZoomChart(0, true, _activityDayViewer);
        }
      }
    }

    public void SetViewMode(ViewModes viewOption)
    {
      // recover the dimensions of the viewers to their original values
      var cnt = 0;
      foreach (Control c in dataViewer.Children)
      {
        if (!(c is ActivityDayViewer))
          continue;

        var daViewer = (ActivityDayViewer)c;
        daViewer.Width = double.NaN;
        daViewer.Height = double.NaN;
        cnt++;
      }

      // recover the dimensions held in the mainviewbox to their original values... 
      // Is required to resize Dataviewer_LayoutUpdated
      mainViewBox.Height = double.NaN;
      mainViewBox.MaxHeight = double.PositiveInfinity;
      mainViewBox.Width = double.NaN;
      mainViewBox.MaxWidth = double.PositiveInfinity;

      // ensure we are maximised before we try to zoom!!!
      if (LastViewMode != ViewModes.Default)
      {
        // While zoomed, every request becomes Default. After ZoomIn the toolbar shows only
        // ZoomOut, and choosing it lands here and restores the default layout instead of zooming
        // out.
        viewOption = ViewModes.Default;
      }
      else
      {
        // From Default, the host is maximised and any zoomed day charts are unzoomed before the
        // new mode is applied.
        viewerHost.SetMaximisedWidth();
        UnZoomAllCharts();
      }

      // The third child of each chart stack is cast to the chart host; it gets a hand cursor in
      // Default and an arrow in the zoom modes.
      foreach (ActivityDayViewer daViewer in advl)
      {
        // change mouse cursor to arrow
        if (viewOption != ViewModes.Default)
          ((ActivityChartVisualHost)daViewer.ChartStack.Children[2]).Cursor = Cursors.Arrow;
        else
          ((ActivityChartVisualHost)daViewer.ChartStack.Children[2]).Cursor = Cursors.Hand;
      }

      switch (viewOption)
      {
        case ViewModes.ZoomIn:
          mainViewBox.Stretch = Stretch.Uniform;
          viewerHost.ParentDialog.AdjustHeaderXPos();
          LastViewMode = ViewModes.ZoomIn;
          viewerHost.LastViewMode = LastViewMode;
          viewerHost.ViewModeToolbar.SetVisibleButtons(ViewModeButtons.ZoomOut);
          break;

        case ViewModes.ZoomOut:
          // All seven charts are zoomed from an empty selection and processed. Only then is the
          // Viewbox stretched and its height set to the host's minimum height.
          for (var i = 0; i < 7; i++)
          {
            var chartStack = (ActivityChartVisualHost)advl[i].ChartStack.Children[2];
            chartStack.ZoomChartFromSelection(null, true);

            dataViewer.ProcessZoom(chartStack, null, true, -1);
          }

          mainViewBox.Stretch = Stretch.Uniform;
          viewerHost.ParentDialog.AdjustHeaderXPos();
          mainViewBox.Height = viewerHost.MinHeight;
          mainViewBox.MaxWidth = viewerHost.MaxWidth;
          LastViewMode = ViewModes.ZoomOut;
          viewerHost.LastViewMode = LastViewMode;
          viewerHost.ViewModeToolbar.SetVisibleButtons(ViewModeButtons.ZoomIn);

          break;

        case ViewModes.Default:

          // Coming back from ZoomIn only needs the stretch removed. Otherwise all charts are
          // unzoomed; for a Default request made from Default, this is a second pass after the one
          // above.
          if (LastViewMode == ViewModes.ZoomIn)
            mainViewBox.Stretch = Stretch.None;
          else
            UnZoomAllCharts();

          LastViewMode = ViewModes.Default;
          viewerHost.LastViewMode = LastViewMode;
          viewerHost.ViewMode = ViewModes.Default;
          viewerHost.ViewModeToolbar.SetVisibleButtons(ViewModeButtons.All);

          break;
      }
    }
  }
}
