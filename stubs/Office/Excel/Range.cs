// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): Range and its formatting objects, over the sheet's cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	internal struct XlArea
	{
		public int R1, C1, R2, C2;
		public XlArea(int r1, int c1, int r2, int c2) { R1 = Math.Min(r1, r2); C1 = Math.Min(c1, c2); R2 = Math.Max(r1, r2); C2 = Math.Max(c1, c2); }
		public int Rows => R2 - R1 + 1;
		public int Cols => C2 - C1 + 1;
		public bool WholeRows => C1 == 1 && C2 == Worksheet.MaxCols;
		public bool WholeCols => R1 == 1 && R2 == Worksheet.MaxRows;
		public bool Contains(int r, int c) => r >= R1 && r <= R2 && c >= C1 && c <= C2;
	}

	/// <summary>A set of cell areas on one sheet. Kind 0 counts and enumerates cells, 1 rows, 2 columns.</summary>
	public class Range : IEnumerable
	{
		internal readonly Worksheet Sheet;
		internal readonly XlArea[] Blocks;
		internal readonly int Kind;

		internal Range(Worksheet sheet, XlArea[] areas, int kind = 0) { Sheet = sheet; Blocks = areas; Kind = kind; }
		internal Range(Worksheet sheet, XlArea area, int kind = 0) : this(sheet, new[] { area }, kind) { }

		XlArea A => Blocks[0];
		Range With(int kind) => new Range(Sheet, Blocks, kind);

		public dynamic Parent => Sheet;

		public int Row => A.R1;
		public int Column => A.C1;
		/// <summary>
		/// A cell count above int.MaxValue is capped here, while Excel raises an overflow error
		/// for, say, Cells.Count of a whole sheet.
		/// </summary>
		public int Count => Kind == 1 ? Blocks.Sum(a => a.Rows) : Kind == 2 ? Blocks.Sum(a => a.Cols) : (int)Math.Min(int.MaxValue, Blocks.Sum(a => (long)a.Rows * a.Cols));
		public Range Cells => With(0);
		public Range Rows => With(1);
		public Range Columns => With(2);
		public Range EntireRow => new Range(Sheet, Blocks.Select(a => new XlArea(a.R1, 1, a.R2, Worksheet.MaxCols)).ToArray(), 1);
		public Range EntireColumn => new Range(Sheet, Blocks.Select(a => new XlArea(1, a.C1, Worksheet.MaxRows, a.C2)).ToArray(), 2);

		/// <summary>The cell at (row, column) counted from the range's first cell, or the index-th cell, row or column.</summary>
		public dynamic this[object RowIndex, object ColumnIndex = null]
		{
			get => At(RowIndex, ColumnIndex);
			set => At(RowIndex, ColumnIndex).Value = value is Range r ? r.Value : value;
		}

		internal Range At(object rowIndex, object columnIndex)
		{
			if (!XlUtil.IsMissing(columnIndex))
				return new Range(Sheet, new XlArea(A.R1 + Convert.ToInt32(rowIndex) - 1, A.C1 + XlUtil.ColumnIndex(columnIndex) - 1, A.R1 + Convert.ToInt32(rowIndex) - 1, A.C1 + XlUtil.ColumnIndex(columnIndex) - 1));
			if (rowIndex is string s && Kind != 1)
			{
				var area = XlUtil.ParseArea(s);
				return new Range(Sheet, new XlArea(A.R1 + area.R1 - 1, A.C1 + area.C1 - 1, A.R1 + area.R2 - 1, A.C1 + area.C2 - 1), Kind);
			}
			int i = Convert.ToInt32(rowIndex);
			if (Kind == 1) return new Range(Sheet, new XlArea(A.R1 + i - 1, A.C1, A.R1 + i - 1, A.C2), 1);
			if (Kind == 2) return new Range(Sheet, new XlArea(A.R1, A.C1 + i - 1, A.R2, A.C1 + i - 1), 2);
			int r = A.R1 + (i - 1) / A.Cols, c = A.C1 + (i - 1) % A.Cols;
			return new Range(Sheet, new XlArea(r, c, r, c));
		}

		internal IEnumerable<(int r, int c)> CellPositions()
		{
			foreach (var a in Blocks)
				for (int r = a.R1; r <= a.R2; r++)
					for (int c = a.C1; c <= a.C2; c++)
						yield return (r, c);
		}

		/// <summary>The positions of the range's cells that hold anything; huge ranges are clipped to the sheet's used part.</summary>
		internal IEnumerable<(int r, int c)> CellPositionsClipped()
		{
			if (Blocks.Sum(a => (long)a.Rows * a.Cols) <= 100000) return CellPositions();
			return Sheet.Store.Keys.Select(k => ((int)(k >> 20), (int)(k & 0xFFFFF))).Where(p => Blocks.Any(a => a.Contains(p.Item1, p.Item2))).ToList();
		}

		public IEnumerator GetEnumerator()
		{
			foreach (var a in Blocks)
			{
				if (Kind == 1) for (int r = a.R1; r <= a.R2; r++) yield return new Range(Sheet, new XlArea(r, a.C1, r, a.C2), 1);
				else if (Kind == 2) for (int c = a.C1; c <= a.C2; c++) yield return new Range(Sheet, new XlArea(a.R1, c, a.R2, c), 2);
				else for (int r = a.R1; r <= a.R2; r++) for (int c = a.C1; c <= a.C2; c++) yield return new Range(Sheet, new XlArea(r, c, r, c));
			}
		}

		// ---- values -------------------------------------------------------------------------------------------------

		object Values(bool value2, bool text)
		{
			if (A.Rows == 1 && A.Cols == 1)
			{
				var v = Sheet.ValueAt(A.R1, A.C1);
				if (text) return XlUtil.Format(v, Sheet.Fmt(A.R1, A.C1, "NumberFormat") as string);
				return value2 && v is DateTime d ? d.ToOADate() : v;
			}
			// A multi-cell range gives its first cell's text here, while Excel gives Null when the
			// cells' texts differ.
			if (text) return XlUtil.Format(Sheet.ValueAt(A.R1, A.C1), Sheet.Fmt(A.R1, A.C1, "NumberFormat") as string);
			var arr = Array.CreateInstance(typeof(object), new[] { A.Rows, A.Cols }, new[] { 1, 1 });
			for (int r = 0; r < A.Rows; r++)
				for (int c = 0; c < A.Cols; c++)
				{
					var v = Sheet.ValueAt(A.R1 + r, A.C1 + c);
					arr.SetValue(value2 && v is DateTime d ? d.ToOADate() : v, r + 1, c + 1);
				}
			return arr;
		}

		void SetValues(object value)
		{
			// Only the overlap of the array and the range is written. Excel fills range cells
			// beyond the array with #N/A.
			if (value is Array arr && arr.Rank == 2)
			{
				int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
				for (int r = 0; r < Math.Min(A.Rows, arr.GetLength(0)); r++)
					for (int c = 0; c < Math.Min(A.Cols, arr.GetLength(1)); c++)
						Sheet.SetInput(A.R1 + r, A.C1 + c, arr.GetValue(lr + r, lc + c));
				return;
			}
			foreach (var (r, c) in (value == null ? CellPositionsClipped() : CellPositions()))
				Sheet.SetInput(r, c, value);
		}

		public dynamic Value { get => Values(false, false); set => SetValues(value); }
		public dynamic Value2 { get => Values(true, false); set => SetValues(value); }
		public dynamic Text => Values(false, true);

		public dynamic Formula
		{
			get
			{
				if (A.Rows == 1 && A.Cols == 1) return Sheet.FormulaAt(A.R1, A.C1);
				var arr = Array.CreateInstance(typeof(object), new[] { A.Rows, A.Cols }, new[] { 1, 1 });
				for (int r = 0; r < A.Rows; r++)
					for (int c = 0; c < A.Cols; c++)
						arr.SetValue(Sheet.FormulaAt(A.R1 + r, A.C1 + c), r + 1, c + 1);
				return arr;
			}
			set => SetValues(value);
		}

		public dynamic HasFormula
		{
			get
			{
				var all = CellPositionsClipped().Select(p => Sheet.Cell(p.r, p.c)?.Formula != null).Distinct().ToList();
				if (all.Count == 0) return false;
				return all.Count == 1 ? (object)all[0] : null;
			}
		}

		public dynamic NumberFormat { get => GetFmt("NumberFormat", "General"); set => SetFmt("NumberFormat", value); }

		/// <summary>The format the cells share (dflt where unset), or null when they differ.</summary>
		internal object GetFmt(string key, object dflt)
		{
			var vals = CellPositionsClipped().Select(p => Sheet.Fmt(p.r, p.c, key) ?? dflt).Distinct().Take(2).ToList();
			return vals.Count == 1 ? vals[0] : vals.Count == 0 ? dflt : null;
		}

		internal void SetFmt(string key, object value)
		{
			foreach (var (r, c) in CellPositionsClipped())
				Sheet.SetFmt(r, c, key, value);
		}

		public Interior Interior => new Interior(this);
		public Font Font => new Font(this);
		public Borders Borders => new Borders(this);

		// ---- rows and columns ---------------------------------------------------------------------------------------

		bool RowMode => Kind == 1 || (Kind == 0 && Blocks.All(a => a.WholeRows));
		bool ColMode => Kind == 2 || (Kind == 0 && Blocks.All(a => a.WholeCols));

		IEnumerable<int> RowNumbers() => Blocks.SelectMany(a => Enumerable.Range(a.R1, a.Rows)).Distinct();
		IEnumerable<int> ColNumbers() => Blocks.SelectMany(a => Enumerable.Range(a.C1, a.Cols)).Distinct();

		public dynamic Hidden
		{
			get
			{
				var vals = RowMode ? RowNumbers().Select(r => Sheet.HiddenRows.Contains(r)) : ColMode ? ColNumbers().Select(c => Sheet.HiddenCols.Contains(c)) : throw XlUtil.Error("Unable to get the Hidden property of the Range class");
				var d = vals.Distinct().Take(2).ToList();
				return d.Count == 1 ? (object)d[0] : null;
			}
			set
			{
				bool h = Convert.ToBoolean(value);
				if (RowMode) foreach (var r in RowNumbers()) { if (h) Sheet.HiddenRows.Add(r); else Sheet.HiddenRows.Remove(r); }
				else if (ColMode) foreach (var c in ColNumbers()) { if (h) Sheet.HiddenCols.Add(c); else Sheet.HiddenCols.Remove(c); }
				else throw XlUtil.Error("Unable to set the Hidden property of the Range class");
			}
		}

		public dynamic RowHeight
		{
			get { var d = RowNumbers().Select(Sheet.RowHeightOf).Distinct().Take(2).ToList(); return d.Count == 1 ? (object)d[0] : null; }
			set { foreach (var r in RowNumbers()) Sheet.RowHeights[r] = Convert.ToDouble(value); }
		}

		public dynamic ColumnWidth
		{
			get { var d = ColNumbers().Select(Sheet.ColumnWidthOf).Distinct().Take(2).ToList(); return d.Count == 1 ? (object)d[0] : null; }
			set { foreach (var c in ColNumbers()) Sheet.ColWidths[c] = Convert.ToDouble(value); }
		}

		public dynamic Left => Sheet.LeftOf(A.C1);
		public dynamic Top => Sheet.TopOf(A.R1);
		public dynamic Width => Sheet.LeftOf(A.C2 + 1) - Sheet.LeftOf(A.C1);
		public dynamic Height => Sheet.TopOf(A.R2 + 1) - Sheet.TopOf(A.R1);

		/// <summary>Columns get the width of their longest text, rows the height of their tallest cell.</summary>
		public dynamic AutoFit()
		{
			// Measured once for the sheet's cells, so that fitting whole rows or columns stays quick; an empty one gets the standard size.
			var cells = Sheet.Store.Keys.Select(k => (r: (int)(k >> 20), c: (int)(k & 0xFFFFF))).ToList();
			if (Kind == 2 || ColMode)
			{
				var lens = cells.GroupBy(p => p.c).ToDictionary(g => g.Key, g => g.Max(p => XlUtil.Format(Sheet.ValueAt(p.r, p.c), null).Length));
				foreach (var c in ColNumbers())
				{
					if (lens.TryGetValue(c, out int len) && len > 0) Sheet.ColWidths[c] = len + 0.71;
					else Sheet.ColWidths.Remove(c);
				}
			}
			else
			{
				var lines = cells.GroupBy(p => p.r).ToDictionary(g => g.Key, g => g.Max(p => XlUtil.Format(Sheet.ValueAt(p.r, p.c), null).Split('\n').Length));
				foreach (var r in RowNumbers())
				{
					if (lines.TryGetValue(r, out int n) && n > 1) Sheet.RowHeights[r] = n * Worksheet.StandardHeight;
					else Sheet.RowHeights.Remove(r);
				}
			}
			return true;
		}

		// ---- actions ------------------------------------------------------------------------------------------------

		public dynamic Select()
		{
			// The sheet is activated first, so selecting on an inactive sheet works here, where
			// Excel raises an error.
			Sheet.Activate();
			Sheet.SelectRange(this);
			return true;
		}

		public dynamic Clear() { foreach (var (r, c) in CellPositionsClipped().ToList()) Sheet.Store.Remove(Worksheet.Key(r, c)); return true; }

		/// <summary>Deletes the cells: whole rows and columns go, other cells are filled from below or from the right
		/// (without Shift, from below unless the range is taller than wide).</summary>
		public dynamic Delete(object Shift = null)
		{
			foreach (var a in Blocks.OrderByDescending(x => x.R1).ThenByDescending(x => x.C1))
			{
				if (a.WholeRows) Sheet.DeleteRows(a.R1, a.R2);
				else if (a.WholeCols) Sheet.DeleteCols(a.C1, a.C2);
				else
				{
					bool up = XlUtil.IsMissing(Shift) ? a.Rows <= a.Cols : Convert.ToInt32(Shift) == (int)XlDeleteShiftDirection.xlShiftUp;
					Sheet.MoveBlock(a, up, -1);
				}
			}
			return true;
		}

		/// <summary>Inserts blank cells here, moving the cells down or to the right.</summary>
		public dynamic Insert(object Shift = null, object CopyOrigin = null)
		{
			var a = A;
			if (a.WholeRows) Sheet.InsertRows(a.R1, a.Rows);
			else if (a.WholeCols) Sheet.InsertCols(a.C1, a.Cols);
			else
			{
				bool down = XlUtil.IsMissing(Shift) ? a.Rows <= a.Cols : Convert.ToInt32(Shift) == (int)XlInsertShiftDirection.xlShiftDown;
				Sheet.MoveBlock(a, down, 1);
			}
			return true;
		}

		/// <summary>Copies to Destination, or to the clipboard as text together with this range for a later Paste.</summary>
		public dynamic Copy(object Destination = null)
		{
			if (Destination is Range dest) { Sheet.CopyCells(this, dest.Sheet, dest.Row, dest.Column); return true; }
			XlClipboard.SetRange(this);
			return true;
		}

		// ---- addresses ----------------------------------------------------------------------------------------------

		public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
		{
			bool ra = XlUtil.IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute);
			bool ca = XlUtil.IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
			string s = string.Join(",", Blocks.Select(a => XlUtil.AreaAddress(a, ra, ca)));
			if (!XlUtil.IsMissing(External) && Convert.ToBoolean(External))
				s = "[" + Sheet.Parent.Name + "]" + Sheet.Name + "!" + s;
			return s;
		}

		public string get_AddressLocal(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
			=> get_Address(RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo);

		public AddressProperty Address => new AddressProperty(this);
		public OffsetProperty Offset => new OffsetProperty(this);
		public ResizeProperty Resize => new ResizeProperty(this);

		/// <summary>Range.Address[...] (a property with arguments in Excel); used without arguments it is the absolute address.</summary>
		public class AddressProperty
		{
			readonly Range range;
			internal AddressProperty(Range r) { range = r; }
			public string this[object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null]
				=> range.get_Address(RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo);
			public override string ToString() => range.get_Address();
			public override bool Equals(object obj) => obj != null && ToString() == obj.ToString();
			public override int GetHashCode() => ToString().GetHashCode();
			public static implicit operator string(AddressProperty p) => p?.ToString();
			public static bool operator ==(AddressProperty x, AddressProperty y) => x?.ToString() == y?.ToString();
			public static bool operator !=(AddressProperty x, AddressProperty y) => !(x == y);
		}

		public class OffsetProperty
		{
			readonly Range range;
			internal OffsetProperty(Range r) { range = r; }
			public Range this[object RowOffset = null, object ColumnOffset = null]
			{
				get
				{
					int dr = XlUtil.IsMissing(RowOffset) ? 0 : Convert.ToInt32(RowOffset), dc = XlUtil.IsMissing(ColumnOffset) ? 0 : Convert.ToInt32(ColumnOffset);
					// Offsets that leave the sheet are not rejected, while Excel raises an error.
					return new Range(range.Sheet, range.Blocks.Select(a => new XlArea(a.R1 + dr, a.C1 + dc, a.R2 + dr, a.C2 + dc)).ToArray(), range.Kind);
				}
			}
		}

		public class ResizeProperty
		{
			readonly Range range;
			internal ResizeProperty(Range r) { range = r; }
			public Range this[object RowSize = null, object ColumnSize = null]
			{
				get
				{
					var a = range.A;
					int rows = XlUtil.IsMissing(RowSize) ? a.Rows : Convert.ToInt32(RowSize), cols = XlUtil.IsMissing(ColumnSize) ? a.Cols : Convert.ToInt32(ColumnSize);
					// A size of zero or less raises an error in Excel. Here XlArea swaps the
					// corners, so Resize[0] gives two rows.
					return new Range(range.Sheet, new XlArea(a.R1, a.C1, a.R1 + rows - 1, a.C1 + cols - 1), range.Kind);
				}
			}
		}

		public override string ToString() => get_Address();
	}

	public class Interior
	{
		readonly Range range;
		internal Interior(Range r) { range = r; }
		public Range Parent => range;
		public dynamic Color { get => range.GetFmt("Interior.Color", 16777215d); set => range.SetFmt("Interior.Color", XlUtil.OleColor(value)); }
	}

	public class Font
	{
		readonly Range range;
		internal Font(Range r) { range = r; }
		public Range Parent => range;
		public dynamic Bold { get => range.GetFmt("Font.Bold", false); set => range.SetFmt("Font.Bold", Convert.ToBoolean(value)); }
		public dynamic Color { get => range.GetFmt("Font.Color", 0d); set => range.SetFmt("Font.Color", XlUtil.OleColor(value)); }
	}

	public class Borders
	{
		readonly Range range;
		internal Borders(Range r) { range = r; }
		public Range Parent => range;
		public dynamic LineStyle { get => range.GetFmt("Borders.LineStyle", (int)XlLineStyle.xlLineStyleNone); set => range.SetFmt("Borders.LineStyle", Convert.ToInt32(value)); }
		public dynamic Color { get => range.GetFmt("Borders.Color", 0d); set => range.SetFmt("Borders.Color", XlUtil.OleColor(value)); }
	}
}
