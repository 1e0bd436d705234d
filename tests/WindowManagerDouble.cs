using System.Collections.Generic;
using Caliburn.Micro;

namespace OFV.Tests
{
    /// <summary>
    ///     Stands in the tests for Caliburn's window manager, which needs WPF: records what the code shows.
    /// </summary>
    internal sealed class WindowManagerDouble : IWindowManager
    {
        public readonly List<object> Shown = new List<object>();

        /// <summary>How the dialogs close.</summary>
        public bool? Result;

        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Result;
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
        }

        public void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
        }
    }
}
