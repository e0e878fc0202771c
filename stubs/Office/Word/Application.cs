// Stands in for the Word object model (Microsoft.Office.Interop.Word): the application, its documents, macros and events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
	public delegate void ApplicationEvents4_NewDocumentEventHandler(Document Doc);
	public delegate void ApplicationEvents4_WindowActivateEventHandler(Document Doc, Window Wn);
	public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

	public interface _Application { }

	/// <summary>The Word application: an in-memory host that raises Word's events from its own actions.</summary>
	public class Application : _Application
	{
		Document active;
		/// <summary>Each macro run, as "document!module.sub".</summary>
		public readonly List<string> MacrosRun = new List<string>();

		public Application()
		{
			Documents = new Documents(this);
			CommandBars.OnExecute = id => { if (id == "FileNewDefault") Documents.Add(); };
		}

		public Documents Documents { get; }
		public CommandBars CommandBars { get; } = new CommandBars();
		/// <summary>
		/// Settable here, while Word's Application.Version is read-only.
		/// </summary>
		public string Version { get; set; } = "16.0";

		static COMException NoDocument() => WdUtil.Error("This command is not available because no document is open.", unchecked((int)0x800A1098));
		public Document ActiveDocument => active ?? throw NoDocument();
		public Window ActiveWindow => active?.Window ?? throw NoDocument();
		public Selection Selection => active?.Window.Selection ?? throw NoDocument();

		/// <summary>Runs a macro "Module.Sub" or "Sub" held in the active document's VBA project: the stand-in records the run.</summary>
		public dynamic Run(string MacroName, params object[] Args)
		{
			foreach (var doc in Documents.List.OrderBy(d => d == active ? 0 : 1))
			{
				var comp = doc.VBProject.FindMacro(MacroName);
				if (comp == null) continue;
				if (comp.CodeModule.SubCount(MacroName.Substring(MacroName.LastIndexOf('.') + 1)) > 1)
					throw WdUtil.Error("Ambiguous name detected: " + MacroName, unchecked((int)0x80020009));
				MacrosRun.Add(doc.Name + "!" + MacroName);
				return null;
			}
			throw WdUtil.Error("Unable to run the specified macro", unchecked((int)0x80020009));
		}

		internal void ActivateDocument(Document doc)
		{
			if (active == doc) return;
			active = doc;
			WindowActivate?.Invoke(doc, doc.Window);
		}

		internal void CloseDocument(Document doc)
		{
			Documents.List.Remove(doc);
			if (active == doc)
			{
				active = null;
				var next = Documents.List.LastOrDefault();
				if (next != null) ActivateDocument(next);
			}
		}

		internal void RaiseNewDocument(Document d) => NewDocument?.Invoke(d);
		internal void RaiseDocumentOpen(Document d) => DocumentOpen?.Invoke(d);
		internal void RaiseSelectionChange(Document d) { if (d == active) WindowSelectionChange?.Invoke(d.Window.Selection); }

		public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
		public event ApplicationEvents4_NewDocumentEventHandler NewDocument;
		public event ApplicationEvents4_WindowActivateEventHandler WindowActivate;
		public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;
	}

	internal static class WdUtil
	{
		internal static COMException Error(string message, int hr = unchecked((int)0x800A1066)) => new COMException(message, hr);
	}
}
