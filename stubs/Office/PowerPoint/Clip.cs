// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): copy and paste through the WinForms clipboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.StandIn;
using X = Microsoft.Office.Interop.PowerPoint.ShapeXml;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>
	/// Shapes go to the clipboard as Office puts them there: a GVML package under "Art::GVML ClipFormat",
	/// a PNG and their text; slides under "PowerPoint 14.0 Slides Package". Paste reads these back.
	/// </summary>
	internal static class Clip
	{
		internal const string Gvml = "Art::GVML ClipFormat", SlidesFormat = "PowerPoint 14.0 Slides Package";
		const string DrawingType = "application/vnd.openxmlformats-officedocument.drawing+xml";
		const string OfficeDocRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
		const string ImageRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image";
		static readonly XNamespace LC = "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas";
		static IDataObject fallback;
		static bool noClipboard;
		static List<Slide> slides;
		static string slidesToken;

		/// <summary>The clipboard; an in-process one where there is no display.</summary>
		static void Put(DataObject d)
		{
			fallback = d;
			if (noClipboard) return;
			try { Clipboard.SetDataObject(d, true); } catch (Exception) { noClipboard = true; }
		}
		static IDataObject Get()
		{
			if (noClipboard) return fallback;
			try { return Clipboard.GetDataObject(); } catch (Exception) { noClipboard = true; return fallback; }
		}

		internal static void SetText(string t)
		{
			var d = new DataObject();
			d.SetText(string.IsNullOrEmpty(t) ? " " : t);
			Put(d);
		}
		internal static string GetText()
		{
			var d = Get();
			return d?.GetData(DataFormats.UnicodeText) as string ?? d?.GetData(DataFormats.Text) as string;
		}

		internal static void SetSlides(IEnumerable<Slide> s)
		{
			slides = s.Select(x => x.CloneInto(x.Presentation)).ToList();
			slidesToken = Guid.NewGuid().ToString();
			var d = new DataObject();
			// Only a token goes under the slides format, and the slides stay in this process's
			// memory, so another process cannot paste them; PowerPoint puts the slides package
			// itself there.
			d.SetData(SlidesFormat, slidesToken);
			var ps = slides.FirstOrDefault()?.Presentation.PageSetup;
			if (ps != null) d.SetData("PNG", Png((int)(ps.SlideWidth * 96 / 72), (int)(ps.SlideHeight * 96 / 72), null));
			Put(d);
		}
		internal static bool HasSlides() => slidesToken != null && Get()?.GetData(SlidesFormat) as string == slidesToken;
		internal static List<Slide> GetSlides(Presentation p) => HasSlides() ? slides.Select(s => s.CloneInto(p)).ToList() : null;

		static MemoryStream Png(int w, int h, byte[] picture)
		{
			string f = Path.GetTempFileName();
			try { Blank.Image(f, w, h, "png", picture); return new MemoryStream(File.ReadAllBytes(f)); }
			finally { File.Delete(f); }
		}

		internal static void SetShapes(IEnumerable<Shape> list)
		{
			var shapes = list.ToList();
			var d = new DataObject();
			d.SetData(Gvml, ToGvml(shapes));
			float l = shapes.Min(s => s.Left), t = shapes.Min(s => s.Top), r = shapes.Max(s => s.Left + s.Width), b = shapes.Max(s => s.Top + s.Height);
			d.SetData("PNG", Png((int)Math.Round((r - l) * 96 / 72), (int)Math.Round((b - t) * 96 / 72), shapes.Count == 1 ? shapes[0].Picture : null));
			var text = string.Join("\r\n", shapes.Where(s => s.TextData != null && s.TextData.Text.Length > 0).Select(s => s.TextData.Text));
			if (text.Length > 0) d.SetText(text);
			Put(d);
		}

		static void Entry(ZipArchive zip, string name, Action<Stream> write) { using (var s = zip.CreateEntry(name).Open()) write(s); }
		static void Entry(ZipArchive zip, string name, XElement x) => Entry(zip, name, s => new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), x).Save(s));
		static readonly XNamespace CT = "http://schemas.openxmlformats.org/package/2006/content-types", RS = "http://schemas.openxmlformats.org/package/2006/relationships";

		/// <summary>An Office drawing package: the shapes in a locked canvas, their pictures beside it.</summary>
		internal static MemoryStream ToGvml(List<Shape> shapes)
		{
			var ms = new MemoryStream();
			using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				var rels = new XElement(RS + "Relationships");
				var exts = new HashSet<string>();
				int n = 0;
				X.AddImage add = (bytes, ext) =>
				{
					ext = string.IsNullOrEmpty(ext) ? ".png" : ext.ToLowerInvariant();
					exts.Add(ext.TrimStart('.'));
					string name = "image" + (++n) + ext, id = "rId" + n;
					Entry(zip, "clipboard/media/" + name, s => s.Write(bytes, 0, bytes.Length));
					rels.Add(new XElement(RS + "Relationship", new XAttribute("Id", id), new XAttribute("Type", ImageRel), new XAttribute("Target", "../media/" + name)));
					return id;
				};
				const double Emu = 12700;
				long L(double v) => (long)Math.Round(v * Emu);
				float l = shapes.Min(s => s.Left), t = shapes.Min(s => s.Top), w = shapes.Max(s => s.Left + s.Width) - l, h = shapes.Max(s => s.Top + s.Height) - t;
				XElement Pt(string name, string a, double x, string b, double y) => new XElement(X.A + name, new XAttribute(a, L(x)), new XAttribute(b, L(y)));
				var root = new XElement(X.A + "graphic", new XAttribute(XNamespace.Xmlns + "a", X.A.NamespaceName), new XAttribute(XNamespace.Xmlns + "r", X.R.NamespaceName),
					new XElement(X.A + "graphicData", new XAttribute("uri", LC.NamespaceName),
						new XElement(LC + "lockedCanvas", new XAttribute(XNamespace.Xmlns + "lc", LC.NamespaceName),
							new XElement(X.A + "nvGrpSpPr", new XElement(X.A + "cNvPr", new XAttribute("id", 0), new XAttribute("name", "")), new XElement(X.A + "cNvGrpSpPr")),
							new XElement(X.A + "grpSpPr", new XElement(X.A + "xfrm", Pt("off", "x", l, "y", t), Pt("ext", "cx", w, "cy", h), Pt("chOff", "x", l, "y", t), Pt("chExt", "cx", w, "cy", h))),
							shapes.Select(s => X.Write(s, X.A, add)))));
				Entry(zip, "clipboard/drawings/drawing1.xml", root);
				Entry(zip, "clipboard/drawings/_rels/drawing1.xml.rels", rels);
				Entry(zip, "_rels/.rels", new XElement(RS + "Relationships", new XElement(RS + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", OfficeDocRel), new XAttribute("Target", "clipboard/drawings/drawing1.xml"))));
				Entry(zip, "[Content_Types].xml", new XElement(CT + "Types",
					new XElement(CT + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
					new XElement(CT + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
					exts.Select(e => new XElement(CT + "Default", new XAttribute("Extension", e), new XAttribute("ContentType", e == "jpg" ? "image/jpeg" : "image/" + e))),
					new XElement(CT + "Override", new XAttribute("PartName", "/clipboard/drawings/drawing1.xml"), new XAttribute("ContentType", DrawingType))));
			}
			ms.Position = 0;
			return ms;
		}

		/// <summary>The shapes a GVML package holds (its drawing part is a locked canvas or a slide).</summary>
		internal static List<Shape> FromGvml(Stream stream)
		{
			var copy = new MemoryStream();
			if (stream.CanSeek) stream.Position = 0;
			stream.CopyTo(copy);
			copy.Position = 0;
			using (var zip = new ZipArchive(copy, ZipArchiveMode.Read))
			{
				XElement Load(string name) { var e = zip.GetEntry(name); if (e == null) return null; using (var s = e.Open()) return XDocument.Load(s).Root; }
				string target = (string)Load("_rels/.rels")?.Elements(RS + "Relationship").FirstOrDefault(r => (string)r.Attribute("Type") == OfficeDocRel)?.Attribute("Target");
				string drawing = new[] { target?.TrimStart('/'), "clipboard/drawings/drawingEx.xml", "clipboard/drawings/drawing1.xml" }.First(x => x != null && zip.GetEntry(x) != null);
				var root = Load(drawing);
				string dir = Path.GetDirectoryName(drawing).Replace('\\', '/');
				var rels = Load(dir + "/_rels/" + Path.GetFileName(drawing) + ".rels");
				var tree = root.Name.LocalName == "sld" ? root.Descendants().First(e => e.Name.LocalName == "spTree") : root.Descendants().First(e => e.Name.LocalName == "lockedCanvas");
				var holder = new Shapes(null);
				X.ReadTree(tree, holder, id =>
				{
					string t = (string)rels?.Elements(RS + "Relationship").FirstOrDefault(r => (string)r.Attribute("Id") == id)?.Attribute("Target");
					if (t == null) return null;
					var parts = new List<string>(dir.Split('/'));
					foreach (var seg in t.Split('/')) { if (seg == "..") parts.RemoveAt(parts.Count - 1); else if (seg != ".") parts.Add(seg); }
					var e = zip.GetEntry(string.Join("/", parts).TrimStart('/'));
					if (e == null) return null;
					using (var s = e.Open()) using (var ms = new MemoryStream()) { s.CopyTo(ms); return Tuple.Create(ms.ToArray(), Path.GetExtension(t)); }
				});
				return holder.Items.ToList();
			}
		}

		static byte[] Bytes(object o)
		{
			if (o is MemoryStream ms) return ms.ToArray();
			// Windows copies a stream's bytes when it is put on the clipboard; Mono keeps the stream, which its owner may have closed
			if (o is FileStream fs && !fs.CanRead) return File.Exists(fs.Name) ? File.ReadAllBytes(fs.Name) : null;
			if (o is Stream s) { using (var c = new MemoryStream()) { if (s.CanSeek) s.Position = 0; s.CopyTo(c); return c.ToArray(); } }
			if (o is System.Drawing.Image img) using (var c = new MemoryStream()) { img.Save(c, System.Drawing.Imaging.ImageFormat.Png); return c.ToArray(); }
			return null;
		}

		/// <summary>Pastes into a shape collection: the clip's shapes, or a picture, or a text box, as the data and the asked type allow.</summary>
		internal static IEnumerable<Shape> PasteShapes(Shapes target, PpPasteDataType? type)
		{
			var d = Get();
			if (d == null) throw new COMException("Shapes.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
			var t = type ?? PpPasteDataType.ppPasteDefault;
			bool picture = t == PpPasteDataType.ppPasteBitmap || t == PpPasteDataType.ppPasteEnhancedMetafile || t == PpPasteDataType.ppPasteMetafilePicture
				|| t == PpPasteDataType.ppPasteGIF || t == PpPasteDataType.ppPasteJPG || t == PpPasteDataType.ppPastePNG;
			List<Shape> clip = null;
			if (t != PpPasteDataType.ppPasteText && d.GetDataPresent(Gvml) && Bytes(d.GetData(Gvml)) is byte[] g && g.Length > 0)
				clip = FromGvml(new MemoryStream(g));
			if (clip != null && !picture) return clip.Select(s => target.Insert(s, -1)).ToList();
			var ps = target.Presentation?.PageSetup ?? new PageSetup();
			if (t != PpPasteDataType.ppPasteText)
			{
				var png = Bytes(d.GetData("PNG")) ?? Bytes(d.GetData(DataFormats.Bitmap));
				if (png != null || clip != null)
				{
					float l = clip?.Min(s => s.Left) ?? -1, tp = clip?.Min(s => s.Top) ?? -1;
					float w = clip == null ? -1 : clip.Max(s => s.Left + s.Width) - l, h = clip == null ? -1 : clip.Max(s => s.Top + s.Height) - tp;
					if (png == null) png = Png((int)(w * 96 / 72), (int)(h * 96 / 72), null).ToArray();
					var pic = target.AddPictureBytes(png, ".png", Math.Max(0, l), Math.Max(0, tp), w, h);
					if (clip == null) { pic.Left = (ps.SlideWidth - pic.Width) / 2; pic.Top = (ps.SlideHeight - pic.Height) / 2; }
					return new[] { pic };
				}
			}
			var text = d.GetData(DataFormats.UnicodeText) as string ?? d.GetData(DataFormats.Text) as string;
			if (text == null) throw new COMException("Shapes.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
			var box = target.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, ps.SlideWidth / 4, ps.SlideHeight / 3, ps.SlideWidth / 2, 40);
			box.TextFrame.TextRange.Text = text;
			return new[] { box };
		}
	}
}
