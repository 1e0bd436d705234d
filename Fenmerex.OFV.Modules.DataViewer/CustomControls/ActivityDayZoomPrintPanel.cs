using System.Windows;
using System.Windows.Controls;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
  /// <summary>
  /// Follow steps 1a or 1b and then 2 to use this custom control in a XAML file.
  ///
  /// Step 1a) Using this custom control in a XAML file that exists in the current project.
  /// Add this XmlNamespace attribute to the root element of the markup file where it is 
  /// to be used:
  ///
  ///     xmlns:MyNamespace="clr-namespace:Fenmerex.OFV.Modules.DataViewer.CustomControls"
  ///
  ///
  /// Step 1b) Using this custom control in a XAML file that exists in a different project.
  /// Add this XmlNamespace attribute to the root element of the markup file where it is 
  /// to be used:
  ///
  ///     xmlns:MyNamespace="clr-namespace:Fenmerex.OFV.Modules.DataViewer.CustomControls;assembly=Fenmerex.OFV.Modules.DataViewer.CustomControls"
  ///
  /// You will also need to add a project reference from the project where the XAML file lives
  /// to this project and Rebuild to avoid compilation errors:
  ///
  ///     Right click on the target project in the Solution Explorer and
  ///     "Add Reference"->"Projects"->[Browse to and select this project]
  ///
  ///
  /// Step 2)
  /// Go ahead and use your control in the XAML file.
  ///
  ///     <MyNamespace:ActivityDayZoomPrintPanel/>
  ///
  /// </summary>
  public class ActivityDayZoomPrintPanel : Control
  {
    public delegate void PrintChartClick(object sender, System.EventArgs e);
    public event PrintChartClick OnPrintChartClick;

    static ActivityDayZoomPrintPanel()
    {
      // This OverrideMetadata call tells the system that this element wants to provide
      // a style that is different than its base class.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityDayZoomPrintPanel), new FrameworkPropertyMetadata(typeof(ActivityDayZoomPrintPanel)));
    }

    private void PrintChart_Click(object sender, RoutedEventArgs e)
    {
      OnPrintChartClick(sender, e);
    }
  }
}
