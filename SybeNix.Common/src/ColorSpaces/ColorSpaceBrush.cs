using System;
using System.Drawing;
using ColorMine.ColorSpaces;

namespace SybeNix.Common.ColorSpaces
{
	/// <summary>
	/// A colour as a GDI+ solid brush (opaque).
	/// </summary>
	public class ColorSpaceBrush : ColorSpace
	{
		public ColorSpaceBrush()
		{
		}

		public ColorSpaceBrush(SolidBrush brush)
		{
			SolidBrush = brush;
		}

		public SolidBrush SolidBrush { get; private set; }

		public override void Initialize(IRgb color)
		{
			SolidBrush = new SolidBrush(Color.FromArgb(Channel(color.R), Channel(color.G), Channel(color.B)));
		}

		public override IRgb ToRgb()
		{
			var color = SolidBrush.Color;
			return new Rgb { R = color.R, G = color.G, B = color.B };
		}

		/// <summary>
		/// A channel of a computed colour rounded and held to 0-255.
		/// </summary>
		internal static int Channel(double value)
		{
			return (int)Math.Max(0, Math.Min(255, Math.Round(value)));
		}
	}
}
