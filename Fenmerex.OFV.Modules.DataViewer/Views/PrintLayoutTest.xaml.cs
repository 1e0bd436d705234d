/*
 * Code-behind for a WPF window that builds its XAML-declared layout when constructed.
 */
using System.Windows;

namespace Fenmerex.OFV.Modules.DataViewer.Views
{
    /// <summary>
    /// Interaction logic for PrintLayoutTest.xaml
    /// </summary>
    public partial class PrintLayoutTest : Window
    {
        public PrintLayoutTest()
        {
            // Builds the controls declared in the XAML, so named elements stay null until this
            // runs.
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
