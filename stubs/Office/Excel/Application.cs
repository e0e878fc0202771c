// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): the application, its selection, macros and events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
	public delegate void AppEvents_NewWorkbookEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
	public delegate void AppEvents_WindowActivateEventHandler(Workbook Wb, Window Wn);

	[Guid("000208D5-0000-0000-C000-000000000046")]
	public interface _Application
	{
		string _Default { get; }
	}

	/// <summary>The Excel application: an in-memory host that raises Excel's events from its own actions.</summary>
	public class Application : _Application
	{
		static int nextHwnd = 0x20000;
		Workbook active;
		internal Shape SelectedShape;
		/// <summary>What PrintOut sent to the printer ("book!sheet"), and each macro run ("book!module.sub").</summary>
		public readonly List<string> Printed = new List<string>(), MacrosRun = new List<string>();

		public Application()
		{
			Workbooks = new Workbooks(this);
			Hwnd = nextHwnd += 0x10;
			CommandBars.OnExecute = id => { if (id == "FileNewDefault") Workbooks.Add(); };
		}

		public Workbooks Workbooks { get; }
		public CommandBars CommandBars { get; } = new CommandBars();
		public string Version { get; set; } = "16.0";
		public string Name => "Microsoft Excel";
		public string _Default => Name;
		public int Hwnd { get; }
		/// <summary>
		/// Only stored. It changes nothing here, whereas in Excel it turns screen redrawing off and
		/// on.
		/// </summary>
		public bool ScreenUpdating { get; set; } = true;

		public Workbook ActiveWorkbook => active;
		public dynamic ActiveSheet => active?.ActiveSheetObj;
		public Window ActiveWindow => active?.Windows[1];
		public Range ActiveCell => active == null ? null : ActiveCellOf(active);
		public dynamic Selection => active == null ? null : SelectionOf(active);
		public Range Cells => active?.ActiveSheetObj.Cells;

		internal object SelectionOf(Workbook book)
		{
			var sheet = book.ActiveSheetObj;
			if (SelectedShape != null && SelectedShape.Parent == sheet) return SelectedShape;
			return sheet.Sel ?? (sheet.Sel = sheet.Cells.At(1, 1));
		}

		internal Range ActiveCellOf(Workbook book)
		{
			var sheet = book.ActiveSheetObj;
			var sel = sheet.Sel ?? sheet.Cells.At(1, 1);
			return sel.Cells.At(1, 1);
		}

		/// <summary>One range holding the areas of all the given ranges (on one sheet).</summary>
		public Range Union(Range Arg1, Range Arg2, params object[] Args)
		{
			var all = new[] { Arg1, Arg2 }.Concat(Args.OfType<Range>()).ToList();
			if (all.Any(r => r.Sheet != Arg1.Sheet)) throw XlUtil.Error("Method 'Union' of object '_Application' failed");
			var areas = new List<XlArea>();
			foreach (var a in all.SelectMany(r => r.Blocks))
				if (!areas.Any(x => x.R1 <= a.R1 && x.C1 <= a.C1 && x.R2 >= a.R2 && x.C2 >= a.C2)) areas.Add(a);
			return new Range(Arg1.Sheet, areas.ToArray());
		}

		/// <summary>Runs a macro "[Book!]Module.Sub" or "Sub" held in an open workbook's VBA project: the stand-in records the run.</summary>
		public dynamic Run(object Macro, params object[] Args)
		{
			// Nothing executes: this stub only records the book and macro name and returns null,
			// whereas Excel runs the macro and returns its result.
			string name = Convert.ToString(Macro);
			string bookName = null;
			int bang = name.IndexOf('!');
			if (bang > 0) { bookName = name.Substring(0, bang).Trim('\''); name = name.Substring(bang + 1); }
			foreach (var book in Workbooks.List.Where(b => bookName == null || string.Equals(b.Name, bookName, StringComparison.OrdinalIgnoreCase)).OrderBy(b => b == active ? 0 : 1))
			{
				var comp = book.VBProject.FindMacro(name);
				if (comp != null)
				{
					if (comp.CodeModule.SubCount(name.Substring(name.LastIndexOf('.') + 1)) > 1)
						throw new COMException("Ambiguous name detected: " + name, unchecked((int)0x800A03EC));
					MacrosRun.Add(book.Name + "!" + name);
					return null;
				}
			}
			throw new COMException("Cannot run the macro '" + Macro + "'. The macro may not be available in this workbook or all macros may be disabled.", unchecked((int)0x800A03EC));
		}

		public void Quit()
		{
			foreach (var b in Workbooks.List.ToList()) CloseWorkbook(b);
		}

		// ---- workbook activation and events -------------------------------------------------------------------------

		internal void ActivateWorkbook(Workbook book)
		{
			if (active == book) return;
			active = book;
			SelectedShape = null;
			WindowActivate?.Invoke(book, book.Windows[1]);
		}

		internal void CloseWorkbook(Workbook book)
		{
			Workbooks.List.Remove(book);
			if (active == book)
			{
				active = null;
				var next = Workbooks.List.LastOrDefault();
				if (next != null) ActivateWorkbook(next);
			}
		}

		internal void RaiseNewWorkbook(Workbook b) => NewWorkbook?.Invoke(b);
		internal void RaiseWorkbookOpen(Workbook b) => WorkbookOpen?.Invoke(b);

		internal void RaiseSheetSelectionChange(Worksheet s, Range r)
		{
			SelectedShape = null;
			SheetSelectionChange?.Invoke(s, r);
		}

		public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
		public event AppEvents_NewWorkbookEventHandler NewWorkbook;
		public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
		public event AppEvents_WindowActivateEventHandler WindowActivate;
	}
}
