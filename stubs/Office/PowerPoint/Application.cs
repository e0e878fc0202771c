// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): the application, its windows, views and selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);
	public delegate void EApplication_WindowActivateEventHandler(Presentation Pres, DocumentWindow Wn);
	public delegate void EApplication_AfterNewPresentationEventHandler(Presentation Pres);
	public delegate void EApplication_AfterPresentationOpenEventHandler(Presentation Pres);
	public delegate void EApplication_PresentationCloseFinalEventHandler(Presentation Pres);

	public interface _Application
	{
		Presentations Presentations { get; }
		Presentation ActivePresentation { get; }
		DocumentWindow ActiveWindow { get; }
		string Version { get; }
	}

	/// <summary>The PowerPoint application: an in-memory host that raises Office's events from its own actions.</summary>
	public class Application : _Application
	{
		static int nextHwnd = 0x10000;
		public Application()
		{
			Presentations = new Presentations(this);
			Windows = new DocumentWindows(this);
			hwnd = nextHwnd += 0x10;
			CommandBars.OnExecute = id => { if (id == "FileNewDefault") Presentations.Add(); };
		}

		public Presentations Presentations { get; }
		public DocumentWindows Windows { get; }
		public CommandBars CommandBars { get; } = new CommandBars();
		/// <summary>
		/// A fixed value that can be set; PowerPoint reports the version that is installed.
		/// </summary>
		public string Version { get; set; } = "16.0";
		public string Name => "Microsoft PowerPoint";
		public string Caption { get; set; } = "PowerPoint";
		public string Path { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
		readonly int hwnd;
		/// <summary>The frame of the active window (each document window is a frame of its own, as since PowerPoint 2013).</summary>
		public int HWND => active?.HWND ?? hwnd;
		public float Left { get; set; }
		public float Top { get; set; }
		public float Width { get; set; } = 1024;
		public float Height { get; set; } = 768;

		internal DocumentWindow active;
		/// <summary>The active window; Office raises an error when no presentation is open.</summary>
		public DocumentWindow ActiveWindow => active ?? throw new COMException("No presentation is open.", unchecked((int)0x80048240));
		public Presentation ActivePresentation => active?.Presentation ?? throw new COMException("No presentation is open.", unchecked((int)0x80048240));

		public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
		public event EApplication_WindowActivateEventHandler WindowActivate;
		public event EApplication_AfterNewPresentationEventHandler AfterNewPresentation;
		public event EApplication_AfterPresentationOpenEventHandler AfterPresentationOpen;
		public event EApplication_PresentationCloseFinalEventHandler PresentationCloseFinal;

		internal void RaiseSelectionChange(DocumentWindow w)
		{
			if (w != active) return;
			WindowSelectionChange?.Invoke(w.Selection);
		}
		internal void Activate(DocumentWindow w)
		{
			if (active == w) return;
			active = w;
			if (w != null) WindowActivate?.Invoke(w.Presentation, w);
		}
		internal void RaiseOpened(Presentation p, bool isNew)
		{
			if (isNew) { AfterNewPresentation?.Invoke(p); }
			else { AfterPresentationOpen?.Invoke(p); }
		}
		internal void RaiseClose(Presentation p) { PresentationCloseFinal?.Invoke(p); }

		public void Quit()
		{
			// Quit here only closes each open presentation and leaves the application object
			// usable; PowerPoint also ends the application.
			foreach (var p in Presentations.Items.ToList()) p.Close();
		}
	}

	public class Presentations : IEnumerable
	{
		internal readonly List<Presentation> Items = new List<Presentation>();
		internal Presentations(Application app) { Application = app; }
		public Application Application { get; }
		public object Parent => Application;
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Presentation this[object Index] => Item(Index);
		public Presentation Item(object Index)
		{
			if (Index is string name) return Items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) || p.FullName == name) ?? throw new COMException("Item not found.");
			// An index out of range throws the list's ArgumentOutOfRangeException here, where
			// PowerPoint raises a COMException.
			return Items[Convert.ToInt32(Index) - 1];
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();

		static int untitled;
		/// <summary>A new blank presentation; raises NewPresentation and AfterNewPresentation.</summary>
		public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			var p = new Presentation(Application) { Name = "Presentation" + (++untitled) };
			Items.Add(p);
			if (WithWindow != MsoTriState.msoFalse) p.NewWindow();
			// This stub raises only AfterNewPresentation; PowerPoint raises NewPresentation before
			// it as well.
			Application.RaiseOpened(p, true);
			return p;
		}
		/// <summary>Opens a .pptx (or starts a new one from a template when Untitled); raises AfterPresentationOpen.</summary>
		public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			// ReadOnly is never read in this stub, so the presentation stays editable; PowerPoint
			// opens it read-only when msoTrue is passed.
			if (!System.IO.File.Exists(FileName)) throw new COMException("PowerPoint could not open the file " + FileName + ".", unchecked((int)0x80004005));
			var p = new Presentation(Application);
			Pptx.Load(p, FileName);
			if (Untitled == MsoTriState.msoTrue) p.Name = "Presentation" + (++untitled);
			else { p.FullName = System.IO.Path.GetFullPath(FileName); p.Name = System.IO.Path.GetFileName(FileName); }
			Items.Add(p);
			if (WithWindow != MsoTriState.msoFalse) p.NewWindow();
			Application.RaiseOpened(p, false);
			return p;
		}
	}

	public class DocumentWindows : IEnumerable
	{
		internal readonly List<DocumentWindow> Items = new List<DocumentWindow>();
		internal DocumentWindows(object parent) { Parent = parent; }
		public object Parent { get; }
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public DocumentWindow this[int Index] => Items[Index - 1];
		public DocumentWindow Item(int Index) => Items[Index - 1];
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}

	public class DocumentWindow
	{
		static int nextHwnd = 0x20000;
		internal DocumentWindow(Presentation p)
		{
			Presentation = p;
			HWND = nextHwnd += 0x10;
			View = new View(this);
			Selection = new Selection(this);
		}
		public Presentation Presentation { get; }
		public Application Application => Presentation.Application;
		public object Parent => Application;
		public View View { get; }
		public Selection Selection { get; }
		public int HWND { get; }
		public PpViewType ViewType { get; set; } = PpViewType.ppViewNormal;
		public PpWindowState WindowState { get; set; } = PpWindowState.ppWindowMaximized;
		public MsoTriState Active => Application.active == this ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public float Left { get; set; }
		public float Top { get; set; }
		public float Width { get; set; } = 960;
		public float Height { get; set; } = 540;
		public void Activate() => Application.Activate(this);
		public void Close()
		{
			Presentation.Windows.Items.Remove(this);
			if (Presentation.Windows.Count == 0) Presentation.Close();
			else if (Application.active == this) Application.Activate(Presentation.Windows.Items[0]);
		}
		/// <summary>Screen pixels of a slide point: the window's slide pane starts at the window's corner, 96 dpi.</summary>
		public int PointsToScreenPixelsX(float Points) => (int)Math.Round((Left + Points * View.Zoom / 100f) * 96 / 72);
		public int PointsToScreenPixelsY(float Points) => (int)Math.Round((Top + Points * View.Zoom / 100f) * 96 / 72);
	}

	public class View
	{
		readonly DocumentWindow window;
		internal Slide current;
		internal View(DocumentWindow w) { window = w; }
		public PpViewType Type => window.ViewType;
		public int Zoom { get; set; } = 100;
		/// <summary>The slide the view shows (the first one when none was chosen).</summary>
		public object Slide
		{
			get
			{
				var slides = window.Presentation.Slides;
				if (current == null || current.Deleted) current = slides.Count > 0 ? slides.Items[0] : null;
				return current;
			}
			set { current = (Slide)value; }
		}
		public void GotoSlide(int Index)
		{
			current = window.Presentation.Slides[Index];
			window.Selection.SetSlides(new[] { current });
		}
	}

	/// <summary>The window's selection: slides, shapes (with child shapes of a group) or a text range.</summary>
	public class Selection
	{
		readonly DocumentWindow window;
		internal List<Slide> slides = new List<Slide>();
		internal List<Shape> shapes = new List<Shape>();
		internal TextRange text;
		internal Selection(DocumentWindow w) { window = w; }
		public object Parent => window;
		public PpSelectionType Type
		{
			get
			{
				Prune();
				if (text != null) return PpSelectionType.ppSelectionText;
				if (shapes.Count > 0) return PpSelectionType.ppSelectionShapes;
				return slides.Count > 0 ? PpSelectionType.ppSelectionSlides : PpSelectionType.ppSelectionNone;
			}
		}
		void Prune()
		{
			slides.RemoveAll(s => s.Deleted);
			shapes.RemoveAll(s => s.Deleted);
			if (text != null && text.Frame.Shape.Deleted) text = null;
		}
		internal Slide CurrentSlide => (Slide)window.View.Slide;
		public SlideRange SlideRange
		{
			get
			{
				Prune();
				var list = slides.Count > 0 ? slides.ToList() : new List<Slide>();
				// with nothing selected the range is the slide in view, as in the normal view
				if (list.Count == 0 && CurrentSlide != null) list.Add(CurrentSlide);
				if (list.Count == 0) throw new COMException("Nothing appropriate is currently selected.");
				return new SlideRange(window.Presentation, list);
			}
		}
		public ShapeRange ShapeRange
		{
			get
			{
				Prune();
				if (text != null) return new ShapeRange(new List<Shape> { text.Frame.Shape });
				if (shapes.Count == 0) throw new COMException("Nothing appropriate is currently selected.");
				return new ShapeRange(shapes.Select(s => s.TopShape).Distinct().ToList());
			}
		}
		public bool HasChildShapeRange => shapes.Any(s => s.ParentGroupShape != null);
		public ShapeRange ChildShapeRange
		{
			get
			{
				if (!HasChildShapeRange) throw new COMException("This selection has no child shapes.");
				return new ShapeRange(shapes.Where(s => s.ParentGroupShape != null).ToList());
			}
		}
		public TextRange TextRange => text ?? throw new COMException("Nothing appropriate is currently selected.");

		public void Unselect() { Set(null, null, null); }
		public void Copy() { if (Type == PpSelectionType.ppSelectionText) text.Copy(); else if (Type == PpSelectionType.ppSelectionShapes) ShapeRange.Copy(); else if (Type == PpSelectionType.ppSelectionSlides) SlideRange.Copy(); }

		internal void SetSlides(IEnumerable<Slide> s) { Set(s, null, null); }
		internal void SetShapes(IEnumerable<Shape> s, bool replace)
		{
			var list = s.ToList();
			if (!replace) list = shapes.Concat(list).Distinct().ToList();
			Set(null, list, null);
		}
		internal void SetText(TextRange t) { Set(null, null, t); }
		void Set(IEnumerable<Slide> sl, List<Shape> sh, TextRange t)
		{
			slides = sl?.ToList() ?? new List<Slide>();
			shapes = sh ?? new List<Shape>();
			text = t;
			var slide = slides.FirstOrDefault() ?? shapes.FirstOrDefault()?.Slide ?? t?.Frame.Shape.Slide;
			if (slide != null) window.View.current = slide;
			window.Application.RaiseSelectionChange(window);
		}
	}
}
