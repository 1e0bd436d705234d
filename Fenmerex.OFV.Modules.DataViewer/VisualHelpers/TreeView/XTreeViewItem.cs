/*
 * Holds a tree item's expanded and selected flags and raises PropertyChanged for each one only
 * when its value actually changes.
 */
using System.ComponentModel;
using Fenmerex.OFV.Modules.DataViewer.Interfaces.Visual;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.TreeView
{
    /// <summary>
    /// Base of the speed details tree's view models: expansion and selection bound to the tree items.
    /// </summary>
    public class XTreeViewItem : ITreeViewItem
    {
        private bool _isExpanded;
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Assigning the current value returns early, so bound tree items get no
                // notification for a change that did not happen.
                if (_isExpanded == value) return;
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising the event when no handler is attached;
            // derived view models call this with their own property names.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
