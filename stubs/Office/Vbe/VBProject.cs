// Stands in for the VBA editor's object model (Microsoft.Vbe.Interop): a document's VBA project, its modules and their code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Vbe.Interop
{
	public enum vbext_ComponentType { vbext_ct_StdModule = 1, vbext_ct_ClassModule = 2, vbext_ct_MSForm = 3, vbext_ct_ActiveXDesigner = 11, vbext_ct_Document = 100 }
	public enum vbext_ProcKind { vbext_pk_Proc = 0 }

	public class VBProject
	{
		internal VBProject(string name) { Name = name; VBComponents = new VBComponents(this); }

		internal string Name;
		public VBComponents VBComponents { get; }

		internal void AddDocument(string name) => VBComponents.List.Add(new VBComponent(VBComponents, name, vbext_ComponentType.vbext_ct_Document));

		/// <summary>The component holding the macro "Module.Sub" or "Sub", or null.</summary>
		internal VBComponent FindMacro(string macro)
		{
			int dot = macro.LastIndexOf('.');
			string module = dot > 0 ? macro.Substring(0, dot) : null, sub = dot > 0 ? macro.Substring(dot + 1) : macro;
			return VBComponents.List.FirstOrDefault(c => (module == null || string.Equals(c.Name, module, StringComparison.OrdinalIgnoreCase)) && c.CodeModule.HasSub(sub));
		}
	}

	public class VBComponents : IEnumerable
	{
		internal readonly List<VBComponent> List = new List<VBComponent>();
		internal VBComponents(VBProject p) { }

		/// <summary>Adds a standard module ("Module1", "Module2" ...) or a class module ("Class1" ...).</summary>
		public VBComponent Add(vbext_ComponentType ComponentType)
		{
			string prefix = ComponentType == vbext_ComponentType.vbext_ct_ClassModule ? "Class" : ComponentType == vbext_ComponentType.vbext_ct_MSForm ? "UserForm" : "Module";
			int n = 1;
			while (List.Any(c => string.Equals(c.Name, prefix + n, StringComparison.OrdinalIgnoreCase))) n++;
			var comp = new VBComponent(this, prefix + n, ComponentType);
			List.Add(comp);
			return comp;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class VBComponent
	{
		readonly VBComponents owner;
		string name;
		internal VBComponent(VBComponents o, string n, vbext_ComponentType t) { owner = o; name = n; Type = t; CodeModule = new CodeModule(this); }

		internal readonly vbext_ComponentType Type;
		public CodeModule CodeModule { get; }

		public string Name
		{
			get => name;
			set
			{
				if (!Regex.IsMatch(value ?? "", @"^[A-Za-z][A-Za-z0-9_]{0,30}$") || owner.List.Any(c => c != this && string.Equals(c.name, value, StringComparison.OrdinalIgnoreCase)))
					throw new COMException("Name conflicts with existing module, project, or object library", unchecked((int)0x800A802C));
				name = value;
			}
		}
	}

	public class CodeModule
	{
		readonly List<string> lines = new List<string>();
		internal CodeModule(VBComponent p) { }

		public void AddFromString(string String) => lines.AddRange(String.Replace("\r\n", "\n").Split('\n'));

		/// <summary>The 1-based line declaring the Sub.</summary>
		public int get_ProcStartLine(string ProcName, vbext_ProcKind ProcKind)
		{
			// This gives the declaration line; the VBA editor's ProcStartLine also takes in the
			// comment and blank lines above it, which ProcBodyLine leaves out. ProcKind is ignored
			// and only Sub is matched.
			int i = lines.FindIndex(l => IsSub(l, ProcName));
			if (i < 0) throw new COMException("Sub or Function not defined", unchecked((int)0x800A0023));
			return i + 1;
		}

		/// <summary>The Sub's lines, from its declaration to its End Sub.</summary>
		public int get_ProcCountLines(string ProcName, vbext_ProcKind ProcKind)
		{
			int start = get_ProcStartLine(ProcName, ProcKind) - 1;
			int end = lines.FindIndex(start, l => Regex.IsMatch(l, @"^\s*End\s+Sub\b", RegexOptions.IgnoreCase));
			return (end < 0 ? lines.Count - 1 : end) - start + 1;
		}

		public void DeleteLines(int StartLine, int Count = 1) => lines.RemoveRange(StartLine - 1, Count);

		internal bool HasSub(string sub) => SubCount(sub) > 0;

		/// <summary>How many times "Sub name" is declared here (VBA refuses to run a name declared twice).</summary>
		internal int SubCount(string sub) => lines.Count(l => IsSub(l, sub));

		static bool IsSub(string line, string sub) => Regex.IsMatch(line, @"^\s*(Public\s+|Private\s+)?Sub\s+" + Regex.Escape(sub) + @"\s*(\(|$)", RegexOptions.IgnoreCase);
	}
}
