// Stands for WPF's System.Windows.Shell.TaskbarItemProgressState (PresentationFramework) where WPF is missing; values as WPF's.
namespace System.Windows.Shell
{
    public enum TaskbarItemProgressState
    {
        None,
        Indeterminate,
        Normal,
        Error,
        Paused
    }
}
