// Stands in for the Word object model (Microsoft.Office.Interop.Word): reads and writes documents as .docx through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>Holds what the model holds: paragraphs with their text, style, alignment, indents, spacing and font, and inline pictures.</summary>
	internal static class DocxFile
	{
		static readonly string[] jc = { "left", "center", "right", "both", "distribute" };

		static string StyleId(string name) => name.Replace(" ", "");

		internal static void Save(Document doc, string file)
		{
			using (var pkg = WordprocessingDocument.Create(file, WordprocessingDocumentType.Document))
			{
				var main = pkg.AddMainDocumentPart();
				var body = new W.Body();
				var styles = new HashSet<string>();
				int pos = 0, picId = 1;
				foreach (var para in doc.Paras)
				{
					object F(string k) => para.Fmt.TryGetValue(k, out var v) ? v : null;
					var pPr = new W.ParagraphProperties();
					if (F("Style") is string st && st != "Normal") { styles.Add(st); pPr.ParagraphStyleId = new W.ParagraphStyleId { Val = StyleId(st) }; }
					if (F("LineUnitBefore") != null || F("LineUnitAfter") != null || F("SpaceBefore") != null || F("SpaceAfter") != null)
					{
						var spacing = new W.SpacingBetweenLines();
						if (F("LineUnitBefore") != null) spacing.BeforeLines = (int)(Convert.ToSingle(F("LineUnitBefore")) * 100);
						if (F("LineUnitAfter") != null) spacing.AfterLines = (int)(Convert.ToSingle(F("LineUnitAfter")) * 100);
						if (F("SpaceBefore") != null) spacing.Before = ((int)(Convert.ToSingle(F("SpaceBefore")) * 20)).ToString();
						if (F("SpaceAfter") != null) spacing.After = ((int)(Convert.ToSingle(F("SpaceAfter")) * 20)).ToString();
						pPr.SpacingBetweenLines = spacing;
					}
					if (F("CharacterUnitFirstLineIndent") != null || F("FirstLineIndent") != null)
					{
						var indent = new W.Indentation();
						if (F("CharacterUnitFirstLineIndent") != null) indent.FirstLineChars = (int)(Convert.ToSingle(F("CharacterUnitFirstLineIndent")) * 100);
						if (F("FirstLineIndent") != null) indent.FirstLine = ((int)(Convert.ToSingle(F("FirstLineIndent")) * 20)).ToString();
						pPr.Indentation = indent;
					}
					if (F("Alignment") is int al && al >= 0 && al < jc.Length) pPr.Justification = new W.Justification { Val = new EnumValue<W.JustificationValues>(new W.JustificationValues(jc[al])) };
					var p = new W.Paragraph(pPr);
					// Every run of the paragraph gets these same properties, unlike Word, which
					// keeps font formatting per character.
					var rPr = new W.RunProperties();
					if (F("Font.Name") is string fn) rPr.RunFonts = new W.RunFonts { Ascii = fn, HighAnsi = fn, EastAsia = F("Font.NameFarEast") as string ?? fn };
					else if (F("Font.NameFarEast") is string fe) rPr.RunFonts = new W.RunFonts { EastAsia = fe };
					if (F("Font.Bold") is bool b && b) rPr.Bold = new W.Bold();
					if (F("Font.Italic") is bool it && it) rPr.Italic = new W.Italic();
					if (F("Font.Color") is int col && col >= 0) rPr.Color = new W.Color { Val = (col & 0xFF).ToString("X2") + ((col >> 8) & 0xFF).ToString("X2") + ((col >> 16) & 0xFF).ToString("X2") };
					if (F("Font.Size") != null) rPr.FontSize = new W.FontSize { Val = ((int)Math.Round(Convert.ToSingle(F("Font.Size")) * 2)).ToString() };
					if (F("Font.Underline") is int u && u != 0) rPr.Underline = new W.Underline { Val = W.UnderlineValues.Single };
					int end = pos + para.Text.Length;
					var pics = doc.InlineShapes.List.Where(s => s.Pos >= pos && (s.Pos < end + 1)).OrderBy(s => s.Pos).ToList();
					int at = 0;
					foreach (var pic in pics.Append(null))
					{
						int upto = pic == null ? para.Text.Length : Math.Min(pic.Pos - pos, para.Text.Length);
						if (upto > at) p.Append(TextRun(para.Text.Substring(at, upto - at), rPr));
						at = Math.Max(at, upto);
						if (pic != null) p.Append(PictureRun(main, pic, picId++));
					}
					body.Append(p);
					pos = end + 1;
				}
				body.Append(new W.SectionProperties(new W.PageSize { Width = (uint)(doc.PageSetup.PageWidth * 20), Height = (uint)(doc.PageSetup.PageHeight * 20) },
					new W.PageMargin { Top = (int)(doc.PageSetup.TopMargin * 20), Bottom = (int)(doc.PageSetup.BottomMargin * 20), Left = (uint)(doc.PageSetup.LeftMargin * 20), Right = (uint)(doc.PageSetup.RightMargin * 20) }));
				main.Document = new W.Document(body);
				// Styles are written with their names and heading outline levels only, unlike
				// Word, which also saves each style's fonts and spacing.
				var stylePart = main.AddNewPart<StyleDefinitionsPart>();
				var ws = new W.Styles(new W.Style(new W.StyleName { Val = "Normal" }, new W.PrimaryStyle()) { Type = W.StyleValues.Paragraph, StyleId = "Normal", Default = true });
				foreach (var s in styles)
				{
					var style = new W.Style(new W.StyleName { Val = s.StartsWith("Heading ") ? s.ToLowerInvariant() : s }, new W.BasedOn { Val = "Normal" }, new W.PrimaryStyle()) { Type = W.StyleValues.Paragraph, StyleId = StyleId(s) };
					if (s.StartsWith("Heading ") && int.TryParse(s.Substring(8), out var lvl)) style.Append(new W.StyleParagraphProperties(new W.OutlineLevel { Val = lvl - 1 }));
					ws.Append(style);
				}
				stylePart.Styles = ws;
			}
		}

		static W.Run TextRun(string text, W.RunProperties rPr)
		{
			var run = new W.Run();
			if (rPr.HasChildren) run.Append(rPr.CloneNode(true));
			var parts = text.Split('\v');
			for (int i = 0; i < parts.Length; i++)
			{
				if (i > 0) run.Append(new W.Break());
				var tabs = parts[i].Split('\t');
				for (int j = 0; j < tabs.Length; j++)
				{
					if (j > 0) run.Append(new W.TabChar());
					if (tabs[j].Length > 0) run.Append(new W.Text(tabs[j]) { Space = SpaceProcessingModeValues.Preserve });
				}
			}
			return run;
		}

		static W.Run PictureRun(MainDocumentPart main, InlineShape pic, int id)
		{
			var imagePart = main.AddImagePart(ImagePartType.Png);
			using (var ms = new MemoryStream(pic.Image ?? BlankPng(pic.Width, pic.Height))) imagePart.FeedData(ms);
			string rid = main.GetIdOfPart(imagePart);
			long cx = (long)(pic.Width * 12700), cy = (long)(pic.Height * 12700);
			var graphic = new A.Graphic(new A.GraphicData(new PIC.Picture(
				new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = (uint)id, Name = "Picture " + id }, new PIC.NonVisualPictureDrawingProperties()),
				new PIC.BlipFill(new A.Blip { Embed = rid }, new A.Stretch(new A.FillRectangle())),
				new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
			{ Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" });
			var inline = new DW.Inline(new DW.Extent { Cx = cx, Cy = cy }, new DW.DocProperties { Id = (uint)id, Name = "Picture " + id }, graphic) { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };
			return new W.Run(new W.Drawing(inline));
		}

		/// <summary>A drawing pasted from the clipboard has no picture of its own (no renderer): a blank one of its size stands in.</summary>
		static byte[] BlankPng(float w, float h)
		{
			using (var bmp = new System.Drawing.Bitmap(Math.Max(1, (int)(w * 96 / 72)), Math.Max(1, (int)(h * 96 / 72))))
			{
				var ms = new MemoryStream();
				bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				return ms.ToArray();
			}
		}

		/// <summary>Fills the (blank) document from a .docx file.</summary>
		internal static void Load(Document doc, string file)
		{
			using (var pkg = WordprocessingDocument.Open(file, false))
			{
				var main = pkg.MainDocumentPart;
				var styleNames = main.StyleDefinitionsPart?.Styles?.Elements<W.Style>().Where(s => s.StyleId != null).ToDictionary(s => s.StyleId.Value, s => s.StyleName?.Val?.Value ?? s.StyleId.Value) ?? new Dictionary<string, string>();
				var paras = new List<WdPara>();
				var pics = new List<(int, InlineShape)>();
				int pos = 0;
				foreach (var p in main.Document.Body.Descendants<W.Paragraph>())
				{
					var para = new WdPara();
					var pPr = p.ParagraphProperties;
					var sid = pPr?.ParagraphStyleId?.Val?.Value;
					if (sid != null)
					{
						var name = styleNames.TryGetValue(sid, out var n) ? n : sid;
						if (name.StartsWith("heading ", StringComparison.OrdinalIgnoreCase)) name = "Heading " + name.Substring(8);
						para.Fmt["Style"] = name;
					}
					var j = pPr?.Justification?.Val;
					if (j != null) { int ix = Array.IndexOf(jc, j.InnerText); if (ix < 0 && j.InnerText == "start") ix = 0; if (ix < 0 && j.InnerText == "end") ix = 2; if (ix >= 0) para.Fmt["Alignment"] = ix; }
					var sp = pPr?.SpacingBetweenLines;
					if (sp?.BeforeLines != null) para.Fmt["LineUnitBefore"] = sp.BeforeLines.Value / 100f;
					if (sp?.AfterLines != null) para.Fmt["LineUnitAfter"] = sp.AfterLines.Value / 100f;
					if (sp?.Before?.Value != null) para.Fmt["SpaceBefore"] = float.Parse(sp.Before.Value, CultureInfo.InvariantCulture) / 20f;
					if (sp?.After?.Value != null) para.Fmt["SpaceAfter"] = float.Parse(sp.After.Value, CultureInfo.InvariantCulture) / 20f;
					var ind = pPr?.Indentation;
					if (ind?.FirstLineChars != null) para.Fmt["CharacterUnitFirstLineIndent"] = ind.FirstLineChars.Value / 100f;
					if (ind?.FirstLine?.Value != null) para.Fmt["FirstLineIndent"] = float.Parse(ind.FirstLine.Value, CultureInfo.InvariantCulture) / 20f;
					// The font comes from the first run that has properties, so mixed formatting
					// within a paragraph is lost, unlike Word.
					var rPr = p.Descendants<W.Run>().FirstOrDefault(r => r.RunProperties != null)?.RunProperties;
					if (rPr?.RunFonts?.Ascii?.Value != null) para.Fmt["Font.Name"] = rPr.RunFonts.Ascii.Value;
					if (rPr?.RunFonts?.EastAsia?.Value != null) para.Fmt["Font.NameFarEast"] = rPr.RunFonts.EastAsia.Value;
					if (rPr?.Bold != null) para.Fmt["Font.Bold"] = rPr.Bold.Val == null || rPr.Bold.Val.Value;
					if (rPr?.Italic != null) para.Fmt["Font.Italic"] = rPr.Italic.Val == null || rPr.Italic.Val.Value;
					if (rPr?.FontSize?.Val?.Value != null) para.Fmt["Font.Size"] = float.Parse(rPr.FontSize.Val.Value, CultureInfo.InvariantCulture) / 2;
					if (rPr?.Color?.Val?.Value != null && rPr.Color.Val.Value != "auto")
					{
						int rgb = int.Parse(rPr.Color.Val.Value, NumberStyles.HexNumber);
						para.Fmt["Font.Color"] = ((rgb & 0xFF) << 16) | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF);
					}
					var sb = new System.Text.StringBuilder();
					foreach (var el in p.Descendants())
					{
						if (el is W.Text t) sb.Append(t.Text);
						else if (el is W.TabChar) sb.Append('\t');
						else if (el is W.Break) sb.Append('\v');
						else if (el is DW.Inline || el is DW.Anchor)
						{
							// Anchored (floating) pictures load as inline ones, unlike Word, which
							// keeps them among the document's floating shapes.
							var ext = el.GetFirstChild<DW.Extent>();
							var embed = el.Descendants<A.Blip>().FirstOrDefault()?.Embed?.Value;
							byte[] bytes = null;
							if (embed != null && main.GetPartById(embed) is ImagePart ip) using (var s = ip.GetStream()) { var ms = new MemoryStream(); s.CopyTo(ms); bytes = ms.ToArray(); }
							var shape = new InlineShape(doc) { Image = bytes };
							shape.SetSize((ext?.Cx?.Value ?? 914400) / 12700f, (ext?.Cy?.Value ?? 914400) / 12700f);
							pics.Add((pos + sb.Length, shape));
						}
					}
					para.Text = sb.ToString();
					paras.Add(para);
					pos += para.Text.Length + 1;
				}
				var sect = main.Document.Body.Elements<W.SectionProperties>().LastOrDefault();
				var size = sect?.GetFirstChild<W.PageSize>();
				var margin = sect?.GetFirstChild<W.PageMargin>();
				if (size?.Width != null) doc.PageSetup.PageWidth = size.Width.Value / 20f;
				if (size?.Height != null) doc.PageSetup.PageHeight = size.Height.Value / 20f;
				if (margin?.Top != null) doc.PageSetup.TopMargin = margin.Top.Value / 20f;
				if (margin?.Bottom != null) doc.PageSetup.BottomMargin = margin.Bottom.Value / 20f;
				if (margin?.Left != null) doc.PageSetup.LeftMargin = margin.Left.Value / 20f;
				if (margin?.Right != null) doc.PageSetup.RightMargin = margin.Right.Value / 20f;
				if (paras.Count == 0) paras.Add(new WdPara());
				doc.Paras.Clear();
				doc.Paras.AddRange(paras);
				foreach (var (at, shape) in pics) { shape.Pos = at; doc.InlineShapes.List.Add(shape); }
			}
		}
	}
}
