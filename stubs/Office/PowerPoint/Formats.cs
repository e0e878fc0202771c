// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): colour, fill, line, shadow, 3-D, picture and table formats.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>PowerPoint's colour; it is Office's colour too, as one COM object answers both.</summary>
	public class ColorFormat : Core.ColorFormat { }

	public class FillFormat : Core.FillFormat
	{
		public FillFormat() { Visible = MsoTriState.msoFalse; }
		internal override Core.ColorFormat MakeColor() => new ColorFormat();
		public new ColorFormat ForeColor { get { return (ColorFormat)fore; } set { fore.CopyFrom(value); } }
		public new ColorFormat BackColor { get { return (ColorFormat)back; } set { back.CopyFrom(value); } }
	}

	public class LineFormat : Core.LineFormat
	{
		internal override Core.ColorFormat MakeColor() => new ColorFormat();
		public new ColorFormat ForeColor { get { return (ColorFormat)fore; } set { fore.CopyFrom(value); } }
		public new ColorFormat BackColor { get { return (ColorFormat)back; } set { back.CopyFrom(value); } }
	}

	public class ShadowFormat
	{
		public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
		public ColorFormat ForeColor { get; } = new ColorFormat();
		public float OffsetX { get; set; }
		public float OffsetY { get; set; }
		public float Size { get; set; } = 100;
	}

	public class ThreeDFormat
	{
		public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
		/// <summary>
		/// This stub ignores the preset, unlike PowerPoint, which sets the camera and changes the
		/// rotation and field of view.
		/// </summary>
		public void SetPresetCamera(MsoPresetCamera PresetCamera) { }
		public float RotationX { get; set; }
		public float RotationY { get; set; }
		public float RotationZ { get; set; }
		public float FieldOfView { get; set; }
		public float Z { get; set; }
		public ColorFormat ContourColor { get; } = new ColorFormat();
		public ColorFormat ExtrusionColor { get; } = new ColorFormat();
	}

	/// <summary>The crop of a picture: the shape's box and the picture's box, in points.</summary>
	public class Crop
	{
		readonly Shape shape;
		internal Crop(Shape s) { shape = s; }
		public float PictureOffsetX { get; set; }
		public float PictureOffsetY { get; set; }
		float pw = -1, ph = -1;
		public float PictureWidth { get { return pw < 0 ? shape.Width : pw; } set { pw = value; } }
		public float PictureHeight { get { return ph < 0 ? shape.Height : ph; } set { ph = value; } }
	}

	public class PictureFormat
	{
		readonly Shape shape;
		internal PictureFormat(Shape s) { shape = s; Crop = new Crop(s); }
		public Crop Crop { get; }
		public float CropLeft { get; set; }
		public float CropTop { get; set; }
		public float CropRight { get; set; }
		public float CropBottom { get; set; }
		public MsoPictureColorType ColorType { get; set; } = MsoPictureColorType.msoPictureAutomatic;
		public float Brightness { get; set; } = 0.5f;
		public float Contrast { get; set; } = 0.5f;
		internal void CopyTo(PictureFormat p)
		{
			p.CropLeft = CropLeft; p.CropTop = CropTop; p.CropRight = CropRight; p.CropBottom = CropBottom; p.ColorType = ColorType;
			p.Brightness = Brightness; p.Contrast = Contrast;
		}
	}

	public class Borders
	{
		readonly Dictionary<PpBorderType, LineFormat> lines = new Dictionary<PpBorderType, LineFormat>();
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public LineFormat this[PpBorderType BorderType] => Item(BorderType);
		public LineFormat Item(PpBorderType BorderType)
		{
			if (!lines.TryGetValue(BorderType, out var l)) lines[BorderType] = l = new LineFormat();
			return l;
		}
	}

	public class Cell
	{
		internal Cell(Shape table)
		{
			Shape = new Shape(MsoShapeType.msoAutoShape, true) { Name = "Cell" };
			Shape.Owner = table.Owner;
		}
		public Shape Shape { get; internal set; }
		public Borders Borders { get; } = new Borders();
	}

	public class CellRange : IEnumerable
	{
		internal readonly List<Cell> Items;
		internal CellRange(List<Cell> items) { Items = items; }
		public Cell Item(int Index) => Items[Index - 1];
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class Row
	{
		internal Table Owner; internal int index;
		public CellRange Cells => new CellRange(Owner.cells[index - 1].ToList());
		public float Height { get; set; } = 40;
	}

	public class Column
	{
		public float Width { get; set; } = 100;
	}

	public class Rows : IEnumerable
	{
		readonly Table t;
		internal Rows(Table t) { this.t = t; }
		public int Count => t.cells.Count;
		public Row Item(int Index) => t.rows[Index - 1];
		public IEnumerator GetEnumerator() => t.rows.ToList().GetEnumerator();
	}

	public class Columns : IEnumerable
	{
		readonly Table t;
		internal Columns(Table t) { this.t = t; }
		public int Count => t.columns.Count;
		public Column Item(int Index) => t.columns[Index - 1];
		public IEnumerator GetEnumerator() => t.columns.ToList().GetEnumerator();
	}

	/// <summary>A table: rows of cells, each cell with a text shape and four borders.</summary>
	public class Table
	{
		readonly Shape shape;
		internal readonly List<List<Cell>> cells = new List<List<Cell>>();
		internal readonly List<Row> rows = new List<Row>();
		internal readonly List<Column> columns = new List<Column>();
		internal Table(Shape s, int r, int c)
		{
			shape = s;
			for (int j = 0; j < c; j++) columns.Add(new Column { Width = s.Width / c });
			for (int i = 0; i < r; i++) AddRow(-1);
		}
		internal void AddRow(int before)
		{
			var row = columns.Select(c => new Cell(shape)).ToList();
			int at = before < 1 || before > cells.Count ? cells.Count : before - 1;
			cells.Insert(at, row);
			rows.Insert(at, new Row { Owner = this, Height = shape.Height / Math.Max(1, cells.Count) });
			Renumber();
		}
		void Renumber() { for (int i = 0; i < rows.Count; i++) rows[i].index = i + 1; }
		public Rows Rows => new Rows(this);
		public Columns Columns => new Columns(this);
		public Cell Cell(int Row, int Column) => cells[Row - 1][Column - 1];
		internal Table Clone(Shape s)
		{
			var t = new Table(s, rows.Count, columns.Count);
			// Only the cell text is copied. Borders, row heights and column widths take fresh
			// defaults, unlike a duplicated table in PowerPoint, which keeps them.
			for (int i = 0; i < rows.Count; i++) for (int j = 0; j < columns.Count; j++) cells[i][j].Shape.TextData.CopyTo(t.cells[i][j].Shape.TextData);
			return t;
		}
	}
}
