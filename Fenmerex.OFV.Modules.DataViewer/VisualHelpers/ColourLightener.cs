namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers
{
	using System.Windows.Media;

	public static class ColourLightener
	{
		public static float Lerp(this float start, float end, float amount)
		{
			var difference = end - start;
			var adjusted = difference * amount;
			return start + adjusted;
		}

		public static Color Lerp(this Color colour, Color to, float amount)
		{
			// start colours as lerp-able floats
			var sa = (float)colour.A;
			var sr = (float)colour.R;
			var sg = (float)colour.G;
			var sb = (float)colour.B;

			// end colours as lerp-able floats
			var ea = (float)to.A;
			var er = (float)to.R;
			var eg = (float)to.G;
			var eb = (float)to.B;

			// lerp the colours to get the difference
			var a = (byte)Lerp(sa, ea, amount);
			var r = (byte)Lerp(sr, er, amount);
			var g = (byte)Lerp(sg, eg, amount);
			var b = (byte)Lerp(sb, eb, amount);

			// return the new colour
			return Color.FromArgb(a, r, g, b);
		}

		public static Color Lerp(this Color? colour, Color to, float amount)
		{
			if (colour != null)
			{
				return Lerp(colour.Value, to, amount);
			}

			return new Color();
		}
	}
}
