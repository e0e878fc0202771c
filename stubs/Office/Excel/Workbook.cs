// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): Workbooks, Workbook and its window, loaded from and saved to .xlsx.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	[Guid("000208DA-0000-0000-C000-000000000046")]
	public interface _Workbook
	{
		string Name { get; }
	}

	public class Workbook : _Workbook
	{
		internal Worksheet ActiveSheetObj;
		internal int NextShapeId = 1;
		int sheetCounter;

		internal Workbook(Application app, string name)
		{
			Application = app;
			Name = name;
			Worksheets = new Sheets(this);
			VBProject = new Microsoft.Vbe.Interop.VBProject("VBAProject");
			VBProject.AddDocument("ThisWorkbook");
			Windows = new Windows(new[] { new Window(this) });
		}

		internal string NextSheetName()
		{
			string n;
			do n = "Sheet" + ++sheetCounter; while (Worksheets.List.Any(s => string.Equals(s.Name, n, StringComparison.OrdinalIgnoreCase)));
			return n;
		}

		internal Worksheet AddSheet(string name)
		{
			var s = new Worksheet(this, name ?? NextSheetName());
			Worksheets.List.Add(s);
			s.CodeName = "Sheet" + Worksheets.Count;
			VBProject.AddDocument(s.CodeName);
			if (ActiveSheetObj == null) ActiveSheetObj = s;
			return s;
		}

		internal void SetFile(string full)
		{
			Name = System.IO.Path.GetFileName(full);
			Path = System.IO.Path.GetDirectoryName(full);
		}

		public Application Application { get; }
		public string Name { get; private set; }
		public string Path { get; private set; } = "";
		public string FullName => Path.Length == 0 ? Name : System.IO.Path.Combine(Path, Name);
		public bool Saved { get; set; } = true;
		public Sheets Worksheets { get; }
		public dynamic ActiveSheet => ActiveSheetObj;
		public Microsoft.Vbe.Interop.VBProject VBProject { get; }
		public Windows Windows { get; }

		public void Activate() => Application.ActivateWorkbook(this);

		public void Save() => SaveAs(FullName);

		/// <summary>Writes the workbook as .xlsx (or CSV, or a PDF with blank pages) and takes the new name.</summary>
		public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
		{
			string file = XlUtil.IsMissing(Filename) ? FullName : System.IO.Path.GetFullPath((string)Filename);
			// Only Filename and FileFormat are used: a Password is ignored, and the file is not
			// protected as Excel would protect it.
			XlsxFile.Save(this, file, XlUtil.IsMissing(FileFormat) ? 0 : Convert.ToInt32(FileFormat));
			SetFile(file);
			Saved = true;
		}

		/// <summary>Writes a PDF (or XPS) with one blank page per sheet: the stand-in has no renderer.</summary>
		public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null, object IncludeDocProperties = null, object IgnorePrintAreas = null, object From = null, object To = null, object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
		{
			string file = XlUtil.IsMissing(Filename) ? System.IO.Path.ChangeExtension(FullName, Type == XlFixedFormatType.xlTypePDF ? ".pdf" : ".xps") : (string)Filename;
			Microsoft.Office.StandIn.Blank.Pdf(file, 612, 792, Worksheets.Count);
		}

		public object PrintOut(object From = null, object To = null, object Copies = null, object Preview = null, object ActivePrinter = null, object PrintToFile = null, object Collate = null, object PrToFileName = null, object IgnorePrintAreas = null)
		{
			// From, To and Copies are ignored: each sheet prints once.
			foreach (Worksheet s in Worksheets) s.PrintOut();
			return true;
		}

		public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
		{
			// Without SaveChanges, changes are dropped silently, where Excel asks about an unsaved
			// workbook.
			if (!XlUtil.IsMissing(SaveChanges) && Convert.ToBoolean(SaveChanges))
			{
				if (!XlUtil.IsMissing(Filename)) SaveAs(Filename); else Save();
			}
			Application.CloseWorkbook(this);
		}
	}

	public class Workbooks : IEnumerable
	{
		readonly Application app;
		internal readonly List<Workbook> List = new List<Workbook>();
		int counter;
		internal Workbooks(Application a) { app = a; }

		public int Count => List.Count;

		public Workbook this[object Index] => ItemAt(Index);

		Workbook ItemAt(object Index)
		{
			if (Index is string s) return List.FirstOrDefault(b => string.Equals(b.Name, s, StringComparison.OrdinalIgnoreCase)) ?? throw XlUtil.Error("Subscript out of range", unchecked((int)0x8002000B));
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > List.Count) throw XlUtil.Error("Subscript out of range", unchecked((int)0x8002000B));
			return List[i - 1];
		}

		/// <summary>A new workbook: blank, or a copy of the template file named by Template (raises NewWorkbook).</summary>
		public Workbook Add(object Template = null)
		{
			counter++;
			Workbook book;
			if (Template is string path)
			{
				if (!File.Exists(path)) throw XlUtil.Error("Sorry, we couldn't find " + path + ".");
				book = new Workbook(app, System.IO.Path.GetFileNameWithoutExtension(path) + counter);
				XlsxFile.Load(book, path);
			}
			else
			{
				book = new Workbook(app, "Book" + counter);
				book.AddSheet(null);
			}
			book.Saved = true;
			List.Add(book);
			app.RaiseNewWorkbook(book);
			book.Activate();
			return book;
		}

		/// <summary>Opens an .xlsx file (raises WorkbookOpen); a workbook already open is only activated.</summary>
		public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
		{
			string full = System.IO.Path.GetFullPath(Filename);
			var open = List.FirstOrDefault(b => string.Equals(b.FullName, full, StringComparison.OrdinalIgnoreCase));
			if (open != null) { open.Activate(); return open; }
			if (!File.Exists(full)) throw XlUtil.Error("Sorry, we couldn't find " + Filename + ". Is it possible it was moved, renamed or deleted?");
			var book = new Workbook(app, System.IO.Path.GetFileName(full));
			XlsxFile.Load(book, full);
			book.SetFile(full);
			List.Add(book);
			app.RaiseWorkbookOpen(book);
			book.Activate();
			return book;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Window
	{
		internal Window(Workbook book) { Book = book; }
		internal readonly Workbook Book;

		public Application Application => Book.Application;
		public dynamic Parent => Book;
		public dynamic Selection => Book.Application.SelectionOf(Book);
	}

	public class Windows : IEnumerable
	{
		readonly List<Window> list;
		internal Windows(IEnumerable<Window> w) { list = w.ToList(); }
		public Window this[object Index] => list[Convert.ToInt32(Index) - 1];
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}
}
