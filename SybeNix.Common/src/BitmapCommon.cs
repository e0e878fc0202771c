using System.Drawing;
using System.IO;

namespace SybeNix.Common
{
	public static class BitmapCommon
	{
		/// <summary>
		/// The size, in points, at which the picture in the file is shown: pixels at the picture's own
		/// resolution (96 dpi when it names none). Only the header is read.
		/// </summary>
		public static System.Windows.Size GetImageSizeFromFilePath(this string filePath)
		{
			using (var stream = File.OpenRead(filePath))
			using (var image = Image.FromStream(stream, false, false))
			{
				var dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
				var dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
				return new System.Windows.Size(image.Width * 72.0 / dpiX, image.Height * 72.0 / dpiY);
			}
		}
	}
}
