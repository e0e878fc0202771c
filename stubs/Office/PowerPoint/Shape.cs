// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): the shape.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	public class Shape
	{
		static int nextId = 2;
		internal Shapes Owner;
		internal bool Deleted;
		internal TextData TextData;
		internal Shapes Children;
		internal byte[] Picture;
		internal string PictureExt;
		float left, top, width, height;

		internal Shape(MsoShapeType type, bool hasText)
		{
			// Ids come from one counter shared by every shape, so no two shapes in the process get
			// the same id; PowerPoint keeps ids unique only within a slide.
			Id = nextId++;
			Type = type;
			if (hasText) TextData = new TextData { Owner = this };
			if (type == MsoShapeType.msoGroup) Children = new Shapes(this);
		}

		internal Slide Slide => Owner?.Slide;
		internal Presentation Presentation => Owner?.Presentation;
		internal Shape ParentGroupShape => Owner?.GroupOwner;
		internal Shape TopShape => ParentGroupShape?.TopShape ?? this;
		public Application Application => Presentation?.Application;
		/// <summary>The slide, layout or master holding the shape (a group's slide for its children).</summary>
		public object Parent => ParentGroupShape != null ? TopShape.Parent : Owner?.Parent;

		public int Id { get; private set; }
		public string Name { get; set; }
		public MsoShapeType Type { get; internal set; }
		public MsoAutoShapeType AutoShapeType { get; set; } = MsoAutoShapeType.msoShapeRectangle;
		internal PpPlaceholderType PlaceholderType = PpPlaceholderType.ppPlaceholderMixed;
		public string AlternativeText { get; set; } = "";
		public string Title { get; set; } = "";
		public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
		public float Rotation { get; set; }
		public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;
		public MsoTriState HorizontalFlip { get; internal set; } = MsoTriState.msoFalse;
		public MsoTriState VerticalFlip { get; internal set; } = MsoTriState.msoFalse;
		public MsoShapeStyleIndex ShapeStyle { get; set; } = MsoShapeStyleIndex.msoShapeStyleNotAPreset;
		public Tags Tags { get; } = new Tags();
		public int ZOrderPosition => Owner == null ? 0 : Owner.Items.IndexOf(this) + 1;

		/// <summary>A group's box is the box around its shapes; moving or sizing it moves and scales them.</summary>
		public float Left
		{
			get { return Children == null || Children.Count == 0 ? left : Children.Items.Min(s => s.Left); }
			set { if (Children == null || Children.Count == 0) left = value; else { float d = value - Left; foreach (var s in Children.Items) s.Left += d; } }
		}
		public float Top
		{
			get { return Children == null || Children.Count == 0 ? top : Children.Items.Min(s => s.Top); }
			set { if (Children == null || Children.Count == 0) top = value; else { float d = value - Top; foreach (var s in Children.Items) s.Top += d; } }
		}
		public float Width
		{
			get { return Children == null || Children.Count == 0 ? width : Children.Items.Max(s => s.Left + s.Width) - Left; }
			set { if (Children == null || Children.Count == 0) width = value; else ScaleGroup(value / Math.Max(0.01f, Width), 1); }
		}
		public float Height
		{
			get { return Children == null || Children.Count == 0 ? height : Children.Items.Max(s => s.Top + s.Height) - Top; }
			set { if (Children == null || Children.Count == 0) height = value; else ScaleGroup(1, value / Math.Max(0.01f, Height)); }
		}
		void ScaleGroup(float fx, float fy)
		{
			float l = Left, t = Top;
			foreach (var s in Children.Items) { s.Left = l + (s.Left - l) * fx; s.Top = t + (s.Top - t) * fy; s.Width *= fx; s.Height *= fy; }
		}

		public FillFormat Fill { get; } = new FillFormat();
		public LineFormat Line { get; } = new LineFormat();
		public ShadowFormat Shadow { get; } = new ShadowFormat();
		public ThreeDFormat ThreeD { get; } = new ThreeDFormat();
		PictureFormat pictureFormat;
		public PictureFormat PictureFormat => pictureFormat ?? (pictureFormat = new PictureFormat(this));

		public MsoTriState HasTextFrame => TextData != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public TextFrame TextFrame => TextData != null ? new TextFrame(this) : throw new COMException("This shape does not have a text frame.");
		public TextFrame2 TextFrame2 => TextData != null ? new TextFrame2(this) : throw new COMException("This shape does not have a text frame.");
		public TextEffectFormat TextEffect => new TextEffectFormat(this);

		public GroupShapes GroupItems => Children != null ? new GroupShapes(this) : throw new COMException("This member can only be accessed for a group.");
		public MsoTriState HasChart => Chart != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public Chart Chart { get; internal set; }
		public MsoTriState HasSmartArt => SmartArt != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public SmartArt SmartArt { get; internal set; }
		public MsoTriState HasTable => Table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public Table Table { get; internal set; }
		ShapeNodes nodes;
		public ShapeNodes Nodes => nodes ?? (nodes = new ShapeNodes(this));
		public Adjustments Adjustments { get; } = new Adjustments();

		public void Select(MsoTriState Replace = MsoTriState.msoTrue)
		{
			var w = Presentation?.Windows.Items.FirstOrDefault();
			w?.Selection.SetShapes(new[] { this }, Replace != MsoTriState.msoFalse);
		}
		public void Delete()
		{
			if (Owner == null) return;
			var o = Owner;
			o.Items.Remove(this);
			Deleted = true;
			MarkDeleted(Children);
			// a group left with one shape is no group
			var g = o.GroupOwner;
			if (g != null && o.Items.Count == 0) g.Delete();
		}
		static void MarkDeleted(Shapes c) { if (c != null) foreach (var s in c.Items) { s.Deleted = true; MarkDeleted(s.Children); } }
		public void Copy() { Clip.SetShapes(new List<Shape> { this }); }
		/// <summary>A copy in front of the others, offset as Office does.</summary>
		public ShapeRange Duplicate()
		{
			var c = Clone();
			c.Left += 10; c.Top += 10;
			Owner.Insert(c, -1);
			return new ShapeRange(new List<Shape> { c });
		}
		public void ZOrder(MsoZOrderCmd ZOrderCmd)
		{
			var list = Owner.Items;
			int i = list.IndexOf(this);
			list.RemoveAt(i);
			switch (ZOrderCmd)
			{
				case MsoZOrderCmd.msoBringToFront: case MsoZOrderCmd.msoBringInFrontOfText: list.Add(this); break;
				case MsoZOrderCmd.msoSendToBack: case MsoZOrderCmd.msoSendBehindText: list.Insert(0, this); break;
				case MsoZOrderCmd.msoBringForward: list.Insert(Math.Min(list.Count, i + 1), this); break;
				case MsoZOrderCmd.msoSendBackward: list.Insert(Math.Max(0, i - 1), this); break;
			}
		}
		public ShapeRange Ungroup()
		{
			if (Children == null) throw new COMException("This member can only be accessed for a group.");
			var o = Owner;
			int at = o.Items.IndexOf(this);
			var kids = Children.Items.ToList();
			o.Items.Remove(this);
			Deleted = true;
			foreach (var s in kids) o.Insert(s, at++);
			Children.Items.Clear();
			return new ShapeRange(kids);
		}
		public void Flip(MsoFlipCmd FlipCmd)
		{
			if (FlipCmd == MsoFlipCmd.msoFlipHorizontal) HorizontalFlip = HorizontalFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
			else VerticalFlip = VerticalFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
		}
		/// <summary>Writes a blank picture of the shape's size in the asked kind (a picture shape writes its picture).</summary>
		public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
			=> new ShapeRange(new List<Shape> { this }).Export(PathName, Filter, ScaleWidth, ScaleHeight, ExportMode);

		/// <summary>A deep copy with a new id, in no collection.</summary>
		internal Shape Clone()
		{
			var c = new Shape(Type, TextData != null)
			{
				Name = Name, AutoShapeType = AutoShapeType, PlaceholderType = PlaceholderType, AlternativeText = AlternativeText, Title = Title,
				Visible = Visible, Rotation = Rotation, LockAspectRatio = LockAspectRatio, HorizontalFlip = HorizontalFlip, VerticalFlip = VerticalFlip,
				ShapeStyle = ShapeStyle, Picture = Picture, PictureExt = PictureExt, left = left, top = top, width = width, height = height
			};
			CopyFill(Fill, c.Fill); CopyLine(Line, c.Line);
			c.Shadow.Visible = Shadow.Visible; c.Shadow.ForeColor.CopyFrom(Shadow.ForeColor);
			if (TextData != null) TextData.CopyTo(c.TextData);
			if (Children != null) foreach (var s in Children.Items) c.Children.Insert(s.Clone(), -1);
			if (Table != null) c.Table = Table.Clone(c);
			if (pictureFormat != null) pictureFormat.CopyTo(c.PictureFormat);
			return c;
		}
		/// <summary>A slide's background: a range of one shape whose fill is the background.</summary>
		internal static ShapeRange NewBackground()
		{
			var s = new Shape(MsoShapeType.msoAutoShape, false) { Name = "Background" };
			s.Fill.Visible = MsoTriState.msoTrue; s.Fill.ForeColor.RGB = 0xFFFFFF;
			return new ShapeRange(new List<Shape> { s });
		}

		internal static void CopyFill(Core.FillFormat a, Core.FillFormat b)
		{
			b.Visible = a.Visible; b.Type = a.Type; b.Transparency = a.Transparency; b.fore.CopyFrom(a.fore); b.back.CopyFrom(a.back);
			b.PictureData = a.PictureData; b.TextureTile = a.TextureTile; b.GradientStops.Items.Clear();
			foreach (var g in a.GradientStops.Items) { var n = new GradientStop { Position = g.Position, Transparency = g.Transparency }; n.Color.CopyFrom(g.Color); b.GradientStops.Items.Add(n); }
		}
		internal static void CopyLine(Core.LineFormat a, Core.LineFormat b) { b.Visible = a.Visible; b.Weight = a.Weight; b.DashStyle = a.DashStyle; b.Transparency = a.Transparency; b.fore.CopyFrom(a.fore); }
	}

	public class ShapeNode
	{
	}

	/// <summary>The points of a shape's outline; editing them makes an autoshape a freeform, as in Office.</summary>
	public class ShapeNodes : System.Collections.IEnumerable
	{
		readonly Shape shape;
		readonly List<ShapeNode> items = new List<ShapeNode>();
		internal ShapeNodes(Shape s)
		{
			shape = s;
			if (s.Type == MsoShapeType.msoAutoShape || s.Type == MsoShapeType.msoFreeform)
				for (int i = 0; i < 4; i++) items.Add(new ShapeNode());
		}
		public int Count => items.Count;
		public ShapeNode Item(int Index) => items[Index - 1];
		/// <summary>
		/// SegmentType, EditingType and all the coordinates are ignored, and ShapeNode holds no
		/// point; in PowerPoint the new node is placed at X1, Y1.
		/// </summary>
		public void Insert(int Index, MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0, float Y2 = 0, float X3 = 0, float Y3 = 0)
		{
			items.Insert(Math.Max(0, Math.Min(items.Count, Index)), new ShapeNode());
			shape.Type = MsoShapeType.msoFreeform;
		}
		public void Delete(int Index) { items.RemoveAt(Index - 1); shape.Type = MsoShapeType.msoFreeform; }
		public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	/// <summary>The adjustment handles of an autoshape.</summary>
	public class Adjustments
	{
		/// <summary>
		/// Every shape starts with one adjustment of 0.5 whatever its AutoShapeType; in PowerPoint
		/// the count and defaults follow the shape's geometry, and a rectangle has none.
		/// </summary>
		readonly List<float> values = new List<float> { 0.5f };
		public int Count => values.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public float this[int Index] { get { return values[Index - 1]; } set { values[Index - 1] = value; } }
	}

	public enum PpMediaType { ppMediaTypeMixed = -2, ppMediaTypeOther = 1, ppMediaTypeSound = 2, ppMediaTypeMovie = 3 }

	public class TextEffectFormat
	{
		readonly Shape shape;
		internal TextEffectFormat(Shape s) { shape = s; }
		public string Text { get { return shape.TextData?.Text ?? ""; } set { if (shape.TextData != null) shape.TextData.Text = value; } }
		public MsoPresetTextEffectShape PresetShape { get; set; } = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
	}

	public class ChartArea
	{
		public ChartArea() { Format = new ChartAreaFormat(); }
		public ChartAreaFormat Format { get; }
	}
	public class ChartAreaFormat
	{
		internal readonly Core.Shape shape = new Core.Shape();
		public Core.TextFrame2 TextFrame2 => shape.TextFrame2;
	}
	public class Chart
	{
		public ChartArea ChartArea { get; } = new ChartArea();
	}
}
