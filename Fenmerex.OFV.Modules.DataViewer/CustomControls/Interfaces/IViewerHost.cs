using System.Windows.Controls;
namespace Fenmerex.OFV.Modules.DataViewer.CustomControls.Interfaces
{
    /// <summary>
    /// provides access to the toolbar host in the viewer host.
    /// this is need as this host houses the 'ViewModeToolbar',
    /// and the help definition out there does not allow you do
    /// access to this element using standard binding methodologies.
    /// 
    /// this interface provides a consistent access point
    /// to this toolbar ViewModeToolbar
    /// </summary>
    public interface IViewerHost
    {
        Border ToolbarBorder { get; set; }

        void HookUpViewModeToolbar(ViewModeToolbar viewModeToolbar);
    }
}
