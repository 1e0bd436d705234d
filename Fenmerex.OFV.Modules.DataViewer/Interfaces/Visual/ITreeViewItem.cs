/*
 * Tree node state that raises change notifications when selection or expansion changes.
 */
using System.ComponentModel;

namespace Fenmerex.OFV.Modules.DataViewer.Interfaces.Visual
{
    public interface ITreeViewItem : INotifyPropertyChanged
    {
        bool IsSelected { get; set; }

        bool IsExpanded { get; set; }
    }
}
