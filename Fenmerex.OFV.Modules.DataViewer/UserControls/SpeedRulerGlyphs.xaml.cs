namespace Fenmerex.OFV.Modules.DataViewer.UserControls
{
	using System.Windows.Controls;

	/// <summary>
	///   A user control to represent a speed ruler.
	/// </summary>
	public partial class SpeedRulerGlyphs : UserControl
	{
        public SpeedRulerGlyphs()
		{
			this.InitializeComponent();
		}
	}
}
