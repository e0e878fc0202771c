// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): shapes to and from DrawingML, for .pptx slides and GVML clips.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>
	/// Writes and reads the model's shapes as DrawingML. On a slide the shape elements are in the
	/// presentation namespace (p:sp), in a GVML clip they are DrawingML's own (a:sp in a locked canvas).
	/// </summary>
	internal static class ShapeXml
	{
		internal static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
		internal static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main";
		internal static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		const double Emu = 12700;
		static readonly string[] Slots = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink", "tx1", "bg1", "tx2", "bg2" };
		static readonly Dictionary<MsoAutoShapeType, string> Geoms = new Dictionary<MsoAutoShapeType, string>
		{
			{ MsoAutoShapeType.msoShapeRectangle, "rect" }, { MsoAutoShapeType.msoShapeRoundedRectangle, "roundRect" }, { MsoAutoShapeType.msoShapeOval, "ellipse" },
			{ MsoAutoShapeType.msoShapeDiamond, "diamond" }, { MsoAutoShapeType.msoShapeIsoscelesTriangle, "triangle" }, { MsoAutoShapeType.msoShapeRightTriangle, "rtTriangle" },
			{ MsoAutoShapeType.msoShapeParallelogram, "parallelogram" }, { MsoAutoShapeType.msoShapeTrapezoid, "trapezoid" }, { MsoAutoShapeType.msoShapeHexagon, "hexagon" },
			{ MsoAutoShapeType.msoShapeOctagon, "octagon" }, { MsoAutoShapeType.msoShapeCross, "plus" }, { MsoAutoShapeType.msoShapeRegularPentagon, "pentagon" },
			{ MsoAutoShapeType.msoShapeCan, "can" }, { MsoAutoShapeType.msoShapeCube, "cube" }
		};
		static string N(double v) => ((long)Math.Round(v)).ToString(CultureInfo.InvariantCulture);
		static long L(XElement e, string attr) => e == null ? 0 : (long?)e.Attribute(attr) ?? 0;
		static XElement El(XElement e, string name) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);

		// ---------- writing ----------

		/// <summary>Adds a picture's bytes as a part and returns its relationship id.</summary>
		internal delegate string AddImage(byte[] bytes, string ext);

		internal static XElement Write(Shape s, XNamespace ns, AddImage addImage)
		{
			var nvPr = new XElement(ns + "cNvPr", new XAttribute("id", s.Id), new XAttribute("name", s.Name ?? ""));
			if (!string.IsNullOrEmpty(s.AlternativeText)) nvPr.Add(new XAttribute("descr", s.AlternativeText));
			if (!string.IsNullOrEmpty(s.Title)) nvPr.Add(new XAttribute("title", s.Title));
			if (s.Visible == MsoTriState.msoFalse) nvPr.Add(new XAttribute("hidden", "1"));
			XElement NvPr() => ns == P ? new XElement(P + "nvPr", s.PlaceholderType != PpPlaceholderType.ppPlaceholderMixed ? new XElement(P + "ph", new XAttribute("type", PhName(s.PlaceholderType))) : null) : null;
			if (s.Children != null)
				return new XElement(ns + "grpSp",
					new XElement(ns + "nvGrpSpPr", nvPr, new XElement(ns + "cNvGrpSpPr"), NvPr()),
					new XElement(ns + "grpSpPr", Xfrm(s, true)),
					s.Children.Items.Select(c => Write(c, ns, addImage)));
			if (s.Table != null)
			{
				var t = s.Table;
				return new XElement(ns + "graphicFrame",
					new XElement(ns + "nvGraphicFramePr", nvPr, new XElement(ns + "cNvGraphicFramePr", new XElement(A + "graphicFrameLocks", new XAttribute("noGrp", "1"))), NvPr()),
					new XElement(ns + "xfrm", Xfrm(s, false).Elements()),
					new XElement(A + "graphic", new XElement(A + "graphicData", new XAttribute("uri", "http://schemas.openxmlformats.org/drawingml/2006/table"),
						new XElement(A + "tbl", new XElement(A + "tblPr", new XAttribute("firstRow", "1"), new XAttribute("bandRow", "1")),
							new XElement(A + "tblGrid", t.columns.Select(c => new XElement(A + "gridCol", new XAttribute("w", N(c.Width * Emu))))),
							t.rows.Select((r, i) => new XElement(A + "tr", new XAttribute("h", N(r.Height * Emu)),
								t.cells[i].Select(c => new XElement(A + "tc", TextXml(c.Shape.TextData, A + "txBody"), new XElement(A + "tcPr")))))))));
			}
			if (s.Picture != null)
				return new XElement(ns + "pic",
					new XElement(ns + "nvPicPr", nvPr, new XElement(ns + "cNvPicPr", new XElement(A + "picLocks", new XAttribute("noChangeAspect", "1"))), NvPr()),
					new XElement(ns + "blipFill", new XElement(A + "blip", new XAttribute(R + "embed", addImage(s.Picture, s.PictureExt))), new XElement(A + "stretch", new XElement(A + "fillRect"))),
					new XElement(ns + "spPr", Xfrm(s, false), Geom(s), FillXml(s.Fill, addImage), LineXml(s.Line)));
			var cNv = new XElement(ns + "cNvSpPr");
			if (s.Type == MsoShapeType.msoTextBox) cNv.Add(new XAttribute("txBox", "1"));
			var sp = new XElement(ns + "sp", new XElement(ns + "nvSpPr", nvPr, cNv, NvPr()),
				new XElement(ns + "spPr", Xfrm(s, false), Geom(s), FillXml(s.Fill, addImage), LineXml(s.Line)));
			if (s.TextData != null)
			{
				var body = TextXml(s.TextData, ns == P ? P + "txBody" : A + "txBody");
				sp.Add(ns == P ? body : new XElement(A + "txSp", body, new XElement(A + "useSpRect")));
			}
			return sp;
		}

		static string PhName(PpPlaceholderType t) => t == PpPlaceholderType.ppPlaceholderTitle ? "title" : t == PpPlaceholderType.ppPlaceholderCenterTitle ? "ctrTitle" : t == PpPlaceholderType.ppPlaceholderSubtitle ? "subTitle" : t == PpPlaceholderType.ppPlaceholderPicture ? "pic" : t == PpPlaceholderType.ppPlaceholderObject ? "obj" : "body";

		static XElement Xfrm(Shape s, bool group)
		{
			var x = new XElement(A + "xfrm",
				new XElement(A + "off", new XAttribute("x", N(s.Left * Emu)), new XAttribute("y", N(s.Top * Emu))),
				new XElement(A + "ext", new XAttribute("cx", N(s.Width * Emu)), new XAttribute("cy", N(s.Height * Emu))));
			if (s.Rotation != 0) x.Add(new XAttribute("rot", N(s.Rotation * 60000)));
			if (s.HorizontalFlip == MsoTriState.msoTrue) x.Add(new XAttribute("flipH", "1"));
			if (s.VerticalFlip == MsoTriState.msoTrue) x.Add(new XAttribute("flipV", "1"));
			// children keep slide coordinates: the child box is the group's box
			if (group) { x.Add(new XElement(A + "chOff", x.Element(A + "off").Attributes()), new XElement(A + "chExt", x.Element(A + "ext").Attributes())); }
			return x;
		}

		static XElement Geom(Shape s)
		{
			string prst = s.Type == MsoShapeType.msoLine ? "line" : Geoms.TryGetValue(s.AutoShapeType, out var g) ? g : "rect";
			return new XElement(A + "prstGeom", new XAttribute("prst", prst), new XElement(A + "avLst"));
		}

		internal static XElement ColorXml(Core.ColorFormat c, float transparency)
		{
			XElement e;
			if (c.Type == MsoColorType.msoColorTypeScheme && c.ObjectThemeColor > 0)
				e = new XElement(A + "schemeClr", new XAttribute("val", Slots[(int)c.ObjectThemeColor - 1]));
			else e = new XElement(A + "srgbClr", new XAttribute("val", Util.ToBgr(c.RGB).ToString("X6")));
			float b = c.Brightness;
			if (b > 0) { e.Add(new XElement(A + "lumMod", new XAttribute("val", N((1 - b) * 100000))), new XElement(A + "lumOff", new XAttribute("val", N(b * 100000)))); }
			else if (b < 0) e.Add(new XElement(A + "lumMod", new XAttribute("val", N((1 + b) * 100000))));
			if (transparency > 0) e.Add(new XElement(A + "alpha", new XAttribute("val", N((1 - transparency) * 100000))));
			return e;
		}

		internal static XElement FillXml(Core.FillFormat f, AddImage addImage)
		{
			if (f.Visible != MsoTriState.msoTrue) return new XElement(A + "noFill");
			switch (f.Type)
			{
				case MsoFillType.msoFillGradient:
					return new XElement(A + "gradFill", new XElement(A + "gsLst", f.GradientStops.Items.Select(g =>
						new XElement(A + "gs", new XAttribute("pos", N(g.Position * 100000)), ColorXml(g.Color, g.Transparency)))),
						new XElement(A + "lin", new XAttribute("ang", N(f.GradientAngle * 60000)), new XAttribute("scaled", "0")));
				case MsoFillType.msoFillPicture: case MsoFillType.msoFillTextured:
					if (f.PictureData == null || addImage == null) break;
					return new XElement(A + "blipFill", new XElement(A + "blip", new XAttribute(R + "embed", addImage(f.PictureData, ".png"))),
						f.Type == MsoFillType.msoFillTextured ? new XElement(A + "tile") : new XElement(A + "stretch", new XElement(A + "fillRect")));
				case MsoFillType.msoFillBackground: return new XElement(A + "grpFill");
			}
			return new XElement(A + "solidFill", ColorXml(f.ForeColor, f.Transparency));
		}

		static XElement LineXml(Core.LineFormat l) => l.Visible != MsoTriState.msoTrue
			? new XElement(A + "ln", new XElement(A + "noFill"))
			: new XElement(A + "ln", new XAttribute("w", N(l.Weight * Emu)), new XElement(A + "solidFill", ColorXml(l.ForeColor, l.Transparency)));

		static readonly string[] Algn = { "l", "l", "ctr", "r", "just", "dist" };
		internal static XElement TextXml(TextData t, XName name)
		{
			var body = new XElement(A + "bodyPr", new XAttribute("wrap", t.WordWrap == MsoTriState.msoFalse ? "none" : "square"),
				new XAttribute("lIns", N(t.Margins[0] * Emu)), new XAttribute("tIns", N(t.Margins[1] * Emu)), new XAttribute("rIns", N(t.Margins[2] * Emu)), new XAttribute("bIns", N(t.Margins[3] * Emu)));
			if (t.Orientation != MsoTextOrientation.msoTextOrientationHorizontal) body.Add(new XAttribute("vert", t.Orientation == MsoTextOrientation.msoTextOrientationUpward ? "vert270" : t.Orientation == MsoTextOrientation.msoTextOrientationVerticalFarEast ? "eaVert" : "vert"));
			if (t.AutoSize == 1) body.Add(new XElement(A + "spAutoFit"));
			var f = t.Font;
			var x = new XElement(name, body, new XElement(A + "lstStyle"));
			foreach (var para in t.Text.Split('\r', '\n', '\v'))
			{
				var pPr = new XElement(A + "pPr", new XAttribute("algn", Algn[Math.Max(0, Math.Min(5, t.Alignment))]),
					new XElement(A + "lnSpc", t.LineRuleWithin == MsoTriState.msoFalse ? new XElement(A + "spcPts", new XAttribute("val", N(t.SpaceWithin * 100))) : new XElement(A + "spcPct", new XAttribute("val", N(t.SpaceWithin * 100000)))),
					new XElement(A + "spcBef", t.LineRuleBefore == MsoTriState.msoTrue ? new XElement(A + "spcPct", new XAttribute("val", N(t.SpaceBefore * 100000))) : new XElement(A + "spcPts", new XAttribute("val", N(t.SpaceBefore * 100)))),
					new XElement(A + "spcAft", t.LineRuleAfter == MsoTriState.msoTrue ? new XElement(A + "spcPct", new XAttribute("val", N(t.SpaceAfter * 100000))) : new XElement(A + "spcPts", new XAttribute("val", N(t.SpaceAfter * 100)))),
					t.Bullet == 0 ? new XElement(A + "buNone") : new XElement(A + "buChar", new XAttribute("char", "•")));
				var rPr = new XElement(A + "rPr", new XAttribute("lang", "en-US"), new XAttribute("sz", N(f.Size * 100)),
					new XAttribute("b", f.Bold == MsoTriState.msoTrue ? "1" : "0"), new XAttribute("i", f.Italic == MsoTriState.msoTrue ? "1" : "0"));
				if (f.Underline == MsoTriState.msoTrue) rPr.Add(new XAttribute("u", "sng"));
				rPr.Add(FillXml(f.Fill, null), new XElement(A + "latin", new XAttribute("typeface", f.NameAscii ?? f.Name ?? "")));
				if (!string.IsNullOrEmpty(f.NameFarEast)) rPr.Add(new XElement(A + "ea", new XAttribute("typeface", f.NameFarEast)));
				if (!string.IsNullOrEmpty(f.NameComplexScript)) rPr.Add(new XElement(A + "cs", new XAttribute("typeface", f.NameComplexScript)));
				var p = new XElement(A + "p", pPr);
				if (para.Length > 0) p.Add(new XElement(A + "r", rPr, new XElement(A + "t", para)));
				p.Add(new XElement(A + "endParaRPr", rPr.Attributes()));
				x.Add(p);
			}
			return x;
		}

		// ---------- reading ----------

		/// <summary>Gives a picture's bytes and extension for a relationship id.</summary>
		internal delegate Tuple<byte[], string> GetImage(string relId);

		/// <summary>Reads the shapes of a shape tree (p:spTree, a locked canvas, a group) into a collection.</summary>
		internal static void ReadTree(XElement tree, Shapes into, GetImage getImage)
		{
			foreach (var e in tree.Elements())
			{
				var s = Read(e, getImage);
				if (s != null) into.Insert(s, -1);
			}
		}

		internal static Shape Read(XElement e, GetImage getImage)
		{
			string kind = e.Name.LocalName;
			Shape s;
			if (kind == "sp")
			{
				var cNv = El(El(e, "nvSpPr"), "cNvSpPr");
				var ph = El(El(El(e, "nvSpPr"), "nvPr"), "ph");
				bool txBox = (string)cNv?.Attribute("txBox") == "1";
				string prst = (string)El(El(e, "spPr"), "prstGeom")?.Attribute("prst");
				var type = ph != null ? MsoShapeType.msoPlaceholder : txBox ? MsoShapeType.msoTextBox : prst == "line" ? MsoShapeType.msoLine : El(El(e, "spPr"), "custGeom") != null ? MsoShapeType.msoFreeform : MsoShapeType.msoAutoShape;
				s = new Shape(type, type != MsoShapeType.msoLine);
				if (ph != null) { string t = (string)ph.Attribute("type") ?? "body"; s.PlaceholderType = t == "title" ? PpPlaceholderType.ppPlaceholderTitle : t == "ctrTitle" ? PpPlaceholderType.ppPlaceholderCenterTitle : t == "subTitle" ? PpPlaceholderType.ppPlaceholderSubtitle : t == "pic" ? PpPlaceholderType.ppPlaceholderPicture : t == "obj" ? PpPlaceholderType.ppPlaceholderObject : PpPlaceholderType.ppPlaceholderBody; }
				if (prst != null) { var g = Geoms.FirstOrDefault(kv => kv.Value == prst); if (g.Value != null) s.AutoShapeType = g.Key; }
				ReadNames(s, El(e, "nvSpPr"));
				ReadSpPr(s, El(e, "spPr"), getImage);
				var body = El(e, "txBody") ?? El(El(e, "txSp"), "txBody");
				if (body != null && s.TextData != null) ReadText(s.TextData, body);
			}
			else if (kind == "pic")
			{
				s = new Shape(MsoShapeType.msoPicture, false);
				ReadNames(s, El(e, "nvPicPr"));
				ReadSpPr(s, El(e, "spPr"), getImage);
				string rid = (string)El(El(e, "blipFill"), "blip")?.Attribute(R + "embed");
				var img = rid == null ? null : getImage(rid);
				s.Picture = img?.Item1 ?? new byte[0]; s.PictureExt = img?.Item2 ?? ".png";
				s.LockAspectRatio = MsoTriState.msoTrue;
			}
			else if (kind == "grpSp")
			{
				s = new Shape(MsoShapeType.msoGroup, false);
				ReadNames(s, El(e, "nvGrpSpPr"));
				s.Fill.Visible = MsoTriState.msoFalse;
				var kids = new Shapes(s);
				ReadTree(e, kids, getImage);
				// map the child box onto the group's box
				var x = El(El(e, "grpSpPr"), "xfrm");
				if (x != null && El(x, "chExt") != null)
				{
					double ox = L(El(x, "off"), "x"), oy = L(El(x, "off"), "y"), cx = L(El(x, "ext"), "cx"), cy = L(El(x, "ext"), "cy");
					double cox = L(El(x, "chOff"), "x"), coy = L(El(x, "chOff"), "y"), ccx = Math.Max(1, L(El(x, "chExt"), "cx")), ccy = Math.Max(1, L(El(x, "chExt"), "cy"));
					double fx = cx == 0 ? 1 : cx / ccx, fy = cy == 0 ? 1 : cy / ccy;
					foreach (var k in kids.Items) Place(k, ox, oy, cox, coy, fx, fy);
				}
				foreach (var k in kids.Items.ToList()) s.Children.Insert(k, -1);
			}
			else if (kind == "graphicFrame" || kind == "cxnSp")
			{
				s = new Shape(kind == "cxnSp" ? MsoShapeType.msoLine : MsoShapeType.msoAutoShape, false);
				ReadNames(s, El(e, kind == "cxnSp" ? "nvCxnSpPr" : "nvGraphicFramePr"));
				var x = El(e, "xfrm") ?? El(El(e, "spPr"), "xfrm");
				SetBox(s, x);
				if (kind == "cxnSp") ReadSpPr(s, El(e, "spPr"), getImage);
				var tbl = e.Descendants().FirstOrDefault(d => d.Name.LocalName == "tbl");
				if (tbl != null)
				{
					s.Type = MsoShapeType.msoTable;
					var rows = tbl.Elements().Where(r => r.Name.LocalName == "tr").ToList();
					int cols = rows.Select(r => r.Elements().Count(c => c.Name.LocalName == "tc")).DefaultIfEmpty(1).Max();
					s.Table = new Table(s, Math.Max(1, rows.Count), Math.Max(1, cols));
					for (int i = 0; i < rows.Count; i++)
					{
						var tcs = rows[i].Elements().Where(c => c.Name.LocalName == "tc").ToList();
						for (int j = 0; j < tcs.Count; j++) { var b = El(tcs[j], "txBody"); if (b != null) ReadText(s.Table.Cell(i + 1, j + 1).Shape.TextData, b); }
					}
				}
			}
			else return null;
			return s;
		}

		static void Place(Shape k, double ox, double oy, double cox, double coy, double fx, double fy)
		{
			k.Left = (float)((ox + (k.Left * Emu - cox) * fx) / Emu); k.Top = (float)((oy + (k.Top * Emu - coy) * fy) / Emu);
			if (k.Children == null) { k.Width = (float)(k.Width * fx); k.Height = (float)(k.Height * fy); }
		}

		static void ReadNames(Shape s, XElement nv)
		{
			var c = El(nv, "cNvPr");
			if (c == null) { s.Name = "Shape " + s.Id; return; }
			s.Name = (string)c.Attribute("name") ?? "Shape " + s.Id;
			s.AlternativeText = (string)c.Attribute("descr") ?? "";
			s.Title = (string)c.Attribute("title") ?? "";
			if ((string)c.Attribute("hidden") == "1") s.Visible = MsoTriState.msoFalse;
		}

		static void SetBox(Shape s, XElement x)
		{
			if (x == null) return;
			s.Left = (float)(L(El(x, "off"), "x") / Emu); s.Top = (float)(L(El(x, "off"), "y") / Emu);
			s.Width = (float)(L(El(x, "ext"), "cx") / Emu); s.Height = (float)(L(El(x, "ext"), "cy") / Emu);
			s.Rotation = (float)(L(x, "rot") / 60000.0);
			if ((string)x.Attribute("flipH") == "1") s.Flip(MsoFlipCmd.msoFlipHorizontal);
			if ((string)x.Attribute("flipV") == "1") s.Flip(MsoFlipCmd.msoFlipVertical);
		}

		static void ReadSpPr(Shape s, XElement spPr, GetImage getImage)
		{
			if (spPr == null) return;
			SetBox(s, El(spPr, "xfrm"));
			ReadFill(s.Fill, spPr, getImage);
			var ln = El(spPr, "ln");
			if (ln != null)
			{
				var lf = El(ln, "solidFill");
				s.Line.Visible = lf != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
				if (ln.Attribute("w") != null) s.Line.Weight = (float)(L(ln, "w") / Emu);
				if (lf != null) ReadColor(s.Line.ForeColor, lf.Elements().FirstOrDefault(), v => s.Line.Transparency = v);
			}
		}

		internal static void ReadFill(Core.FillFormat f, XElement parent, GetImage getImage)
		{
			var e = parent.Elements().FirstOrDefault(x => x.Name.LocalName.EndsWith("Fill"));
			if (e == null) return;
			switch (e.Name.LocalName)
			{
				case "noFill": f.Visible = MsoTriState.msoFalse; break;
				case "solidFill": f.Visible = MsoTriState.msoTrue; f.Type = MsoFillType.msoFillSolid; ReadColor(f.ForeColor, e.Elements().FirstOrDefault(), v => f.Transparency = v); break;
				case "grpFill": f.Visible = MsoTriState.msoTrue; f.Type = MsoFillType.msoFillBackground; break;
				case "gradFill":
					f.Visible = MsoTriState.msoTrue; f.Type = MsoFillType.msoFillGradient; f.GradientStops.Items.Clear();
					foreach (var gs in e.Descendants().Where(x => x.Name.LocalName == "gs"))
					{
						var g = new GradientStop { Position = L(gs, "pos") / 100000f };
						ReadColor(g.Color, gs.Elements().FirstOrDefault(), v => g.Transparency = v);
						f.GradientStops.Items.Add(g);
					}
					if (f.GradientStops.Count > 0) f.ForeColor.CopyFrom(f.GradientStops[1].Color);
					f.GradientAngle = L(El(e, "lin"), "ang") / 60000f;
					break;
				case "blipFill":
					f.Visible = MsoTriState.msoTrue; f.Type = El(e, "tile") != null ? MsoFillType.msoFillTextured : MsoFillType.msoFillPicture;
					string rid = (string)El(e, "blip")?.Attribute(R + "embed");
					if (rid != null && getImage != null) f.PictureData = getImage(rid)?.Item1;
					break;
			}
		}

		internal static void ReadColor(Core.ColorFormat c, XElement e, Action<float> transparency)
		{
			if (e == null) return;
			string val = (string)e.Attribute("val");
			if (e.Name.LocalName == "schemeClr")
			{
				int i = Array.IndexOf(Slots, val);
				if (i >= 0) c.ObjectThemeColor = (MsoThemeColorIndex)(i + 1);
			}
			else if (e.Name.LocalName == "sysClr") c.RGB = Util.ToBgr(Convert.ToInt32((string)e.Attribute("lastClr") ?? "000000", 16));
			else if (val != null && val.Length == 6) c.RGB = Util.ToBgr(Convert.ToInt32(val, 16));
			float mod = L(El(e, "lumMod"), "val") / 100000f, off = L(El(e, "lumOff"), "val") / 100000f;
			if (off > 0) c.Brightness = off; else if (mod > 0 && mod < 1) c.Brightness = mod - 1;
			var alpha = El(e, "alpha");
			if (alpha != null) transparency(1 - L(alpha, "val") / 100000f);
		}

		internal static void ReadText(TextData t, XElement body)
		{
			var bodyPr = El(body, "bodyPr");
			if (bodyPr != null)
			{
				if ((string)bodyPr.Attribute("wrap") == "none") t.WordWrap = MsoTriState.msoFalse;
				string[] ins = { "lIns", "tIns", "rIns", "bIns" };
				for (int i = 0; i < 4; i++) if (bodyPr.Attribute(ins[i]) != null) t.Margins[i] = (float)(L(bodyPr, ins[i]) / Emu);
				string vert = (string)bodyPr.Attribute("vert");
				if (vert != null && vert != "horz") t.Orientation = vert == "vert270" ? MsoTextOrientation.msoTextOrientationUpward : vert == "eaVert" ? MsoTextOrientation.msoTextOrientationVerticalFarEast : MsoTextOrientation.msoTextOrientationDownward;
				t.AutoSize = El(bodyPr, "spAutoFit") != null ? 1 : 0;
			}
			var paras = body.Elements().Where(e => e.Name.LocalName == "p").ToList();
			t.Text = string.Join("\r", paras.Select(p => string.Concat(p.Elements().Where(r => r.Name.LocalName == "r" || r.Name.LocalName == "fld" || r.Name.LocalName == "br")
				.Select(r => r.Name.LocalName == "br" ? "\v" : (string)El(r, "t") ?? ""))));
			var pPr = paras.Select(p => El(p, "pPr")).FirstOrDefault(x => x != null);
			if (pPr != null)
			{
				int a = Array.IndexOf(Algn, (string)pPr.Attribute("algn") ?? "l");
				t.Alignment = a < 1 ? 1 : a;
				var spc = El(El(pPr, "lnSpc"), "spcPct");
				if (spc != null) { t.SpaceWithin = L(spc, "val") / 100000f; t.LineRuleWithin = MsoTriState.msoTrue; }
				else if ((spc = El(El(pPr, "lnSpc"), "spcPts")) != null) { t.SpaceWithin = L(spc, "val") / 100f; t.LineRuleWithin = MsoTriState.msoFalse; }
				var b = El(pPr, "spcBef")?.Elements().FirstOrDefault();
				if (b != null) { t.LineRuleBefore = b.Name.LocalName == "spcPct" ? MsoTriState.msoTrue : MsoTriState.msoFalse; t.SpaceBefore = L(b, "val") / (b.Name.LocalName == "spcPct" ? 100000f : 100f); }
				var af = El(pPr, "spcAft")?.Elements().FirstOrDefault();
				if (af != null) { t.LineRuleAfter = af.Name.LocalName == "spcPct" ? MsoTriState.msoTrue : MsoTriState.msoFalse; t.SpaceAfter = L(af, "val") / (af.Name.LocalName == "spcPct" ? 100000f : 100f); }
				t.Bullet = El(pPr, "buChar") != null ? 1 : El(pPr, "buAutoNum") != null ? 2 : 0;
			}
			var rPr = paras.SelectMany(p => p.Elements()).Where(r => r.Name.LocalName == "r").Select(r => El(r, "rPr")).FirstOrDefault(x => x != null)
				?? paras.Select(p => El(p, "endParaRPr")).FirstOrDefault(x => x != null);
			if (rPr == null) return;
			var f = t.Font;
			if (rPr.Attribute("sz") != null) f.Size = L(rPr, "sz") / 100f;
			if (rPr.Attribute("b") != null) f.Bold = (string)rPr.Attribute("b") == "1" ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			if (rPr.Attribute("i") != null) f.Italic = (string)rPr.Attribute("i") == "1" ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			if (rPr.Attribute("u") != null) f.Underline = (string)rPr.Attribute("u") != "none" ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			string latin = (string)El(rPr, "latin")?.Attribute("typeface");
			if (latin != null) { f.Name = latin; f.NameAscii = latin; f.NameOther = latin; }
			f.NameFarEast = (string)El(rPr, "ea")?.Attribute("typeface") ?? f.NameFarEast;
			f.NameComplexScript = (string)El(rPr, "cs")?.Attribute("typeface") ?? f.NameComplexScript;
			ReadFill(f.Fill, rPr, null);
		}
	}
}
