namespace Fenmerex.OFV.Host.Application
{
    /// <summary>
    ///     The client application; its bootstrapper (a resource of App.xaml) starts it.
    /// </summary>
    public partial class App
    {
    }
}
