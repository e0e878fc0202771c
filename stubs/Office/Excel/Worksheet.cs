// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): Worksheet with its cells, rows, columns, page setup and shapes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	internal class XlCell
	{
		public object Value;
		public string Formula;
		public Dictionary<string, object> Fmt;
		public bool Empty => Value == null && Formula == null && (Fmt == null || Fmt.Count == 0);
		public XlCell Clone() => new XlCell { Value = Value, Formula = Formula, Fmt = Fmt == null ? null : new Dictionary<string, object>(Fmt) };
	}

	public class Worksheet
	{
		public const int MaxRows = 1048576, MaxCols = 16384;
		internal const double StandardWidth = 8.43, StandardHeight = 15;

		internal readonly Dictionary<long, XlCell> Store = new Dictionary<long, XlCell>();
		internal readonly HashSet<int> HiddenRows = new HashSet<int>(), HiddenCols = new HashSet<int>();
		internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>(), ColWidths = new Dictionary<int, double>();
		internal Range Sel;
		string name;

		internal Worksheet(Workbook book, string name)
		{
			Parent = book;
			this.name = name;
			Shapes = new Shapes(this);
			PageSetup = new PageSetup();
		}

		public Workbook Parent { get; }
		public Application Application => Parent.Application;
		public Shapes Shapes { get; }
		public PageSetup PageSetup { get; }
		internal XlSheetVisibility Visible = XlSheetVisibility.xlSheetVisible;
		internal string CodeName;

		public string Name
		{
			get => name;
			set
			{
				if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0 ||
					Parent.Worksheets.Cast<Worksheet>().Any(s => s != this && string.Equals(s.name, value, StringComparison.OrdinalIgnoreCase)))
					throw XlUtil.Error("You typed an invalid name for a sheet or chart, or the name is already taken.");
				name = value;
			}
		}

		public Range Cells => new Range(this, new XlArea(1, 1, MaxRows, MaxCols));
		public Range Rows => new Range(this, new XlArea(1, 1, MaxRows, MaxCols), 1);
		public Range Columns => new Range(this, new XlArea(1, 1, MaxRows, MaxCols), 2);
		public RangeProperty Range => new RangeProperty(this);

		/// <summary>Worksheet.Range[Cell1, Cell2] (a property with arguments in Excel).</summary>
		public class RangeProperty
		{
			readonly Worksheet sheet;
			internal RangeProperty(Worksheet s) { sheet = s; }
			public Range this[object Cell1, object Cell2 = null] => sheet.get_Range(Cell1, Cell2);
		}

		public Range get_Range(object Cell1, object Cell2 = null)
		{
			Range first = Cell1 as Range ?? new Range(this, ((string)Cell1).Split(',').Select(XlUtil.ParseArea).ToArray());
			if (XlUtil.IsMissing(Cell2)) return first;
			Range second = Cell2 as Range ?? new Range(this, XlUtil.ParseArea((string)Cell2));
			var a = first.Blocks[0]; var b = second.Blocks[0];
			return new Range(this, new XlArea(Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2)));
		}

		/// <summary>From the first to the last row and column that hold a value, a formula or a format.</summary>
		public Range UsedRange
		{
			get
			{
				var keys = Store.Where(kv => !kv.Value.Empty).Select(kv => kv.Key).ToList();
				if (keys.Count == 0) return new Range(this, new XlArea(1, 1, 1, 1));
				return new Range(this, new XlArea(keys.Min(k => (int)(k >> 20)), keys.Min(k => (int)(k & 0xFFFFF)), keys.Max(k => (int)(k >> 20)), keys.Max(k => (int)(k & 0xFFFFF))));
			}
		}

		public void Activate()
		{
			Parent.Activate();
			Parent.ActiveSheetObj = this;
		}

		/// <summary>Pastes the clipboard at Destination, or at the selection.</summary>
		public void Paste(object Destination = null, object Link = null) => Paste(Destination as Range ?? Sel ?? Cells.At(1, 1));

		internal void Paste(Range dest) => XlClipboard.Paste(this, dest);

		public object PrintOut(object From = null, object To = null, object Copies = null, object Preview = null, object ActivePrinter = null, object PrintToFile = null, object Collate = null, object PrToFileName = null, object IgnorePrintAreas = null)
		{
			// From, To, Copies, Preview, ActivePrinter and the file arguments are ignored here.
			// Excel uses them to choose the pages, the number of copies and the printer.
			Application.Printed.Add(Parent.Name + "!" + Name);
			// The stand-in's printer: one line a printed sheet, with the page setup it is printed with.
			Console.WriteLine("printer: " + Parent.Name + "!" + Name + " zoom " + PageSetup.Zoom + ", fit " + PageSetup.FitToPagesWide + "x" + PageSetup.FitToPagesTall + ", area " + (PageSetup.PrintArea == "" ? UsedRange.get_Address() : PageSetup.PrintArea));
			return true;
		}

		internal void SelectRange(Range r)
		{
			Sel = r;
			Application.RaiseSheetSelectionChange(this, r);
		}

		// ---- cells --------------------------------------------------------------------------------------------------

		internal static long Key(int r, int c) => ((long)r << 20) | (uint)c;

		internal XlCell Cell(int r, int c) => Store.TryGetValue(Key(r, c), out var cell) ? cell : null;

		XlCell CellForWrite(int r, int c)
		{
			if (r < 1 || c < 1 || r > MaxRows || c > MaxCols) throw XlUtil.Error("Application-defined or object-defined error");
			if (!Store.TryGetValue(Key(r, c), out var cell)) Store[Key(r, c)] = cell = new XlCell();
			return cell;
		}

		internal object ValueAt(int r, int c)
		{
			var cell = Cell(r, c);
			if (cell?.Formula != null) return XlFormula.Evaluate(this, cell.Formula, 0);
			return cell?.Value;
		}

		internal string FormulaAt(int r, int c)
		{
			var cell = Cell(r, c);
			return cell?.Formula ?? XlUtil.Format(cell?.Value, null);
		}

		internal object Fmt(int r, int c, string key)
		{
			var cell = Cell(r, c);
			return cell?.Fmt != null && cell.Fmt.TryGetValue(key, out var v) ? v : null;
		}

		internal void SetFmt(int r, int c, string key, object value)
		{
			var cell = CellForWrite(r, c);
			if (cell.Fmt == null) cell.Fmt = new Dictionary<string, object>();
			cell.Fmt[key] = value;
		}

		/// <summary>Takes a value as Excel takes typed input: "=..." is a formula, numeric text a number unless the cell is text-formatted.</summary>
		internal void SetInput(int r, int c, object v)
		{
			if (v is Range rg) v = rg.Value;
			if (v == null || v is string e && e.Length == 0 || v == Type.Missing)
			{
				var old = Cell(r, c);
				if (old == null) return;
				old.Value = null; old.Formula = null;
				if (old.Empty) Store.Remove(Key(r, c));
				return;
			}
			var cell = CellForWrite(r, c);
			cell.Formula = null;
			switch (v)
			{
				case string s when s.Length > 1 && s[0] == '=': cell.Formula = s; cell.Value = null; break;
				case string s when Equals(Fmt(r, c, "NumberFormat"), "@"): cell.Value = s; break;
				case string s: cell.Value = XlUtil.ParseInput(s); break;
				case bool b: cell.Value = b; break;
				case DateTime d: cell.Value = d; break;
				case char ch: cell.Value = ch.ToString(); break;
				default:
					if (v is IConvertible && !(v is Enum)) cell.Value = Convert.ToDouble(v);
					else if (v is Enum) cell.Value = Convert.ToDouble((int)(object)Convert.ToInt32(v));
					else throw new System.Runtime.InteropServices.COMException("Type mismatch.", unchecked((int)0x80020005));
					break;
			}
		}

		internal void SetRaw(int r, int c, object v)
		{
			var cell = CellForWrite(r, c);
			cell.Value = v;
			cell.Formula = null;
		}

		internal void Remap(Func<int, int, (int r, int c)?> map)
		{
			var moved = Store.ToList();
			Store.Clear();
			foreach (var kv in moved)
			{
				var to = map((int)(kv.Key >> 20), (int)(kv.Key & 0xFFFFF));
				// Cells moved past the last row or column are dropped here. Excel refuses an
				// insert that would push non-empty cells off the sheet.
				if (to != null && to.Value.r >= 1 && to.Value.c >= 1 && to.Value.r <= MaxRows && to.Value.c <= MaxCols) Store[Key(to.Value.r, to.Value.c)] = kv.Value;
			}
		}

		static void ShiftSet(HashSet<int> set, int from, int by, int delTo)
		{
			var items = set.ToList(); set.Clear();
			foreach (var i in items) { if (by < 0 && i >= from && i <= delTo) continue; set.Add(i >= from ? (by < 0 ? i + by : i + by) : i); }
		}

		static void ShiftMap(Dictionary<int, double> map, int from, int by, int delTo)
		{
			var items = map.ToList(); map.Clear();
			foreach (var kv in items) { if (by < 0 && kv.Key >= from && kv.Key <= delTo) continue; map[kv.Key >= from ? kv.Key + by : kv.Key] = kv.Value; }
		}

		static readonly System.Text.RegularExpressions.Regex formulaRef = new System.Text.RegularExpressions.Regex(@"(?<![A-Za-z0-9_.""!])(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?![\d(A-Za-z])");

		/// <summary>Moves the references in the sheet's formulas as whole rows or columns move; a reference to a deleted one becomes #REF!.</summary>
		void MoveReferences(Func<int, int> row, Func<int, int> col)
		{
			foreach (var cell in Store.Values.Where(x => x.Formula != null))
				cell.Formula = formulaRef.Replace(cell.Formula, m =>
				{
					int r = row(int.Parse(m.Groups[4].Value)), c = col(XlUtil.ColNumber(m.Groups[2].Value));
					return r < 1 || c < 1 ? "#REF!" : m.Groups[1].Value + XlUtil.ColName(c) + m.Groups[3].Value + r;
				});
		}

		internal void DeleteRows(int r1, int r2)
		{
			int n = r2 - r1 + 1;
			Remap((r, c) => r < r1 ? (r, c) : r > r2 ? (r - n, c) : ((int, int)?)null);
			ShiftSet(HiddenRows, r1, -n, r2); ShiftMap(RowHeights, r1, -n, r2);
			MoveReferences(r => r < r1 ? r : r > r2 ? r - n : -1, c => c);
		}

		internal void DeleteCols(int c1, int c2)
		{
			int n = c2 - c1 + 1;
			Remap((r, c) => c < c1 ? (r, c) : c > c2 ? (r, c - n) : ((int, int)?)null);
			ShiftSet(HiddenCols, c1, -n, c2); ShiftMap(ColWidths, c1, -n, c2);
			MoveReferences(r => r, c => c < c1 ? c : c > c2 ? c - n : -1);
		}

		internal void InsertRows(int at, int n)
		{
			Remap((r, c) => r >= at ? (r + n, c) : (r, c));
			ShiftSet(HiddenRows, at, n, 0); ShiftMap(RowHeights, at, n, 0);
			MoveReferences(r => r >= at ? r + n : r, c => c);
		}

		internal void InsertCols(int at, int n)
		{
			Remap((r, c) => c >= at ? (r, c + n) : (r, c));
			ShiftSet(HiddenCols, at, n, 0); ShiftMap(ColWidths, at, n, 0);
			MoveReferences(r => r, c => c >= at ? c + n : c);
		}

		/// <summary>Deletes (dir -1) or inserts (dir 1) the block's cells, moving its neighbours below (vertical) or to the right.</summary>
		internal void MoveBlock(XlArea a, bool vertical, int dir)
		{
			// Only the cells move. Formulas that refer to the shifted cells keep their old
			// references, while Excel moves those references with the cells.
			if (vertical)
				Remap((r, c) => c < a.C1 || c > a.C2 ? (r, c) : dir < 0 ? (r < a.R1 ? (r, c) : r > a.R2 ? (r - a.Rows, c) : ((int, int)?)null) : (r >= a.R1 ? (r + a.Rows, c) : (r, c)));
			else
				Remap((r, c) => r < a.R1 || r > a.R2 ? (r, c) : dir < 0 ? (c < a.C1 ? (r, c) : c > a.C2 ? (r, c - a.Cols) : ((int, int)?)null) : (c >= a.C1 ? (r, c + a.Cols) : (r, c)));
		}

		internal void CopyCells(Range src, Worksheet dst, int row, int col)
		{
			var a = src.Blocks[0];
			var copies = new List<(int, int, XlCell)>();
			for (int r = a.R1; r <= a.R2; r++)
				for (int c = a.C1; c <= a.C2; c++)
					copies.Add((row + r - a.R1, col + c - a.C1, Cell(r, c)?.Clone()));
			foreach (var (r, c, cell) in copies)
			{
				if (cell == null) dst.Store.Remove(Key(r, c));
				else dst.Store[Key(r, c)] = cell;
			}
		}

		// ---- geometry (points) --------------------------------------------------------------------------------------

		internal double RowHeightOf(int r) => HiddenRows.Contains(r) ? 0 : RowHeights.TryGetValue(r, out var h) ? h : StandardHeight;
		internal double ColumnWidthOf(int c) => HiddenCols.Contains(c) ? 0 : ColWidths.TryGetValue(c, out var w) ? w : StandardWidth;
		/// <summary>
		/// Fixed at 7 pixels a character plus 5 pixels of padding at 96 dpi, so 8.43 gives
		/// round(64.01) = 64 pixels = 48 points. Excel derives this from the workbook's default
		/// font.
		/// </summary>
		static double WidthPoints(double chars) => chars <= 0 ? 0 : Math.Round(chars * 7 + 5) * 0.75;

		internal double TopOf(int r)
		{
			double t = (r - 1) * StandardHeight;
			foreach (var i in RowHeights.Keys.Union(HiddenRows).Where(i => i < r)) t += RowHeightOf(i) - StandardHeight;
			return t;
		}

		internal double LeftOf(int c)
		{
			double l = (c - 1) * WidthPoints(StandardWidth);
			foreach (var i in ColWidths.Keys.Union(HiddenCols).Where(i => i < c)) l += WidthPoints(ColumnWidthOf(i)) - WidthPoints(StandardWidth);
			return l;
		}
	}

	public class Sheets : IEnumerable
	{
		readonly Workbook book;
		internal readonly List<Worksheet> List = new List<Worksheet>();
		internal Sheets(Workbook b) { book = b; }

		public int Count => List.Count;

		public dynamic this[object Index] => ItemAt(Index);

		dynamic ItemAt(object Index)
		{
			if (Index is string s)
				return List.FirstOrDefault(x => string.Equals(x.Name, s, StringComparison.OrdinalIgnoreCase)) ?? throw XlUtil.Error("Subscript out of range", unchecked((int)0x8002000B));
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > List.Count) throw XlUtil.Error("Subscript out of range", unchecked((int)0x8002000B));
			return List[i - 1];
		}

		/// <summary>Adds Count new sheets before Before, after After, or before the active sheet; the last one added becomes active.</summary>
		public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
		{
			// Type is ignored, so only worksheets are added, while Excel adds a chart sheet for
			// xlChart.
			int n = XlUtil.IsMissing(Count) ? 1 : Convert.ToInt32(Count);
			int at = Before is Worksheet b ? List.IndexOf(b) : After is Worksheet a ? List.IndexOf(a) + 1 : Math.Max(0, List.IndexOf(book.ActiveSheetObj));
			Worksheet sheet = null;
			for (int i = 0; i < n; i++)
			{
				sheet = new Worksheet(book, book.NextSheetName());
				List.Insert(at, sheet);
			}
			sheet.Activate();
			return sheet;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class PageSetup
	{
		public dynamic FitToPagesWide { get; set; } = 1;
		public dynamic FitToPagesTall { get; set; } = 1;
		public dynamic Zoom { get; set; } = 100;
		public string PrintArea { get; set; } = "";
	}

	public class Shapes : IEnumerable
	{
		readonly Worksheet sheet;
		internal readonly List<Shape> List = new List<Shape>();
		internal Shapes(Worksheet s) { sheet = s; }

		public int Count => List.Count;
		public Worksheet Parent => sheet;

		public Shape Item(object Index) => Index is string s ? List.FirstOrDefault(x => x.Name == s) ?? throw XlUtil.Error("The item with the specified name wasn't found.")
			: Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= List.Count ? List[Convert.ToInt32(Index) - 1] : throw XlUtil.Error("The index into the specified collection is out of bounds.");

		internal Shape Add(MsoShapeType type, string name, float left, float top, float width, float height, byte[] image = null)
		{
			int id = sheet.Parent.NextShapeId++;
			var shape = new Shape(this, id, type, name ?? (type == MsoShapeType.msoPicture ? "Picture " : "Shape ") + id) { Left = left, Top = top, Width = width, Height = height, Image = image };
			List.Add(shape);
			return shape;
		}

		/// <summary>Adds a picture from a file; Width and Height of -1 keep the picture's own size.</summary>
		public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
		{
			// LinkToFile and SaveWithDocument are ignored, and the bytes are always kept with the
			// shape. Excel links to the file when LinkToFile is msoTrue and refuses both being
			// msoFalse.
			var bytes = System.IO.File.ReadAllBytes(Filename);
			if (Width < 0 || Height < 0)
			{
				var size = Microsoft.Office.StandIn.Blank.PictureSize(bytes);
				if (Width < 0) Width = size.Width;
				if (Height < 0) Height = size.Height;
			}
			return Add(MsoShapeType.msoPicture, null, Left, Top, Width, Height, bytes);
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Shape
	{
		readonly Shapes owner;
		internal byte[] Image;
		internal Shape(Shapes s, int id, MsoShapeType type, string name) { owner = s; ID = id; Type = type; Name = name; }

		public int ID { get; }
		public string Name { get; set; }
		public MsoShapeType Type { get; }
		internal float Left, Top;
		public float Width { get; set; }
		public float Height { get; set; }
		public Worksheet Parent => owner.Parent;

		public void Select(object Replace = null)
		{
			owner.Parent.Activate();
			owner.Parent.Application.SelectedShape = this;
		}
	}
}
