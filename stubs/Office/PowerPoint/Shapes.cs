// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): shape collections and shape ranges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>The shapes of a slide, layout, master or group, back to front.</summary>
	public class Shapes : IEnumerable
	{
		internal readonly List<Shape> Items = new List<Shape>();
		internal Shapes(object owner) { Parent = owner; }
		public object Parent { get; }
		internal Shape GroupOwner => Parent as Shape;
		internal Slide Slide => Parent as Slide ?? GroupOwner?.Slide;
		internal Presentation Presentation => Slide?.Presentation ?? (Parent as Master)?.Presentation ?? (Parent as CustomLayout)?.Parent.Presentation ?? GroupOwner?.Presentation;
		public Application Application => Presentation?.Application;
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Shape this[object Index] => Item(Index);
		public Shape Item(object Index)
		{
			if (Index is string n) return Items.FirstOrDefault(s => s.Name == n) ?? throw new COMException("The item with the specified name wasn't found.");
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > Items.Count) throw new COMException("The index into the specified collection is out of bounds.");
			return Items[i - 1];
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
		public ShapeRange Range(object Index = null)
		{
			if (Index == null) return new ShapeRange(Items.ToList());
			if (Index is Array a) return new ShapeRange(a.Cast<object>().Select(Item).ToList());
			return new ShapeRange(new List<Shape> { Item(Index) });
		}

		internal Shape Insert(Shape s, int index)
		{
			s.Owner = this;
			if (index < 0 || index > Items.Count) Items.Add(s); else Items.Insert(index, s);
			return s;
		}
		Shape New(MsoShapeType type, string prefix, float l, float t, float w, float h, bool text)
		{
			var s = new Shape(type, text) { Left = l, Top = t, Width = w, Height = h };
			s.Name = prefix + " " + s.Id;
			return Insert(s, -1);
		}
		public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
		{
			var s = New(MsoShapeType.msoAutoShape, Type == MsoAutoShapeType.msoShapeOval ? "Oval" : "Rectangle", Left, Top, Width, Height, true);
			s.AutoShapeType = Type;
			s.Fill.Visible = MsoTriState.msoTrue; s.Fill.ForeColor.RGB = Microsoft.Office.StandIn.Util.ToBgr(0x4472C4);
			s.Line.Visible = MsoTriState.msoTrue; s.Line.ForeColor.RGB = Microsoft.Office.StandIn.Util.ToBgr(0x2F528F);
			return s;
		}
		public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
		{
			var s = New(MsoShapeType.msoTextBox, "TextBox", Left, Top, Width, Height, true);
			s.Fill.Visible = MsoTriState.msoFalse;
			s.TextData.Orientation = Orientation;
			s.TextData.AutoSize = 1;
			return s;
		}
		public Shape AddLabel(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
		{
			var s = AddTextbox(Orientation, Left, Top, Width, Height);
			s.TextData.WordWrap = MsoTriState.msoFalse;
			return s;
		}
		public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
		{
			var s = New(MsoShapeType.msoLine, "Straight Connector", Math.Min(BeginX, EndX), Math.Min(BeginY, EndY), Math.Abs(EndX - BeginX), Math.Abs(EndY - BeginY), false);
			s.Fill.Visible = MsoTriState.msoFalse; s.Line.Visible = MsoTriState.msoTrue;
			return s;
		}
		/// <summary>A picture from a file; -1 for width and height means the picture's own size (96 dpi).</summary>
		public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
		{
			// LinkToFile and SaveWithDocument are ignored: the picture's bytes are always stored
			// in the shape, while PowerPoint links to the file when LinkToFile is msoTrue.
			var bytes = System.IO.File.ReadAllBytes(FileName);
			return AddPictureBytes(bytes, System.IO.Path.GetExtension(FileName), Left, Top, Width, Height);
		}
		internal Shape AddPictureBytes(byte[] bytes, string ext, float Left, float Top, float Width, float Height)
		{
			var size = Microsoft.Office.StandIn.Blank.PictureSize(bytes);
			if (Width < 0 && Height < 0) { Width = size.Width; Height = size.Height; }
			else if (Width < 0) Width = Height * size.Width / Math.Max(1, size.Height);
			else if (Height < 0) Height = Width * size.Height / Math.Max(1, size.Width);
			var s = New(MsoShapeType.msoPicture, "Picture", Left, Top, Width, Height, false);
			s.Fill.Visible = MsoTriState.msoFalse;
			s.LockAspectRatio = MsoTriState.msoTrue;
			s.Picture = bytes; s.PictureExt = string.IsNullOrEmpty(ext) ? ".png" : ext.ToLowerInvariant();
			return s;
		}
		/// <summary>
		/// This stub always adds a new placeholder, while PowerPoint's AddPlaceholder only restores
		/// one deleted from the slide and fails otherwise.
		/// </summary>
		public Shape AddPlaceholder(PpPlaceholderType Type, float Left = -1, float Top = -1, float Width = -1, float Height = -1)
		{
			var s = New(MsoShapeType.msoPlaceholder, Type == PpPlaceholderType.ppPlaceholderTitle ? "Title" : "Placeholder", Math.Max(0, Left), Math.Max(0, Top), Math.Max(0, Width), Math.Max(0, Height), true);
			s.PlaceholderType = Type;
			s.Fill.Visible = MsoTriState.msoFalse;
			return s;
		}
		public Shape Title => Items.FirstOrDefault(s => s.PlaceholderType == PpPlaceholderType.ppPlaceholderTitle || s.PlaceholderType == PpPlaceholderType.ppPlaceholderCenterTitle) ?? throw new COMException("This slide has no title.");
		public Placeholders Placeholders => new Placeholders(Items.Where(s => s.Type == MsoShapeType.msoPlaceholder).ToList());

		/// <summary>Pastes what the clipboard holds: the stand-in's shapes, a GVML package's shapes, a picture or text.</summary>
		public ShapeRange Paste() => new ShapeRange(Clip.PasteShapes(this, null).ToList());
		/// <summary>
		/// DataType is passed on, but DisplayAsIcon, the icon arguments and Link are ignored, so
		/// nothing is pasted linked or as an icon, as PowerPoint does when asked.
		/// </summary>
		public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse)
			=> new ShapeRange(Clip.PasteShapes(this, DataType).ToList());
	}

	public class Placeholders : IEnumerable
	{
		readonly List<Shape> items;
		internal Placeholders(List<Shape> items) { this.items = items; }
		public int Count => items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Shape this[int Index] => items[Index - 1];
		public Shape Item(int Index) => items[Index - 1];
		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	/// <summary>The shapes of a group.</summary>
	public class GroupShapes : IEnumerable
	{
		readonly Shape group;
		internal GroupShapes(Shape g) { group = g; }
		public int Count => group.Children.Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Shape this[object Index] => group.Children.Item(Index);
		public Shape Item(object Index) => group.Children.Item(Index);
		public IEnumerator GetEnumerator() => group.Children.GetEnumerator();
	}

	/// <summary>Several shapes acted on together; single-shape members need a range of one.</summary>
	public class ShapeRange : IEnumerable
	{
		internal readonly List<Shape> Items;
		internal ShapeRange(List<Shape> items) { Items = items; }
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Shape this[object Index] => Item(Index);
		public Shape Item(object Index)
		{
			// A name no shape has throws InvalidOperationException from First here, where
			// Shapes.Item and PowerPoint throw COMException.
			if (Index is string n) return Items.First(s => s.Name == n);
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > Items.Count) throw new COMException("The index into the specified collection is out of bounds.");
			return Items[i - 1];
		}
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
		internal Shape One => Items.Count == 1 ? Items[0] : throw new COMException("This member can only be accessed for a single shape.");
		public Application Application => Items.FirstOrDefault()?.Application;
		public object Parent => Items.FirstOrDefault()?.Parent;

		public string Name { get { return One.Name; } set { One.Name = value; } }
		public int Id => One.Id;
		public MsoShapeType Type => Items.Select(s => s.Type).Distinct().Count() == 1 ? Items[0].Type : MsoShapeType.msoShapeTypeMixed;
		public float Left { get { return Items.Min(s => s.Left); } set { float d = value - Left; foreach (var s in Items) s.Left += d; } }
		public float Top { get { return Items.Min(s => s.Top); } set { float d = value - Top; foreach (var s in Items) s.Top += d; } }
		public float Width { get { return Items.Max(s => s.Left + s.Width) - Left; } set { foreach (var s in Items) s.Width = value; } }
		public float Height { get { return Items.Max(s => s.Top + s.Height) - Top; } set { foreach (var s in Items) s.Height = value; } }
		public float Rotation { get { return One.Rotation; } set { foreach (var s in Items) s.Rotation = value; } }
		public MsoTriState HasTextFrame => Items.All(s => s.HasTextFrame == MsoTriState.msoTrue) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public TextFrame TextFrame => One.TextFrame;
		public FillFormat Fill => One.Fill;
		public GroupShapes GroupItems => One.GroupItems;
		public string Title { get { return One.Title; } set { One.Title = value; } }

		public void Select(MsoTriState Replace = MsoTriState.msoTrue)
		{
			var w = Items.FirstOrDefault()?.Presentation?.Windows.Items.FirstOrDefault();
			w?.Selection.SetShapes(Items, Replace != MsoTriState.msoFalse);
		}
		public void Delete() { foreach (var s in Items.ToList()) s.Delete(); }
		public void Copy() { Clip.SetShapes(Items); }
		public void ZOrder(MsoZOrderCmd ZOrderCmd) { var list = ZOrderCmd == MsoZOrderCmd.msoBringToFront || ZOrderCmd == MsoZOrderCmd.msoBringForward ? Items.OrderByDescending(s => s.ZOrderPosition) : Items.OrderBy(s => s.ZOrderPosition); foreach (var s in list.ToList()) s.ZOrder(ZOrderCmd); }

		/// <summary>Lines the shapes up by their edges or centres, among themselves or on the slide.</summary>
		public void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo)
		{
			bool slide = RelativeTo == MsoTriState.msoTrue || Items.Count == 1;
			var ps = Items[0].Presentation?.PageSetup;
			float l = slide ? 0 : Left, t = slide ? 0 : Top, r = slide ? ps.SlideWidth : Left + Width, b = slide ? ps.SlideHeight : Top + Height;
			foreach (var s in Items)
				switch (AlignCmd)
				{
					case MsoAlignCmd.msoAlignLefts: s.Left = l; break;
					case MsoAlignCmd.msoAlignRights: s.Left = r - s.Width; break;
					case MsoAlignCmd.msoAlignCenters: s.Left = (l + r - s.Width) / 2; break;
					case MsoAlignCmd.msoAlignTops: s.Top = t; break;
					case MsoAlignCmd.msoAlignBottoms: s.Top = b - s.Height; break;
					case MsoAlignCmd.msoAlignMiddles: s.Top = (t + b - s.Height) / 2; break;
				}
		}

		/// <summary>Puts the shapes into a new group shape at the place of the front-most one.</summary>
		public Shape Group()
		{
			if (Items.Count < 2) throw new COMException("This member can only be accessed for a group of two or more shapes.");
			var owner = Items[0].Owner;
			int at = Items.Max(s => owner.Items.IndexOf(s));
			var g = new Shape(MsoShapeType.msoGroup, false);
			g.Name = "Group " + g.Id;
			g.Fill.Visible = MsoTriState.msoFalse;
			owner.Insert(g, at + 1);
			foreach (var s in Items.OrderBy(x => owner.Items.IndexOf(x)).ToList()) { owner.Items.Remove(s); g.Children.Insert(s, -1); }
			return g;
		}
		public ShapeRange Ungroup() => new ShapeRange(Items.SelectMany(s => s.Ungroup().Items).ToList());
		/// <summary>Merges the shapes into one freeform covering their bounds (the stand-in draws no outlines).</summary>
		public void MergeShapes(MsoMergeCmd MergeCmd, Shape PrimaryShape = null)
		{
			if (Items.Count < 2) return;
			var p = PrimaryShape ?? Items[0];
			float l = Left, t = Top, w = Width, h = Height;
			var owner = p.Owner;
			var m = new Shape(MsoShapeType.msoFreeform, true) { Left = l, Top = t, Width = w, Height = h };
			m.Name = "Freeform " + m.Id;
			Shape.CopyFill(p.Fill, m.Fill); Shape.CopyLine(p.Line, m.Line);
			owner.Insert(m, owner.Items.IndexOf(p));
			foreach (var s in Items.ToList()) s.Delete();
		}
		public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
		{
			int w = ScaleWidth > 0 ? ScaleWidth : (int)Math.Round(Width * 96 / 72), h = ScaleHeight > 0 ? ScaleHeight : (int)Math.Round(Height * 96 / 72);
			Microsoft.Office.StandIn.Blank.Image(PathName, w, h, Filter.ToString().Substring(13), Items.Count == 1 ? Items[0].Picture : null);
		}
	}
}
