// Stand-in for how Add-in Express binds to each Office host: host kind, version, window and the application events.
using System;
using System.Collections.Generic;
using System.Linq;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinExpress.MSO
{
	internal static class HostBinding
	{
		internal static ADXOfficeHostApp HostTypeOf(object app)
		{
			if (app is PowerPoint.Application) return ADXOfficeHostApp.ohaPowerPoint;
			if (app is Word.Application) return ADXOfficeHostApp.ohaWord;
			if (app is Excel.Application) return ADXOfficeHostApp.ohaExcel;
			throw new ArgumentException("not an Office application: " + app);
		}

		internal static string VersionOf(object app)
		{
			if (app is PowerPoint.Application p) return p.Version;
			if (app is Word.Application w) return w.Version;
			return ((Excel.Application)app).Version;
		}

		/// <summary>The windows task panes dock in: each PowerPoint document window, else the main window.</summary>
		internal static IEnumerable<IntPtr> WindowsOf(object app)
		{
			if (app is PowerPoint.Application p)
				return p.Windows.Cast<PowerPoint.DocumentWindow>().Select(w => (IntPtr)w.HWND).ToList();
			if (app is Word.Application)
				return new[] { IntPtr.Zero }; // the Word stand-in's windows have no handles
			return new[] { (IntPtr)((Excel.Application)app).Hwnd };
		}

		/// <summary>Calls back with the handle of each PowerPoint document window that activates.</summary>
		internal static void OnWindowActivate(object app, Action<IntPtr> activated)
		{
			if (app is PowerPoint.Application p)
				p.WindowActivate += (pres, wn) => activated((IntPtr)wn.HWND);
		}
	}

	public partial class ADXPowerPointAppEvents
	{
		internal override bool Connect(object hostApplication)
		{
			PowerPoint.Application app = hostApplication as PowerPoint.Application;
			if (app == null)
				return false;
			app.WindowSelectionChange += sel => WindowSelectionChange?.Invoke(this, sel);
			app.WindowActivate += (pres, wn) => WindowActivate?.Invoke(this, pres, wn);
			app.AfterNewPresentation += pres => AfterNewPresentation?.Invoke(this, pres);
			app.AfterPresentationOpen += pres => AfterPresentationOpen?.Invoke(this, pres);
			app.PresentationCloseFinal += pres => PresentationCloseFinal?.Invoke(this, pres);
			return true;
		}
	}

	public partial class ADXWordAppEvents
	{
		internal override bool Connect(object hostApplication)
		{
			Word.Application app = hostApplication as Word.Application;
			if (app == null)
				return false;
			app.DocumentOpen += doc => DocumentOpen?.Invoke(this, doc);
			app.NewDocument += doc => NewDocument?.Invoke(this, doc);
			app.WindowActivate += (doc, wn) => WindowActivate?.Invoke(this, doc, wn);
			app.WindowSelectionChange += sel => WindowSelectionChange?.Invoke(this, sel);
			return true;
		}
	}

	public partial class ADXExcelAppEvents
	{
		internal override bool Connect(object hostApplication)
		{
			Excel.Application app = hostApplication as Excel.Application;
			if (app == null)
				return false;
			app.NewWorkbook += wb => NewWorkbook?.Invoke(this, wb);
			app.WorkbookOpen += wb => WorkbookOpen?.Invoke(this, wb);
			app.WindowActivate += (wb, wn) => WindowActivate?.Invoke(this, wb, wn);
			app.SheetSelectionChange += (sh, target) => SheetSelectionChange?.Invoke(this, sh, target);
			return true;
		}
	}
}
