using System.Globalization;
using ColorMine.ColorSpaces;

namespace SybeNix.Common.ColorSpaces
{
	/// <summary>
	/// A colour as six hex digits RRGGBB, without '#', as Open XML writes it.
	/// </summary>
	public class ColorSpaceHex : ColorSpace
	{
		public ColorSpaceHex()
		{
		}

		public ColorSpaceHex(string hex)
		{
			Hex = hex;
		}

		public string Hex { get; private set; }

		public override void Initialize(IRgb color)
		{
			Hex = ColorSpaceBrush.Channel(color.R).ToString("X2") + ColorSpaceBrush.Channel(color.G).ToString("X2") + ColorSpaceBrush.Channel(color.B).ToString("X2");
		}

		public override IRgb ToRgb()
		{
			var value = int.Parse(Hex.TrimStart('#'), NumberStyles.HexNumber);
			return new Rgb { R = (value >> 16) & 0xFF, G = (value >> 8) & 0xFF, B = value & 0xFF };
		}
	}
}
