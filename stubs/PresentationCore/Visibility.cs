// Stands for WPF's System.Windows.Visibility (PresentationCore) where WPF is missing; values as WPF's.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }
}
