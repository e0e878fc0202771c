// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): presentations, slides, masters, layouts and designs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	public interface _Presentation
	{
		PageSetup PageSetup { get; }
		Slides Slides { get; }
		DocumentWindows Windows { get; }
	}

	public class PageSetup
	{
		public float SlideWidth { get; set; } = 960;
		public float SlideHeight { get; set; } = 540;
		public int FirstSlideNumber { get; set; } = 1;
	}

	public enum PpSlideSizeType { ppSlideSizeOnScreen = 1, ppSlideSizeCustom = 7, ppSlideSizeOnScreen16x9 = 15 }

	public class Presentation : _Presentation
	{
		internal int nextSlideId = 256;
		internal Presentation(Application app)
		{
			Application = app;
			Slides = new Slides(this);
			Windows = new DocumentWindows(this);
			Designs = new Designs(this);
			Designs.Add("Office Theme");
		}
		public Application Application { get; }
		public object Parent => Application;
		public string Name { get; internal set; }
		/// <summary>The full path once saved; the name alone before.</summary>
		public string FullName { get { return fullName ?? Name; } internal set { fullName = value; } }
		string fullName;
		public string Path => fullName == null ? "" : System.IO.Path.GetDirectoryName(fullName);
		public Slides Slides { get; }
		public DocumentWindows Windows { get; }
		public Designs Designs { get; }
		public Master SlideMaster => Designs.Items[0].SlideMaster;
		public PageSetup PageSetup { get; } = new PageSetup();
		public MsoTriState Saved { get; set; } = MsoTriState.msoTrue;
		public PpMediaTaskStatus CreateVideoStatus { get; private set; } = PpMediaTaskStatus.ppMediaTaskStatusNone;
		public bool Closed { get; private set; }

		internal DocumentWindow NewWindow()
		{
			var w = new DocumentWindow(this);
			Windows.Items.Add(w);
			Application.Windows.Items.Add(w);
			Application.Activate(w);
			return w;
		}

		public void Save()
		{
			if (fullName == null) throw new COMException("The presentation has never been saved; use SaveAs.");
			SaveAs(fullName);
		}
		public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
		{
			if (Write(FileName, FileFormat))
			{
				FullName = System.IO.Path.GetFullPath(FileName);
				Name = System.IO.Path.GetFileName(FileName);
				Saved = MsoTriState.msoTrue;
			}
		}
		public void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed) { Write(FileName, FileFormat); }

		/// <summary>Writes the deck in the asked kind; returns whether it is the presentation itself.</summary>
		bool Write(string file, PpSaveAsFileType kind)
		{
			int w = (int)Math.Round(PageSetup.SlideWidth * 96 / 72), h = (int)Math.Round(PageSetup.SlideHeight * 96 / 72);
			switch (kind)
			{
				case PpSaveAsFileType.ppSaveAsPDF: Blank.Pdf(file, PageSetup.SlideWidth, PageSetup.SlideHeight, Math.Max(1, Slides.Count)); return false;
				case PpSaveAsFileType.ppSaveAsPNG: case PpSaveAsFileType.ppSaveAsJPG: case PpSaveAsFileType.ppSaveAsGIF: case PpSaveAsFileType.ppSaveAsBMP: case PpSaveAsFileType.ppSaveAsTIF:
					// Office writes a folder with one picture a slide
					System.IO.Directory.CreateDirectory(file);
					string ext = kind.ToString().Substring(8).ToLowerInvariant();
					for (int i = 1; i <= Slides.Count; i++) Blank.Image(System.IO.Path.Combine(file, "Slide" + i + "." + ext), w, h);
					return false;
				case PpSaveAsFileType.ppSaveAsMP4: case PpSaveAsFileType.ppSaveAsWMV: Blank.Video(file, w, h); return false;
				default: Pptx.Save(this, file); return true;
			}
		}

		public void Close()
		{
			if (Closed) return;
			Closed = true;
			foreach (var w in Windows.Items) Application.Windows.Items.Remove(w);
			Application.Presentations.Items.Remove(this);
			if (Application.active != null && Application.active.Presentation == this)
			{
				Application.active = null;
				if (Application.Windows.Count > 0) Application.Activate(Application.Windows.Items[Application.Windows.Count - 1]);
			}
			Windows.Items.Clear();
			Application.RaiseClose(this);
		}

		/// <summary>Writes a blank video of the slide size asked (vertical resolution), done at once.</summary>
		public void CreateVideo(string FileName, bool UseTimingsAndNarrations = true, int DefaultSlideDuration = 5, int VertResolution = 720, int FramesPerSecond = 30, int Quality = 85)
		{
			int h = VertResolution, w = (int)Math.Round(h * PageSetup.SlideWidth / PageSetup.SlideHeight);
			// The status goes straight to done or failed, unlike PowerPoint, which renders in the
			// background and reports queued and in progress meanwhile.
			try { Blank.Video(FileName, w, h); CreateVideoStatus = PpMediaTaskStatus.ppMediaTaskStatusDone; }
			catch (Exception) { CreateVideoStatus = PpMediaTaskStatus.ppMediaTaskStatusFailed; }
		}

		public void ApplyTemplate(string FileName)
		{
			var src = new Presentation(Application);
			Pptx.Load(src, FileName);
			// Only the colours and fonts of the first master change, unlike PowerPoint, which
			// brings in the template's masters and layouts.
			Designs.Items[0].SlideMaster.CopyThemeFrom(src.SlideMaster);
		}

		/// <summary>Takes the theme (colours and fonts) of a .thmx or .pptx for every master.</summary>
		public void ApplyTheme(string themeName)
		{
			var src = new Presentation(Application);
			Pptx.Load(src, themeName);
			foreach (var d in Designs.Items) d.SlideMaster.CopyThemeFrom(src.SlideMaster);
		}
	}

	public enum PpGuideOrientation { ppHorizontalGuide = 1, ppVerticalGuide = 2 }

	public class Guide
	{
		internal Guides Owner;
		public void Delete() { Owner.Items.Remove(this); }
	}

	public class Guides : IEnumerable
	{
		internal readonly List<Guide> Items = new List<Guide>();
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Guide this[int Index] => Items[Index - 1];
		public Guide Item(int Index) => Items[Index - 1];
		/// <summary>
		/// Orientation and Position are ignored here, unlike PowerPoint, where the guide keeps
		/// both.
		/// </summary>
		public Guide Add(PpGuideOrientation Orientation, float Position) { var g = new Guide { Owner = this }; Items.Add(g); return g; }
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}

	public class Tags
	{
		readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
		public int Count => items.Count;
		public string Name(int Index) => items[Index - 1].Key;
		public string Value(int Index) => items[Index - 1].Value;
	}

	public class Designs : IEnumerable
	{
		internal readonly List<Design> Items = new List<Design>();
		internal Designs(Presentation p) { Parent = p; }
		public Presentation Parent { get; }
		public int Count => Items.Count;
		/// <summary>
		/// An unknown name throws InvalidOperationException from First here, unlike PowerPoint,
		/// which raises a COMException.
		/// </summary>
		public Design Item(object Index) => Index is string n ? Items.First(d => d.Name == n) : Items[Convert.ToInt32(Index) - 1];
		public Design Add(string designName, int Index = -1)
		{
			var d = new Design(this) { Name = designName };
			if (Index < 1 || Index > Items.Count) Items.Add(d); else Items.Insert(Index - 1, d);
			return d;
		}
		public Design Load(string TemplateName, int Index = -1)
		{
			var src = new Presentation(Parent.Application);
			Pptx.Load(src, TemplateName);
			var d = Add(System.IO.Path.GetFileNameWithoutExtension(TemplateName), Index);
			d.SlideMaster.CopyThemeFrom(src.SlideMaster);
			return d;
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}

	public class Design
	{
		internal readonly Designs Owner;
		internal Design(Designs owner) { Owner = owner; SlideMaster = new Master(this); }
		public string Name { get; set; }
		public int Index => Owner.Items.IndexOf(this) + 1;
		public Master SlideMaster { get; }
		public Presentation Parent => Owner.Parent;
		public void Delete()
		{
			if (Owner.Items.Count == 1) throw new COMException("A presentation keeps at least one design.");
			if (Owner.Parent.Slides.Items.Any(s => s.Design == this)) foreach (var s in Owner.Parent.Slides.Items.Where(s => s.Design == this)) s.Design = Owner.Items.First(d => d != this);
			Owner.Items.Remove(this);
		}
	}

	public interface _Master { CustomLayouts CustomLayouts { get; } }
	public class Master : _Master
	{
		internal Master(Design d)
		{
			Design = d;
			Shapes = new Shapes(this);
			CustomLayouts = new CustomLayouts(this);
			foreach (var n in new[] { "Title Slide", "Title and Content", "Section Header", "Two Content", "Comparison", "Title Only", "Blank" }) CustomLayouts.Add(n);
		}
		public Design Design { get; }
		public Presentation Presentation => Design.Parent;
		public object Parent => Design;
		public string Name { get { return Design.Name; } set { Design.Name = value; } }
		public Shapes Shapes { get; }
		public CustomLayouts CustomLayouts { get; }
		public OfficeTheme Theme { get; } = new OfficeTheme();
		public ShapeRange Background { get; } = Shape.NewBackground();
		public float Width => Presentation.PageSetup.SlideWidth;
		public float Height => Presentation.PageSetup.SlideHeight;
		internal void CopyThemeFrom(Master m)
		{
			for (int i = 0; i < 12; i++) Theme.ThemeColorScheme.Items[i].RGB = m.Theme.ThemeColorScheme.Items[i].RGB;
			for (int i = 0; i < 3; i++) { Theme.ThemeFontScheme.MajorFont.Items[i].Name = m.Theme.ThemeFontScheme.MajorFont.Items[i].Name; Theme.ThemeFontScheme.MinorFont.Items[i].Name = m.Theme.ThemeFontScheme.MinorFont.Items[i].Name; }
		}
	}

	public class CustomLayouts : IEnumerable
	{
		internal readonly List<CustomLayout> Items = new List<CustomLayout>();
		internal CustomLayouts(Master m) { Parent = m; }
		public Master Parent { get; }
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public CustomLayout this[int Index] => Items[Index - 1];
		public CustomLayout Item(int Index) => Items[Index - 1];
		public CustomLayout Add(string name, int Index = -1)
		{
			var l = new CustomLayout(this) { Name = name };
			if (Index < 1 || Index > Items.Count) Items.Add(l); else Items.Insert(Index - 1, l);
			return l;
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}

	public class CustomLayout
	{
		internal readonly CustomLayouts Owner;
		internal CustomLayout(CustomLayouts owner) { Owner = owner; Shapes = new Shapes(this); }
		public string Name { get; set; }
		public int Index => Owner.Items.IndexOf(this) + 1;
		public Shapes Shapes { get; }
		public Master Parent => Owner.Parent;
		public Design Design => Owner.Parent.Design;
		public void Delete()
		{
			if (Owner.Parent.Presentation.Slides.Items.Any(s => s.CustomLayout == this)) throw new COMException("This layout is used by a slide.");
			Owner.Items.Remove(this);
		}
		/// <summary>
		/// Nothing happens here, unlike PowerPoint, which selects the layout in the view.
		/// </summary>
		public void Select() { }
	}


	public class SlideShowTransition
	{
		public MsoTriState Hidden { get; set; } = MsoTriState.msoFalse;
	}
}
