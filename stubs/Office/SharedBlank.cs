// Stands in for the Office object model: what needs a renderer (pictures of slides, PDF, video) is written blank, in the asked kind and size.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Microsoft.Office.StandIn
{
	internal static class Blank
	{
		/// <summary>A white picture w x h pixels; kind is the filter name (png, jpg, gif, bmp, tif); a source picture is drawn into it.</summary>
		internal static void Image(string file, int w, int h, string kind = null, byte[] source = null)
		{
			kind = (kind ?? Path.GetExtension(file).TrimStart('.')).ToLowerInvariant();
			var format = kind.StartsWith("jp") ? ImageFormat.Jpeg : kind == "gif" ? ImageFormat.Gif : kind == "bmp" ? ImageFormat.Bmp : kind.StartsWith("tif") ? ImageFormat.Tiff : kind == "emf" || kind == "wmf" ? ImageFormat.Png : ImageFormat.Png;
			using (var bmp = new Bitmap(Math.Max(1, w), Math.Max(1, h)))
			{
				using (var g = Graphics.FromImage(bmp))
				{
					g.Clear(source == null ? Color.White : Color.Transparent);
					if (source != null) try { using (var ms = new MemoryStream(source)) using (var img = System.Drawing.Image.FromStream(ms)) g.DrawImage(img, 0, 0, bmp.Width, bmp.Height); } catch (Exception) { }
				}
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
				// saved through a managed stream, so that file names take Mono's path mapping
				using (var ms = new MemoryStream()) { bmp.Save(ms, format); File.WriteAllBytes(file, ms.ToArray()); }
			}
		}

		/// <summary>Size in points (96 dpi) of a picture; 100 x 100 when it cannot be read.</summary>
		internal static SizeF PictureSize(byte[] bytes)
		{
			try { using (var ms = new MemoryStream(bytes)) using (var img = System.Drawing.Image.FromStream(ms)) return new SizeF(img.Width * 72f / 96f, img.Height * 72f / 96f); }
			catch (Exception) { return new SizeF(100, 100); }
		}

		/// <summary>A minimal valid PDF of blank pages, each w x h points.</summary>
		internal static void Pdf(string file, float w, float h, int pages)
		{
			var objs = new System.Collections.Generic.List<string>();
			var kids = new StringBuilder();
			for (int i = 0; i < pages; i++) kids.Append(3 + i).Append(" 0 R ");
			objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
			objs.Add("<< /Type /Pages /Kids [" + kids.ToString().Trim() + "] /Count " + pages + " >>");
			string box = "[0 0 " + w.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " " + h.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + "]";
			for (int i = 0; i < pages; i++) objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox " + box + " /Resources << >> >>");
			var sb = new StringBuilder("%PDF-1.4\n");
			var offsets = new int[objs.Count];
			for (int i = 0; i < objs.Count; i++) { offsets[i] = sb.Length; sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n"); }
			int xref = sb.Length;
			sb.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
			foreach (var o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
			sb.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, sb.ToString(), Encoding.ASCII);
		}

		/// <summary>A video file of the asked kind holding no frames: an MP4 header (ftyp and an empty moov with the size) or a bare WMV header.</summary>
		internal static void Video(string file, int w, int h)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			using (var fs = File.Create(file))
			using (var bw = new BinaryWriter(fs))
			{
				Action<int> be = v => { bw.Write((byte)(v >> 24)); bw.Write((byte)(v >> 16)); bw.Write((byte)(v >> 8)); bw.Write((byte)v); };
				if (Path.GetExtension(file).ToLowerInvariant() == ".wmv")
				{
					bw.Write(new Guid("75B22630-668E-11CF-A6D9-00AA0062CE6C").ToByteArray()); bw.Write((long)30); bw.Write(0); bw.Write((short)0x0201);
					return;
				}
				be(24); bw.Write(Encoding.ASCII.GetBytes("ftypisom")); be(512); bw.Write(Encoding.ASCII.GetBytes("isommp41"));
				// moov > mvhd (timescale 1000, no duration) and a track header carrying the frame size
				byte[] mvhd = new byte[100], tkhd = new byte[84];
				mvhd[15] = 0xE8; mvhd[14] = 0x03; mvhd[20] = 1; mvhd[24] = 1; mvhd[99] = 2;
				tkhd[3] = 3; tkhd[15] = 1; tkhd[40] = 1; tkhd[56] = 1; tkhd[72] = 0x40;
				Action<byte[], int, int> put = (b, at, v) => { b[at] = (byte)(v >> 8); b[at + 1] = (byte)v; };
				put(tkhd, 76, w); put(tkhd, 80, h);
				be(8 + 8 + mvhd.Length + 8 + 8 + tkhd.Length); bw.Write(Encoding.ASCII.GetBytes("moov"));
				be(8 + mvhd.Length); bw.Write(Encoding.ASCII.GetBytes("mvhd")); bw.Write(mvhd);
				be(8 + 8 + tkhd.Length); bw.Write(Encoding.ASCII.GetBytes("trak"));
				be(8 + tkhd.Length); bw.Write(Encoding.ASCII.GetBytes("tkhd")); bw.Write(tkhd);
			}
		}
	}
}
