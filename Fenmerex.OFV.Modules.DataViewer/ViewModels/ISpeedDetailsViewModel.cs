using System.Collections.ObjectModel;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.ViewModels
{
    /// <summary>
    /// provides a list of activity details for given speeding event
    /// </summary>
    public interface ISpeedDetailsViewModel
    {
        /// <summary>
        /// fetches the root nodes of the details tree
        /// </summary>
        ReadOnlyCollection<ISpeedDetailsViewModel> RootNodeCollection { get; }
    }
}
