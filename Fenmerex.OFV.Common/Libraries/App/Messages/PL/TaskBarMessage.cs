using System.Windows.Shell;

namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    /// <summary>
    ///     Progress to show on the task bar button. The state is kept as its number so that the
    ///     message can be passed around where the WPF types are not loaded.
    /// </summary>
    public sealed class TaskBarMessage
    {
        private readonly int _state;

        public TaskBarMessage(int max, int value, TaskbarItemProgressState state)
        {
            Max = max;
            Value = value;
            _state = (int)state;
        }

        /// <summary>
        ///     True shows an indeterminate progress, false none.
        /// </summary>
        public TaskBarMessage(bool busy)
        {
            Max = 1;
            Value = 1;
            _state = busy ? 1 : 0; // Indeterminate : None
        }

        public int Max { get; private set; }

        public int Value { get; private set; }

        public TaskbarItemProgressState State
        {
            get { return (TaskbarItemProgressState)_state; }
        }
    }
}
