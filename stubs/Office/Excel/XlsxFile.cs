// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): reads and writes workbooks as .xlsx through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>Holds what the model holds: sheets, cell values and formulas, hidden rows and columns, sizes, and the cell formats set.</summary>
	internal static class XlsxFile
	{
		internal static void Save(Workbook book, string file, int format)
		{
			// Any other format is written as .xlsx, whatever the file name. Excel writes the
			// format it is asked for.
			if (format == (int)XlFileFormat.xlCSV || file.EndsWith(".csv", StringComparison.OrdinalIgnoreCase)) { SaveCsv(book.ActiveSheetObj, file); return; }
			var styles = new List<string> { "" };
			using (var doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
			{
				var wbPart = doc.AddWorkbookPart();
				var sheets = new DocumentFormat.OpenXml.Spreadsheet.Sheets();
				uint id = 1;
				var xfKeys = new List<Dictionary<string, object>> { null };
				foreach (Worksheet ws in book.Worksheets)
				{
					var part = wbPart.AddNewPart<WorksheetPart>();
					var data = new SheetData();
					var rowNums = ws.Store.Keys.Select(k => (int)(k >> 20)).Union(ws.HiddenRows).Union(ws.RowHeights.Keys).Distinct().OrderBy(r => r);
					foreach (var r in rowNums)
					{
						var row = new Row { RowIndex = (uint)r };
						if (ws.HiddenRows.Contains(r)) row.Hidden = true;
						if (ws.RowHeights.TryGetValue(r, out var h)) { row.Height = h; row.CustomHeight = true; }
						foreach (var kv in ws.Store.Where(kv => (int)(kv.Key >> 20) == r).OrderBy(kv => kv.Key & 0xFFFFF))
						{
							int c = (int)(kv.Key & 0xFFFFF);
							var cell = new Cell { CellReference = XlUtil.ColName(c) + r };
							var x = kv.Value;
							var value = x.Formula != null ? ws.ValueAt(r, c) : x.Value;
							if (x.Formula != null) cell.CellFormula = new CellFormula(x.Formula.Substring(1));
							var fmt = x.Fmt == null ? new Dictionary<string, object>() : new Dictionary<string, object>(x.Fmt);
							switch (value)
							{
								case null: break;
								case double d: cell.CellValue = new CellValue(d.ToString("R", CultureInfo.InvariantCulture)); break;
								case bool b: cell.DataType = CellValues.Boolean; cell.CellValue = new CellValue(b ? "1" : "0"); break;
								case DateTime dt:
									cell.CellValue = new CellValue(dt.ToOADate().ToString("R", CultureInfo.InvariantCulture));
									if (!fmt.ContainsKey("NumberFormat")) fmt["NumberFormat"] = "yyyy/m/d";
									break;
								default:
									if (x.Formula != null) { cell.DataType = CellValues.String; cell.CellValue = new CellValue(Convert.ToString(value)); }
									else { cell.DataType = CellValues.InlineString; cell.InlineString = new InlineString(new Text(Convert.ToString(value)) { Space = SpaceProcessingModeValues.Preserve }); }
									break;
							}
							if (fmt.Count > 0)
							{
								int ix = xfKeys.FindIndex(k => k != null && k.Count == fmt.Count && k.All(p => fmt.TryGetValue(p.Key, out var v) && Equals(v, p.Value)));
								if (ix < 0) { xfKeys.Add(fmt); ix = xfKeys.Count - 1; }
								cell.StyleIndex = (uint)ix;
							}
							row.Append(cell);
						}
						data.Append(row);
					}
					var wsx = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();
					var colNums = ws.HiddenCols.Union(ws.ColWidths.Keys).Distinct().OrderBy(c => c).ToList();
					if (colNums.Count > 0)
					{
						var cols = new Columns();
						foreach (var c in colNums)
						{
							var col = new Column { Min = (uint)c, Max = (uint)c, Width = ws.ColWidths.TryGetValue(c, out var w) ? w : Worksheet.StandardWidth, CustomWidth = ws.ColWidths.ContainsKey(c) };
							if (ws.HiddenCols.Contains(c)) col.Hidden = true;
							cols.Append(col);
						}
						wsx.Append(cols);
					}
					wsx.Append(data);
					part.Worksheet = wsx;
					sheets.Append(new Sheet { Id = wbPart.GetIdOfPart(part), SheetId = id++, Name = ws.Name, State = ws.Visible == XlSheetVisibility.xlSheetVisible ? null : (EnumValue<SheetStateValues>)(ws.Visible == XlSheetVisibility.xlSheetHidden ? SheetStateValues.Hidden : SheetStateValues.VeryHidden) });
				}
				var stylesPart = wbPart.AddNewPart<WorkbookStylesPart>();
				stylesPart.Stylesheet = BuildStyles(xfKeys);
				int active = Math.Max(0, book.Worksheets.List.IndexOf(book.ActiveSheetObj));
				wbPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook(new BookViews(new WorkbookView { ActiveTab = (uint)active }), sheets);
			}
		}

		static string Argb(object ole) { int v = Convert.ToInt32(ole); return "FF" + (v & 0xFF).ToString("X2") + ((v >> 8) & 0xFF).ToString("X2") + ((v >> 16) & 0xFF).ToString("X2"); }
		static double Ole(string argb) { int v = int.Parse(argb.Length == 8 ? argb.Substring(2) : argb, NumberStyles.HexNumber); return ((v & 0xFF) << 16) | (v & 0xFF00) | ((v >> 16) & 0xFF); }

		static Stylesheet BuildStyles(List<Dictionary<string, object>> keys)
		{
			var fonts = new Fonts(new DocumentFormat.OpenXml.Spreadsheet.Font(new FontSize { Val = 11 }, new FontName { Val = "Calibri" }));
			var fills = new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 }));
			var borders = new DocumentFormat.OpenXml.Spreadsheet.Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder()));
			var numFmts = new NumberingFormats();
			var xfs = new CellFormats(new CellFormat { FontId = 0, FillId = 0, BorderId = 0, NumberFormatId = 0 });
			uint nextFmt = 164;
			foreach (var k in keys.Skip(1))
			{
				object Get(string key) => k.TryGetValue(key, out var v) ? v : null;
				var font = new DocumentFormat.OpenXml.Spreadsheet.Font();
				if (Get("Font.Bold") is bool b && b) font.Append(new Bold());
				if (Get("Font.Italic") is bool i && i) font.Append(new Italic());
				font.Append(new FontSize { Val = Get("Font.Size") is double sz ? sz : 11 });
				if (Get("Font.Color") != null) font.Append(new DocumentFormat.OpenXml.Spreadsheet.Color { Rgb = Argb(Get("Font.Color")) });
				font.Append(new FontName { Val = Get("Font.Name") as string ?? "Calibri" });
				fonts.Append(font);
				uint fillId = 0;
				if (Get("Interior.Color") != null)
				{
					fills.Append(new Fill(new PatternFill(new ForegroundColor { Rgb = Argb(Get("Interior.Color")) }) { PatternType = PatternValues.Solid }));
					fillId = (uint)fills.ChildElements.Count - 1;
				}
				uint borderId = 0;
				// Any line style other than none is written as thin on all four edges and read
				// back as xlContinuous. Excel keeps each edge's own style and weight.
				if (Get("Borders.LineStyle") is int ls && ls != (int)XlLineStyle.xlLineStyleNone)
				{
					borders.Append(new Border(new LeftBorder { Style = BorderStyleValues.Thin }, new RightBorder { Style = BorderStyleValues.Thin }, new TopBorder { Style = BorderStyleValues.Thin }, new BottomBorder { Style = BorderStyleValues.Thin }, new DiagonalBorder()));
					borderId = (uint)borders.ChildElements.Count - 1;
				}
				uint numFmt = 0;
				var nf = Get("NumberFormat") as string;
				if (nf == "@") numFmt = 49;
				else if (nf != null && nf != "General") { numFmts.Append(new NumberingFormat { NumberFormatId = nextFmt, FormatCode = nf }); numFmt = nextFmt++; }
				xfs.Append(new CellFormat { FontId = (uint)fonts.ChildElements.Count - 1, FillId = fillId, BorderId = borderId, NumberFormatId = numFmt, ApplyFont = true, ApplyFill = fillId > 0, ApplyBorder = borderId > 0, ApplyNumberFormat = numFmt > 0 });
			}
			var sheet = new Stylesheet();
			if (numFmts.ChildElements.Count > 0) sheet.Append(numFmts);
			sheet.Append(fonts, fills, borders, new CellStyleFormats(new CellFormat()), xfs);
			return sheet;
		}

		/// <summary>Fills the (empty) workbook from an .xlsx file: sheets in order, the active one, cells, formats, hidden rows and columns.</summary>
		internal static void Load(Workbook book, string file)
		{
			using (var doc = SpreadsheetDocument.Open(file, false))
			{
				var wbPart = doc.WorkbookPart;
				var shared = wbPart.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(s => s.InnerText).ToList() ?? new List<string>();
				var st = wbPart.WorkbookStylesPart?.Stylesheet;
				var xfs = st?.CellFormats?.Elements<CellFormat>().ToList() ?? new List<CellFormat>();
				var fonts = st?.Fonts?.Elements<DocumentFormat.OpenXml.Spreadsheet.Font>().ToList() ?? new List<DocumentFormat.OpenXml.Spreadsheet.Font>();
				var fills = st?.Fills?.Elements<Fill>().ToList() ?? new List<Fill>();
				var numFmts = st?.NumberingFormats?.Elements<NumberingFormat>().ToDictionary(n => n.NumberFormatId.Value, n => n.FormatCode.Value) ?? new Dictionary<uint, string>();
				foreach (var sh in wbPart.Workbook.Sheets.Elements<Sheet>())
				{
					if (!(wbPart.GetPartById(sh.Id) is WorksheetPart part)) continue;
					var ws = book.AddSheet(sh.Name);
					if (sh.State != null) ws.Visible = sh.State.Value == SheetStateValues.Hidden ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVeryHidden;
					foreach (var col in part.Worksheet.Elements<Columns>().SelectMany(c => c.Elements<Column>()))
						for (uint c = col.Min; c <= col.Max && c <= Worksheet.MaxCols; c++)
						{
							if (col.Hidden?.Value == true) ws.HiddenCols.Add((int)c);
							if (col.CustomWidth?.Value == true && col.Width != null) ws.ColWidths[(int)c] = col.Width.Value;
						}
					foreach (var row in part.Worksheet.Elements<SheetData>().SelectMany(d => d.Elements<Row>()))
					{
						int r = (int)row.RowIndex.Value;
						if (row.Hidden?.Value == true) ws.HiddenRows.Add(r);
						if (row.CustomHeight?.Value == true && row.Height != null) ws.RowHeights[r] = row.Height.Value;
						foreach (var cell in row.Elements<Cell>())
						{
							var a = XlUtil.ParseArea(cell.CellReference);
							int c = a.C1;
							var xf = cell.StyleIndex != null && cell.StyleIndex.Value < xfs.Count ? xfs[(int)cell.StyleIndex.Value] : null;
							uint nfId = xf?.NumberFormatId?.Value ?? 0;
							string nf = nfId == 49 ? "@" : numFmts.TryGetValue(nfId, out var code) ? code : null;
							bool isDate = nfId >= 14 && nfId <= 22 || nf != null && nf.IndexOfAny(new[] { 'y', 'd' }) >= 0 && !nf.Contains("\"");
							if (nf != null) ws.SetFmt(r, c, "NumberFormat", nf);
							if (xf?.FontId != null && xf.FontId.Value > 0 && xf.FontId.Value < fonts.Count)
							{
								var f = fonts[(int)xf.FontId.Value];
								if (f.Elements<Bold>().Any()) ws.SetFmt(r, c, "Font.Bold", true);
								if (f.Elements<Italic>().Any()) ws.SetFmt(r, c, "Font.Italic", true);
								var fc = f.Elements<DocumentFormat.OpenXml.Spreadsheet.Color>().FirstOrDefault()?.Rgb?.Value;
								if (fc != null) ws.SetFmt(r, c, "Font.Color", Ole(fc));
								var fn = f.Elements<FontName>().FirstOrDefault()?.Val?.Value;
								if (fn != null && fn != "Calibri") ws.SetFmt(r, c, "Font.Name", fn);
								var fs = f.Elements<FontSize>().FirstOrDefault()?.Val?.Value;
								if (fs != null && fs != 11) ws.SetFmt(r, c, "Font.Size", fs.Value);
							}
							if (xf?.FillId != null && xf.FillId.Value > 1 && xf.FillId.Value < fills.Count)
							{
								var fg = fills[(int)xf.FillId.Value].PatternFill?.ForegroundColor?.Rgb?.Value;
								if (fg != null) ws.SetFmt(r, c, "Interior.Color", Ole(fg));
							}
							if (xf?.BorderId != null && xf.BorderId.Value > 0) ws.SetFmt(r, c, "Borders.LineStyle", (int)XlLineStyle.xlContinuous);
							if (cell.CellFormula != null && !string.IsNullOrEmpty(cell.CellFormula.Text)) { ws.SetInput(r, c, "=" + cell.CellFormula.Text); continue; }
							string text = cell.CellValue?.Text;
							var type = cell.DataType?.Value;
							object v;
							if (type == CellValues.SharedString) v = shared[int.Parse(text)];
							else if (type == CellValues.InlineString) v = cell.InlineString?.InnerText;
							else if (type == CellValues.String) v = text;
							else if (type == CellValues.Boolean) v = text == "1";
							else if (text == null) continue;
							else
							{
								double d = double.Parse(text, CultureInfo.InvariantCulture);
								v = isDate ? (object)DateTime.FromOADate(d) : d;
							}
							ws.SetRaw(r, c, v);
						}
					}
				}
				if (book.Worksheets.Count == 0) book.AddSheet(null);
				var tab = wbPart.Workbook.BookViews?.Elements<WorkbookView>().FirstOrDefault()?.ActiveTab?.Value ?? 0;
				book.ActiveSheetObj = book.Worksheets.List[(int)Math.Min(tab, (uint)book.Worksheets.Count - 1)];
			}
		}

		static void SaveCsv(Worksheet ws, string file)
		{
			var used = ws.UsedRange.Blocks[0];
			var sb = new StringBuilder();
			for (int r = 1; r <= used.R2; r++)
				sb.Append(string.Join(",", Enumerable.Range(1, used.C2).Select(c => { var t = XlUtil.Format(ws.ValueAt(r, c), null); return t.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + t.Replace("\"", "\"\"") + "\"" : t; }))).Append("\r\n");
			// This always writes UTF-8 with a byte order mark. Excel's xlCSV writes the system's
			// ANSI code page.
			File.WriteAllText(file, sb.ToString(), new UTF8Encoding(true));
		}
	}
}
