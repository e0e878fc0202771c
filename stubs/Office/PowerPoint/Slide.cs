// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): slides, slide ranges, animation timeline, comments and notes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	public class Slides : IEnumerable
	{
		internal readonly List<Slide> Items = new List<Slide>();
		internal Slides(Presentation p) { Parent = p; }
		public Presentation Parent { get; }
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Slide this[object Index] => Item(Index);
		public Slide Item(object Index)
		{
			if (Index is string n) return Items.FirstOrDefault(s => s.Name == n) ?? throw new COMException("Item " + n + " not found.");
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > Items.Count) throw new COMException("Slides (unknown member) : Integer out of range. " + i + " is not in the valid range of 1 to " + Items.Count + ".");
			return Items[i - 1];
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
		public Slide FindBySlideID(int SlideID) => Items.FirstOrDefault(s => s.SlideID == SlideID) ?? throw new COMException("Item not found.");

		internal Slide Insert(Slide s, int Index)
		{
			if (Index < 1 || Index > Items.Count) Items.Add(s); else Items.Insert(Index - 1, s);
			return s;
		}
		public Slide Add(int Index, PpSlideLayout Layout)
		{
			if (Index < 1 || Index > Items.Count + 1) throw new COMException("Slides.Add : Index out of bounds.");
			var s = new Slide(Parent) { Layout = Layout };
			var layouts = Parent.SlideMaster.CustomLayouts.Items;
			s.CustomLayout = Layout == PpSlideLayout.ppLayoutBlank ? layouts.LastOrDefault() : Layout == PpSlideLayout.ppLayoutTitle ? layouts.FirstOrDefault() : layouts.ElementAtOrDefault(1) ?? layouts.FirstOrDefault();
			return Insert(s, Index);
		}
		/// <summary>Pastes the slides on the clipboard at Index (the end when -1).</summary>
		public SlideRange Paste(int Index = -1)
		{
			var list = Clip.GetSlides(Parent);
			if (list == null) throw new COMException("The clipboard holds no slides.");
			int at = Index < 1 || Index > Items.Count ? Items.Count + 1 : Index;
			foreach (var s in list) Insert(s, at++);
			return new SlideRange(Parent, list);
		}
		/// <summary>Inserts slides SlideStart..SlideEnd of a .pptx after slide Index; returns how many.</summary>
		public int InsertFromFile(string FileName, int Index, int SlideStart = 1, int SlideEnd = -1)
		{
			var src = new Presentation(Parent.Application);
			Pptx.Load(src, FileName);
			if (SlideEnd < 0) SlideEnd = src.Slides.Count;
			int at = Index + 1, n = 0;
			for (int i = SlideStart; i <= SlideEnd && i <= src.Slides.Count; i++, n++) Insert(src.Slides.Items[i - 1].CloneInto(Parent), at++);
			return n;
		}
		public SlideRange Range(object Index = null)
		{
			if (Index == null || Index is System.Reflection.Missing) return new SlideRange(Parent, Items.ToList());
			if (Index is Array a) return new SlideRange(Parent, a.Cast<object>().Select(Item).ToList());
			return new SlideRange(Parent, new List<Slide> { Item(Index) });
		}
	}

	public class SlideRange : IEnumerable
	{
		internal readonly List<Slide> Items;
		internal SlideRange(Presentation p, List<Slide> items) { Parent = p; Items = items; }
		public Presentation Parent { get; }
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Slide this[object Index] => Item(Index);
		public Slide Item(object Index) => Index is string n ? Items.First(s => s.Name == n) : Items[Convert.ToInt32(Index) - 1];
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
		Slide One => Items.Count == 1 ? Items[0] : throw new COMException("This member can only be accessed for a single slide.");
		public Shapes Shapes => One.Shapes;
		public int SlideNumber => One.SlideNumber;
		public string Name { get { return One.Name; } set { One.Name = value; } }
		public Design Design { get { return One.Design; } set { foreach (var s in Items) s.Design = value; } }
		public void Select() { if (Items.Count > 0) Items[0].Presentation.Windows.Items.FirstOrDefault()?.Selection.SetSlides(Items); }
		public void Copy() { Clip.SetSlides(Items); }
	}

	public interface _Slide
	{
		int SlideID { get; }
		int SlideIndex { get; }
		SlideRange NotesPage { get; }
		Shapes Shapes { get; }
		void Select();
	}

	public class Slide : _Slide
	{
		internal Slide(Presentation p)
		{
			Presentation = p;
			SlideID = p.nextSlideId++;
			Name = "Slide" + SlideID;
			Shapes = new Shapes(this);
			Design = p.Designs.Items[0];
		}
		internal readonly Presentation Presentation;
		internal bool Deleted;
		public Presentation Parent => Presentation;
		public int SlideID { get; }
		public string Name { get; set; }
		public int SlideIndex => Presentation.Slides.Items.IndexOf(this) + 1;
		public int SlideNumber => SlideIndex + Presentation.PageSetup.FirstSlideNumber - 1;
		public Shapes Shapes { get; }
		public PpSlideLayout Layout { get; set; } = PpSlideLayout.ppLayoutBlank;
		public CustomLayout CustomLayout { get; set; }
		public Design Design { get; set; }
		public Master Master => Design.SlideMaster;
		public ShapeRange Background { get; } = Shape.NewBackground();
		public MsoTriState FollowMasterBackground { get; set; } = MsoTriState.msoTrue;
		public MsoTriState DisplayMasterShapes { get; set; } = MsoTriState.msoTrue;
		public SlideShowTransition SlideShowTransition { get; } = new SlideShowTransition();
		public ThemeColorScheme ThemeColorScheme => Master.Theme.ThemeColorScheme;
		public TimeLine TimeLine { get; } = new TimeLine();
		public Comments Comments { get; } = new Comments();
		SlideRange notes;
		/// <summary>The notes page: a slide of its own holding the notes placeholders.</summary>
		public SlideRange NotesPage
		{
			get
			{
				if (notes == null)
				{
					var n = new Slide(Presentation, true);
					n.Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderTitle, 0, 0, 0, 0);
					n.Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderBody, 0, 0, 0, 0);
					notes = new SlideRange(Presentation, new List<Slide> { n });
				}
				return notes;
			}
		}
		Slide(Presentation p, bool isNotes) { Presentation = p; Shapes = new Shapes(this); Design = p.Designs.Items[0]; Name = "Notes"; }

		public void Select()
		{
			var w = Presentation.Windows.Items.FirstOrDefault();
			if (w == null) return;
			w.View.current = this;
			w.Selection.SetSlides(new[] { this });
		}
		public void Delete()
		{
			Presentation.Slides.Items.Remove(this);
			Deleted = true;
		}
		public void Copy() { Clip.SetSlides(new List<Slide> { this }); }
		/// <summary>Writes a blank picture of the slide in the asked kind and size (the slide's size at 96 dpi when 0).</summary>
		public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
		{
			var ps = Presentation.PageSetup;
			int w = ScaleWidth > 0 ? ScaleWidth : (int)Math.Round(ps.SlideWidth * 96 / 72);
			int h = ScaleHeight > 0 ? ScaleHeight : (ScaleWidth > 0 ? (int)Math.Round(ScaleWidth * ps.SlideHeight / ps.SlideWidth) : (int)Math.Round(ps.SlideHeight * 96 / 72));
			Blank.Image(FileName, w, h, FilterName);
		}

		/// <summary>A copy of this slide (shapes, background, layout by name) for the presentation p.</summary>
		internal Slide CloneInto(Presentation p)
		{
			var s = new Slide(p) { Layout = Layout, Name = Name };
			if (p.Slides.Items.Any(x => x.Name == Name) || p == Presentation) s.Name = "Slide" + s.SlideID;
			s.CustomLayout = p == Presentation ? CustomLayout : p.SlideMaster.CustomLayouts.Items.FirstOrDefault(l => l.Name == CustomLayout?.Name) ?? p.SlideMaster.CustomLayouts.Items.LastOrDefault();
			if (p == Presentation) s.Design = Design;
			s.FollowMasterBackground = FollowMasterBackground;
			s.DisplayMasterShapes = DisplayMasterShapes;
			Shape.CopyFill(Background.Fill, s.Background.Fill);
			s.SlideShowTransition.Hidden = SlideShowTransition.Hidden;
			foreach (var sh in Shapes.Items) s.Shapes.Insert(sh.Clone(), -1);
			return s;
		}
	}

	public class Effect
	{
		internal Sequence Owner;
		public void Delete() { Owner.Items.Remove(this); }
	}

	public class Sequence : IEnumerable
	{
		internal readonly List<Effect> Items = new List<Effect>();
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Effect this[int Index] => Items[Index - 1];
		public Effect Item(int Index) => Items[Index - 1];
		public Effect AddEffect(Shape Shape, int effectId = 1, int level = 0, int trigger = 1, int Index = -1)
		{
			var e = new Effect { Owner = this };
			Items.Add(e);
			return e;
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}

	public class Sequences : IEnumerable
	{
		internal readonly List<Sequence> Items = new List<Sequence>();
		public Sequence Item(int Index) => Items[Index - 1];
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}

	public class TimeLine
	{
		public Sequence MainSequence { get; } = new Sequence();
		public Sequences InteractiveSequences { get; } = new Sequences();
	}

	public class Comment
	{
		internal Comments Owner;
		public string Text { get; set; }
		public void Delete() { Owner.Items.Remove(this); }
	}

	public class Comments : IEnumerable
	{
		internal readonly List<Comment> Items = new List<Comment>();
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Comment this[int Index] => Items[Index - 1];
		public Comment Item(int Index) => Items[Index - 1];
		public Comment Add(float Left, float Top, string Author, string AuthorInitials, string Text) { var c = new Comment { Owner = this, Text = Text }; Items.Add(c); return c; }
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}
}
