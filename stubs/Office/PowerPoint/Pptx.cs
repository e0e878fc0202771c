// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): loading and saving presentations as .pptx.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using X = Microsoft.Office.Interop.PowerPoint.ShapeXml;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>A .pptx holding what the model holds: masters with their theme and layouts, slides with their shapes and pictures.</summary>
	internal static class Pptx
	{
		const double Emu = 12700;
		static XElement El(XElement e, string name) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);
		static XDocument Read(OpenXmlPart part) { using (var s = part.GetStream()) return XDocument.Load(s); }
		static void Write(OpenXmlPart part, XElement root)
		{
			using (var ms = new MemoryStream())
			{
				new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(ms);
				ms.Position = 0;
				part.FeedData(ms);
			}
		}
		static X.GetImage Images(OpenXmlPart part) => id =>
		{
			if (!(part.GetPartById(id) is ImagePart ip)) return null;
			using (var s = ip.GetStream()) using (var ms = new MemoryStream()) { s.CopyTo(ms); return Tuple.Create(ms.ToArray(), Path.GetExtension(ip.Uri.OriginalString)); }
		};

		internal static void Load(Presentation p, string file)
		{
			using (var doc = PresentationDocument.Open(file, false))
			{
				var pp = doc.PresentationPart;
				var pres = Read(pp).Root;
				var sz = El(pres, "sldSz");
				if (sz != null) { p.PageSetup.SlideWidth = (float)((long)sz.Attribute("cx") / Emu); p.PageSetup.SlideHeight = (float)((long)sz.Attribute("cy") / Emu); }
				var firstNum = pres.Attribute("firstSlideNum");
				if (firstNum != null) p.PageSetup.FirstSlideNumber = (int)firstNum;
				var masters = new Dictionary<SlideMasterPart, Master>();
				var layouts = new Dictionary<SlideLayoutPart, CustomLayout>();
				p.Designs.Items.Clear();
				foreach (var id in El(pres, "sldMasterIdLst")?.Elements() ?? Enumerable.Empty<XElement>())
				{
					var mp = (SlideMasterPart)pp.GetPartById((string)id.Attribute(X.R + "id"));
					var theme = mp.ThemePart == null ? null : Read(mp.ThemePart).Root;
					var d = p.Designs.Add((string)theme?.Attribute("name") ?? "Office Theme");
					var m = d.SlideMaster;
					masters[mp] = m;
					var te = El(theme, "themeElements");
					if (El(te, "clrScheme") != null) m.Theme.ThemeColorScheme.LoadXml(El(te, "clrScheme"));
					if (El(te, "fontScheme") != null) m.Theme.ThemeFontScheme.LoadXml(El(te, "fontScheme"));
					var mx = Read(mp).Root;
					LoadTree(El(El(mx, "cSld"), "spTree"), m.Shapes, mp);
					LoadBackground(El(mx, "cSld"), m.Background, mp, null);
					m.CustomLayouts.Items.Clear();
					foreach (var lid in El(mx, "sldLayoutIdLst")?.Elements() ?? Enumerable.Empty<XElement>())
					{
						if (!(mp.GetPartById((string)lid.Attribute(X.R + "id")) is SlideLayoutPart lp)) continue;
						var lx = Read(lp).Root;
						var l = m.CustomLayouts.Add((string)El(lx, "cSld")?.Attribute("name") ?? "Layout");
						LoadTree(El(El(lx, "cSld"), "spTree"), l.Shapes, lp);
						layouts[lp] = l;
					}
				}
				if (p.Designs.Count == 0) p.Designs.Add("Office Theme");
				foreach (var id in El(pres, "sldIdLst")?.Elements() ?? Enumerable.Empty<XElement>())
				{
					var sp = (SlidePart)pp.GetPartById((string)id.Attribute(X.R + "id"));
					var sx = Read(sp).Root;
					var s = new Slide(p);
					if (sp.SlideLayoutPart != null && layouts.TryGetValue(sp.SlideLayoutPart, out var l)) { s.CustomLayout = l; s.Design = l.Design; }
					else s.CustomLayout = p.SlideMaster.CustomLayouts.Items.LastOrDefault();
					// Any layout not named "Blank" gives ppLayoutCustom here, unlike PowerPoint,
					// which reports the layout type of a built-in layout such as a title slide.
					s.Layout = s.CustomLayout?.Name == "Blank" ? PpSlideLayout.ppLayoutBlank : PpSlideLayout.ppLayoutCustom;
					string name = (string)El(sx, "cSld")?.Attribute("name");
					if (!string.IsNullOrEmpty(name)) s.Name = name;
					if ((string)sx.Attribute("show") == "0") s.SlideShowTransition.Hidden = MsoTriState.msoTrue;
					if ((string)sx.Attribute("showMasterSp") == "0") s.DisplayMasterShapes = MsoTriState.msoFalse;
					LoadTree(El(El(sx, "cSld"), "spTree"), s.Shapes, sp);
					if (LoadBackground(El(sx, "cSld"), s.Background, sp, null)) s.FollowMasterBackground = MsoTriState.msoFalse;
					p.Slides.Items.Add(s);
				}
			}
		}

		static void LoadTree(XElement tree, Shapes into, OpenXmlPart part) { if (tree != null) X.ReadTree(tree, into, Images(part)); }

		static bool LoadBackground(XElement cSld, ShapeRange bg, OpenXmlPart part, object unused)
		{
			var bgPr = El(El(cSld, "bg"), "bgPr");
			if (bgPr == null) return false;
			X.ReadFill(bg.Fill, bgPr, Images(part));
			return true;
		}

		/// <summary>
		/// Every master gets this one fixed colour mapping, unlike PowerPoint, which writes each
		/// master's own mapping.
		/// </summary>
		static readonly string[] ClrMap = { "bg1", "lt1", "tx1", "dk1", "bg2", "lt2", "tx2", "dk2", "accent1", "accent1", "accent2", "accent2", "accent3", "accent3", "accent4", "accent4", "accent5", "accent5", "accent6", "accent6", "hlink", "hlink", "folHlink", "folHlink" };

		internal static void Save(Presentation p, string file)
		{
			var dir = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			// write to a temporary file first: the file may be the one the presentation came from
			string tmp = Path.Combine(dir, "~$" + Guid.NewGuid().ToString("N") + ".pptx");
			using (var doc = PresentationDocument.Create(tmp, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
			{
				var pp = doc.AddPresentationPart();
				var layoutParts = new Dictionary<CustomLayout, SlideLayoutPart>();
				var masterIds = new List<XElement>();
				uint layoutId = 2147483649;
				int mi = 0;
				foreach (var d in p.Designs.Items)
				{
					var m = d.SlideMaster;
					var mp = pp.AddNewPart<SlideMasterPart>("rIdM" + (++mi));
					var tp = mp.AddNewPart<ThemePart>("rIdT");
					Write(tp, Theme(m, d.Name));
					var ids = new List<XElement>();
					int li = 0;
					foreach (var l in m.CustomLayouts.Items)
					{
						var lp = mp.AddNewPart<SlideLayoutPart>("rIdL" + (++li));
						lp.AddPart(mp, "rIdM");
						Write(lp, new XElement(X.P + "sldLayout", NsAttrs(), new XAttribute("preserve", "1"),
							new XElement(X.P + "cSld", new XAttribute("name", l.Name ?? ""), Tree(l.Shapes, lp)),
							new XElement(X.P + "clrMapOvr", new XElement(X.A + "masterClrMapping"))));
						layoutParts[l] = lp;
						ids.Add(new XElement(X.P + "sldLayoutId", new XAttribute("id", layoutId++), new XAttribute(X.R + "id", "rIdL" + li)));
					}
					var clrMap = new XElement(X.P + "clrMap");
					for (int i = 0; i < ClrMap.Length; i += 2) clrMap.Add(new XAttribute(ClrMap[i], ClrMap[i + 1]));
					Write(mp, new XElement(X.P + "sldMaster", NsAttrs(),
						new XElement(X.P + "cSld", Background(m.Background, mp, true), Tree(m.Shapes, mp)), clrMap,
						new XElement(X.P + "sldLayoutIdLst", ids)));
					masterIds.Add(new XElement(X.P + "sldMasterId", new XAttribute("id", layoutId++), new XAttribute(X.R + "id", "rIdM" + mi)));
				}
				var slideIds = new List<XElement>();
				int si = 0;
				foreach (var s in p.Slides.Items)
				{
					var sp = pp.AddNewPart<SlidePart>("rIdS" + (++si));
					var layout = s.CustomLayout != null && layoutParts.ContainsKey(s.CustomLayout) ? s.CustomLayout : s.Design.SlideMaster.CustomLayouts.Items.LastOrDefault();
					if (layout != null) sp.AddPart(layoutParts[layout], "rIdL");
					var root = new XElement(X.P + "sld", NsAttrs(),
						new XElement(X.P + "cSld", string.IsNullOrEmpty(s.Name) ? null : new XAttribute("name", s.Name),
							s.FollowMasterBackground == MsoTriState.msoFalse ? Background(s.Background, sp, false) : null, Tree(s.Shapes, sp)),
						new XElement(X.P + "clrMapOvr", new XElement(X.A + "masterClrMapping")));
					if (s.SlideShowTransition.Hidden == MsoTriState.msoTrue) root.Add(new XAttribute("show", "0"));
					if (s.DisplayMasterShapes == MsoTriState.msoFalse) root.Add(new XAttribute("showMasterSp", "0"));
					Write(sp, root);
					slideIds.Add(new XElement(X.P + "sldId", new XAttribute("id", s.SlideID), new XAttribute(X.R + "id", "rIdS" + si)));
				}
				var presRoot = new XElement(X.P + "presentation", NsAttrs(), new XAttribute("saveSubsetFonts", "1"),
					new XElement(X.P + "sldMasterIdLst", masterIds),
					slideIds.Count > 0 ? new XElement(X.P + "sldIdLst", slideIds) : null,
					new XElement(X.P + "sldSz", new XAttribute("cx", (long)Math.Round(p.PageSetup.SlideWidth * Emu)), new XAttribute("cy", (long)Math.Round(p.PageSetup.SlideHeight * Emu))),
					new XElement(X.P + "notesSz", new XAttribute("cx", 6858000), new XAttribute("cy", 9144000)));
				if (p.PageSetup.FirstSlideNumber != 1) presRoot.Add(new XAttribute("firstSlideNum", p.PageSetup.FirstSlideNumber));
				Write(pp, presRoot);
			}
			if (File.Exists(file)) File.Delete(file);
			File.Move(tmp, file);
		}

		static object[] NsAttrs() => new object[] { new XAttribute(XNamespace.Xmlns + "a", X.A.NamespaceName), new XAttribute(XNamespace.Xmlns + "r", X.R.NamespaceName), new XAttribute(XNamespace.Xmlns + "p", X.P.NamespaceName) };

		static X.AddImage ImageAdder(OpenXmlPart part)
		{
			var done = new Dictionary<byte[], string>();
			return (bytes, ext) =>
			{
				if (done.TryGetValue(bytes, out var id)) return id;
				ext = (ext ?? ".png").ToLowerInvariant();
				var type = ext == ".jpg" || ext == ".jpeg" ? ImagePartType.Jpeg : ext == ".gif" ? ImagePartType.Gif : ext == ".bmp" ? ImagePartType.Bmp : ext == ".tif" || ext == ".tiff" ? ImagePartType.Tiff : ext == ".emf" ? ImagePartType.Emf : ext == ".wmf" ? ImagePartType.Wmf : ImagePartType.Png;
				ImagePart ip = part is SlidePart sp ? sp.AddImagePart(type) : part is SlideLayoutPart lp ? lp.AddImagePart(type) : ((SlideMasterPart)part).AddImagePart(type);
				using (var ms = new MemoryStream(bytes)) ip.FeedData(ms);
				return done[bytes] = part.GetIdOfPart(ip);
			};
		}

		static XElement Tree(Shapes shapes, OpenXmlPart part)
		{
			var add = ImageAdder(part);
			return new XElement(X.P + "spTree",
				new XElement(X.P + "nvGrpSpPr", new XElement(X.P + "cNvPr", new XAttribute("id", 1), new XAttribute("name", "")), new XElement(X.P + "cNvGrpSpPr"), new XElement(X.P + "nvPr")),
				new XElement(X.P + "grpSpPr"),
				shapes.Items.Select(s => X.Write(s, X.P, add)));
		}

		static XElement Background(ShapeRange bg, OpenXmlPart part, bool always)
		{
			var f = bg.Fill;
			if (!always && f.Visible != MsoTriState.msoTrue) return null;
			return new XElement(X.P + "bg", new XElement(X.P + "bgPr", X.FillXml(f, ImageAdder(part)), new XElement(X.A + "effectLst")));
		}

		static XElement Theme(Master m, string name)
		{
			var a = X.A;
			XElement Solid(string c) => new XElement(a + "solidFill", new XElement(a + "schemeClr", new XAttribute("val", c)));
			XElement Line(int w) => new XElement(a + "ln", new XAttribute("w", w), Solid("phClr"));
			// The fill, line and effect styles are a fixed plain set, unlike PowerPoint, which
			// saves the theme's own format scheme.
			var fmt = new XElement(a + "fmtScheme", new XAttribute("name", "Office"),
				new XElement(a + "fillStyleLst", Solid("phClr"), Solid("phClr"), Solid("phClr")),
				new XElement(a + "lnStyleLst", Line(6350), Line(12700), Line(19050)),
				new XElement(a + "effectStyleLst", Enumerable.Range(0, 3).Select(i => new XElement(a + "effectStyle", new XElement(a + "effectLst")))),
				new XElement(a + "bgFillStyleLst", Solid("phClr"), Solid("phClr"), Solid("phClr")));
			return new XElement(a + "theme", new XAttribute(XNamespace.Xmlns + "a", a.NamespaceName), new XAttribute("name", name ?? "Office Theme"),
				new XElement(a + "themeElements", m.Theme.ThemeColorScheme.ToXml(), m.Theme.ThemeFontScheme.ToXml(), fmt));
		}
	}
}
