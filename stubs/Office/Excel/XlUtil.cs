// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): addresses, typed input, formulas and the clipboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	internal static class XlUtil
	{
		internal static bool IsMissing(object o) => o == null || o == Type.Missing || o is System.Reflection.Missing;

		internal static COMException Error(string message, int hr = unchecked((int)0x800A03EC)) => new COMException(message, hr);

		internal static string ColName(int c)
		{
			string s = "";
			for (; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
			return s;
		}

		internal static int ColNumber(string letters) => letters.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);

		internal static int ColumnIndex(object o) => o is string s ? ColNumber(s) : Convert.ToInt32(o);

		static readonly Regex cellRe = new Regex(@"^\$?([A-Za-z]{1,3})?\$?(\d+)?$");

		/// <summary>"A1", "$A$1:B2", "A:C", "2:5", with an optional "Sheet!" in front.</summary>
		internal static XlArea ParseArea(string text)
		{
			string s = text.Trim();
			int bang = s.LastIndexOf('!');
			// The sheet name is dropped, so the area is always on the sheet Range is called on.
			// Excel fails when the name is a different sheet.
			if (bang >= 0) s = s.Substring(bang + 1);
			var parts = s.Split(':');
			var (r1, c1) = ParseRef(parts[0], text);
			var (r2, c2) = parts.Length > 1 ? ParseRef(parts[1], text) : (r1, c1);
			if (r1 == 0) { r1 = 1; r2 = Worksheet.MaxRows; }
			if (c1 == 0) { c1 = 1; c2 = Worksheet.MaxCols; }
			return new XlArea(r1, c1, r2, c2);
		}

		static (int, int) ParseRef(string s, string whole)
		{
			var m = cellRe.Match(s.Trim());
			if (!m.Success || (!m.Groups[1].Success && !m.Groups[2].Success)) throw Error("Method 'Range' of object '_Worksheet' failed: " + whole);
			return (m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0, m.Groups[1].Success ? ColNumber(m.Groups[1].Value) : 0);
		}

		internal static string AreaAddress(XlArea a, bool rowAbs, bool colAbs)
		{
			string rp = rowAbs ? "$" : "", cp = colAbs ? "$" : "";
			if (a.WholeRows) return rp + a.R1 + ":" + rp + a.R2;
			if (a.WholeCols) return cp + ColName(a.C1) + ":" + cp + ColName(a.C2);
			string first = cp + ColName(a.C1) + rp + a.R1;
			return a.Rows == 1 && a.Cols == 1 ? first : first + ":" + cp + ColName(a.C2) + rp + a.R2;
		}

		/// <summary>Typed text as Excel reads it: numbers, percentages, TRUE/FALSE, otherwise text.</summary>
		internal static object ParseInput(string s)
		{
			string t = s.Trim();
			if (t.Length == 0) return s;
			// This uses the invariant culture and never yields a date. Excel reads typed numbers
			// with the system locale and turns typed dates into date values.
			if (double.TryParse(t, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var d) && !t.StartsWith("0x")) return d;
			if (t.EndsWith("%") && double.TryParse(t.TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d / 100;
			if (string.Equals(t, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
			if (string.Equals(t, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
			return s;
		}

		/// <summary>A value as the cell shows it (General format; "@" shows text as is).</summary>
		internal static string Format(object v, string numberFormat)
		{
			// numberFormat is ignored here, so values always show as General. Excel's shown text
			// follows the cell's number format.
			switch (v)
			{
				case null: return "";
				case bool b: return b ? "TRUE" : "FALSE";
				case double d: return d.ToString("0.##########", CultureInfo.InvariantCulture);
				case DateTime dt: return dt.TimeOfDay == TimeSpan.Zero ? dt.ToString("yyyy/M/d", CultureInfo.InvariantCulture) : dt.ToString("yyyy/M/d H:mm", CultureInfo.InvariantCulture);
				default: return Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Excel colours are BGR numbers; anything else (a System.Drawing.Color, say) is refused as COM refuses it.</summary>
		internal static double OleColor(object v)
		{
			if (v is Enum) return Convert.ToInt32(v);
			if (v is IConvertible && !(v is string)) return Convert.ToDouble(v);
			throw new COMException("Type mismatch.", unchecked((int)0x80020005));
		}
	}

	/// <summary>Formulas: numbers, text, cell and range references, + - * / &amp; comparisons, SUM AVERAGE MIN MAX COUNT COUNTA IF ABS ROUND LEN.</summary>
	internal class XlFormula
	{
		readonly Worksheet sheet; readonly string s; int p; readonly int depth;
		XlFormula(Worksheet sh, string text, int d) { sheet = sh; s = text; depth = d; }

		internal static object Evaluate(Worksheet sheet, string formula, int depth)
		{
			if (depth > 50) return "#REF!";
			try
			{
				var f = new XlFormula(sheet, formula.TrimStart('='), depth);
				var v = f.Compare();
				f.Skip();
				if (f.p < f.s.Length) return "#NAME?";
				return v is List<object> list ? list.FirstOrDefault() : v;
			}
			catch (DivideByZeroException) { return "#DIV/0!"; }
			catch (Exception) { return "#VALUE!"; }
		}

		void Skip() { while (p < s.Length && s[p] == ' ') p++; }
		bool Eat(string t) { Skip(); if (string.Compare(s, p, t, 0, t.Length, StringComparison.OrdinalIgnoreCase) == 0) { p += t.Length; return true; } return false; }

		object Compare()
		{
			var a = Concat();
			foreach (var op in new[] { "<>", ">=", "<=", "=", ">", "<" })
				if (Eat(op))
				{
					var b = Concat();
					int c = a is string || b is string ? string.Compare(Convert.ToString(Scalar(a)), Convert.ToString(Scalar(b)), StringComparison.OrdinalIgnoreCase) : Num(a).CompareTo(Num(b));
					return op == "<>" ? c != 0 : op == ">=" ? c >= 0 : op == "<=" ? c <= 0 : op == "=" ? c == 0 : op == ">" ? c > 0 : c < 0;
				}
			return a;
		}

		object Concat()
		{
			var a = Add();
			while (Eat("&")) a = XlUtil.Format(Scalar(a), null) + XlUtil.Format(Scalar(Add()), null);
			return a;
		}

		object Add()
		{
			var a = Mul();
			while (true)
			{
				if (Eat("+")) a = Num(a) + Num(Mul());
				else if (Eat("-")) a = Num(a) - Num(Mul());
				else return a;
			}
		}

		object Mul()
		{
			var a = Unary();
			while (true)
			{
				if (Eat("*")) a = Num(a) * Num(Unary());
				else if (Eat("/")) { double d = Num(Unary()); if (d == 0) throw new DivideByZeroException(); a = Num(a) / d; }
				else return a;
			}
		}

		object Unary() => Eat("-") ? -Num(Unary()) : Eat("+") ? Unary() : Atom();

		static readonly Regex refRe = new Regex(@"\G\$?[A-Za-z]{1,3}\$?\d+(:\$?[A-Za-z]{1,3}\$?\d+)?");
		static readonly Regex numRe = new Regex(@"\G\d+(\.\d+)?([eE][+-]?\d+)?");
		static readonly Regex nameRe = new Regex(@"\G[A-Za-z][A-Za-z0-9\.]*(?=\s*\()");

		object Atom()
		{
			Skip();
			if (Eat("("))
			{
				var v = Compare();
				if (!Eat(")")) throw new FormatException();
				return v;
			}
			if (p < s.Length && s[p] == '"')
			{
				int end = s.IndexOf('"', p + 1);
				var t = s.Substring(p + 1, end - p - 1);
				p = end + 1;
				return t;
			}
			Match m;
			if ((m = nameRe.Match(s, p)).Success)
			{
				p += m.Length;
				Eat("(");
				var args = new List<object>();
				if (!Eat(")"))
				{
					do args.Add(Compare()); while (Eat(","));
					if (!Eat(")")) throw new FormatException();
				}
				return Call(m.Value.ToUpperInvariant(), args);
			}
			if ((m = refRe.Match(s, p)).Success)
			{
				p += m.Length;
				var a = XlUtil.ParseArea(m.Value);
				if (a.Rows == 1 && a.Cols == 1) return Cell(a.R1, a.C1);
				var list = new List<object>();
				for (int r = a.R1; r <= a.R2; r++) for (int c = a.C1; c <= a.C2; c++) list.Add(Cell(r, c));
				return list;
			}
			if ((m = numRe.Match(s, p)).Success) { p += m.Length; return double.Parse(m.Value, CultureInfo.InvariantCulture); }
			if (Eat("TRUE")) return true;
			if (Eat("FALSE")) return false;
			throw new FormatException();
		}

		object Cell(int r, int c)
		{
			var cell = sheet.Cell(r, c);
			return cell?.Formula != null ? Evaluate(sheet, cell.Formula, depth + 1) : cell?.Value;
		}

		static object Scalar(object v) => v is List<object> l ? l.FirstOrDefault() : v;

		static double Num(object v)
		{
			v = Scalar(v);
			switch (v)
			{
				case null: return 0;
				case double d: return d;
				case bool b: return b ? 1 : 0;
				case DateTime dt: return dt.ToOADate();
				case string str when str.StartsWith("#"): throw new FormatException();
				default: return double.Parse(Convert.ToString(v), CultureInfo.InvariantCulture);
			}
		}

		static IEnumerable<object> Flat(List<object> args) => args.SelectMany(a => a is List<object> l ? l : new List<object> { a });

		static object Call(string name, List<object> args)
		{
			var nums = Flat(args).Where(v => v is double || v is DateTime).Select(Num).ToList();
			switch (name)
			{
				case "SUM": return nums.Sum();
				case "AVERAGE": if (nums.Count == 0) throw new DivideByZeroException(); return nums.Average();
				case "MIN": return nums.Count == 0 ? 0 : nums.Min();
				case "MAX": return nums.Count == 0 ? 0 : nums.Max();
				case "COUNT": return (double)nums.Count;
				case "COUNTA": return (double)Flat(args).Count(v => v != null && !(v is string t && t.Length == 0));
				case "ABS": return Math.Abs(Num(args[0]));
				case "ROUND": return Math.Round(Num(args[0]), (int)Num(args[1]), MidpointRounding.AwayFromZero);
				case "LEN": return (double)XlUtil.Format(Scalar(args[0]), null).Length;
				case "IF": return Num(args[0]) != 0 ? args[1] : args.Count > 2 ? args[2] : false;
				default: return "#NAME?";
			}
		}
	}

	/// <summary>Copy and paste through the WinForms clipboard: cell text (with the copied range kept for a cell-for-cell paste), pictures, and GVML drawings.</summary>
	internal static class XlClipboard
	{
		internal const string Gvml = "Art::GVML ClipFormat";
		static Range copied;
		static string copiedText;

		internal static void SetRange(Range r)
		{
			var a = r.Blocks[0];
			var sb = new StringBuilder();
			for (int row = a.R1; row <= a.R2; row++)
				sb.Append(string.Join("\t", Enumerable.Range(a.C1, a.Cols).Select(c => XlUtil.Format(r.Sheet.ValueAt(row, c), null)))).Append("\r\n");
			copied = r;
			copiedText = sb.ToString();
			Clipboard.SetDataObject(new DataObject(DataFormats.UnicodeText, copiedText), true);
		}

		internal static void Paste(Worksheet sheet, Range dest)
		{
			var data = Clipboard.GetDataObject();
			if (data == null || data.GetFormats().Length == 0) throw XlUtil.Error("Paste method of Worksheet class failed");
			float left = (float)sheet.LeftOf(dest.Column), top = (float)sheet.TopOf(dest.Row);
			var gvml = ReadBytes(data.GetData(Gvml));
			if (gvml != null)
			{
				foreach (var (name, type, w, h) in ReadGvml(gvml))
					sheet.Shapes.Add(type, name, left, top, w, h).Select();
				return;
			}
			var png = ReadImage(data, out var size);
			if (png != null)
			{
				sheet.Shapes.Add(MsoShapeType.msoPicture, null, left, top, size.Width, size.Height, png).Select();
				return;
			}
			var text = data.GetData(DataFormats.UnicodeText) as string ?? data.GetData(DataFormats.Text) as string;
			if (text == null) throw XlUtil.Error("Paste method of Worksheet class failed");
			if (copied != null && text == copiedText) { copied.Sheet.CopyCells(copied, sheet, dest.Row, dest.Column); return; }
			var lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				var cells = lines[i].Split('\t');
				for (int j = 0; j < cells.Length; j++) sheet.SetInput(dest.Row + i, dest.Column + j, cells[j]);
			}
		}

		/// <summary>A picture on the clipboard (in any format that holds an Image, or a PNG stream) as PNG bytes, and its size in points.</summary>
		internal static byte[] ReadImage(IDataObject data, out System.Drawing.SizeF size)
		{
			size = default;
			foreach (var format in data.GetFormats())
			{
				object v;
				try { v = data.GetData(format); } catch (Exception) { continue; }
				System.Drawing.Image img = v as System.Drawing.Image;
				if (img == null && format == "PNG" && ReadBytes(v) is byte[] b) try { img = System.Drawing.Image.FromStream(new MemoryStream(b)); } catch (Exception) { }
				if (img == null) continue;
				var ms = new MemoryStream();
				img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				size = new System.Drawing.SizeF(img.Width * 0.75f, img.Height * 0.75f);
				return ms.ToArray();
			}
			return null;
		}

		/// <summary>The bytes of a clipboard item given as bytes or a stream (a closed FileStream is read again from its file).</summary>
		internal static byte[] ReadBytes(object o)
		{
			switch (o)
			{
				case byte[] b: return b;
				case MemoryStream ms: return ms.ToArray();
				case FileStream fs when !fs.CanRead: return File.ReadAllBytes(fs.Name);
				case Stream st:
					if (st.CanSeek) st.Position = 0;
					var copy = new MemoryStream(); st.CopyTo(copy); return copy.ToArray();
				default: return null;
			}
		}

		/// <summary>The top-level shapes of a GVML package: name, kind and size in points.</summary>
		internal static List<(string, MsoShapeType, float, float)> ReadGvml(byte[] bytes)
		{
			var result = new List<(string, MsoShapeType, float, float)>();
			using (var pkg = System.IO.Packaging.Package.Open(new MemoryStream(bytes), FileMode.Open, FileAccess.Read))
			{
				var part = pkg.GetParts().FirstOrDefault(x => x.Uri.OriginalString.Contains("/drawings/") && x.Uri.OriginalString.EndsWith(".xml"));
				if (part == null) return result;
				var doc = new System.Xml.XmlDocument();
				using (var st = part.GetStream()) doc.Load(st);
				var ns = new System.Xml.XmlNamespaceManager(doc.NameTable);
				ns.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
				var canvas = doc.SelectSingleNode("//*[local-name()='lockedCanvas']");
				if (canvas == null) return result;
				foreach (System.Xml.XmlNode n in canvas.ChildNodes)
				{
					var kind = n.LocalName == "sp" ? MsoShapeType.msoAutoShape : n.LocalName == "pic" ? MsoShapeType.msoPicture : n.LocalName == "grpSp" ? MsoShapeType.msoGroup
						: n.LocalName == "cxnSp" ? MsoShapeType.msoLine : n.LocalName == "graphicFrame" ? MsoShapeType.msoChart : (MsoShapeType)0;
					if (kind == 0) continue;
					var name = n.SelectSingleNode(".//*[local-name()='cNvPr']")?.Attributes?["name"]?.Value;
					var ext = n.SelectSingleNode("./*/*[local-name()='xfrm']/a:ext", ns) ?? n.SelectSingleNode(".//*[local-name()='xfrm']/*[local-name()='ext']");
					float w = ext == null ? 72 : long.Parse(ext.Attributes["cx"].Value) / 12700f, h = ext == null ? 72 : long.Parse(ext.Attributes["cy"].Value) / 12700f;
					result.Add((name, kind, w, h));
				}
			}
			return result;
		}
	}
}
