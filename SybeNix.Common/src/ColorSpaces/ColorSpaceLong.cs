using ColorMine.ColorSpaces;

namespace SybeNix.Common.ColorSpaces
{
	/// <summary>
	/// A colour as Office's packed number 0x00BBGGRR (red in the low byte).
	/// </summary>
	public class ColorSpaceLong : ColorSpace
	{
		public ColorSpaceLong()
		{
		}

		public ColorSpaceLong(int value)
		{
			Long = value;
		}

		public long Long { get; private set; }

		public override void Initialize(IRgb color)
		{
			Long = ColorSpaceBrush.Channel(color.R) + (ColorSpaceBrush.Channel(color.G) << 8) + (ColorSpaceBrush.Channel(color.B) << 16);
		}

		public override IRgb ToRgb()
		{
			return new Rgb { R = Long & 0xFF, G = (Long >> 8) & 0xFF, B = (Long >> 16) & 0xFF };
		}
	}
}
