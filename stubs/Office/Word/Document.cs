// Stands in for the Word object model (Microsoft.Office.Interop.Word): Documents, Document and its text as paragraphs, ranges and shapes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>One paragraph: its text (without the paragraph mark) and its formats (style, alignment, font ...).</summary>
	internal class WdPara
	{
		public string Text = "";
		public Dictionary<string, object> Fmt = new Dictionary<string, object>();
		public WdPara CloneFormat() => new WdPara { Fmt = new Dictionary<string, object>(Fmt) };
	}

	public class Document
	{
		internal readonly List<WdPara> Paras = new List<WdPara> { new WdPara() };
		internal int SelStart, SelEnd;
		internal object SelectedObject;
		internal readonly Window Window;

		internal Document(Application app, string name)
		{
			Application = app;
			Name = name;
			InlineShapes = new InlineShapes(this);
			VBProject = new Microsoft.Vbe.Interop.VBProject("Project");
			VBProject.AddDocument("ThisDocument");
			Window = new Window(this);
		}

		public Application Application { get; }
		public string Name { get; private set; }
		public string Path { get; private set; } = "";
		public string FullName => Path.Length == 0 ? Name : System.IO.Path.Combine(Path, Name);
		public bool Saved { get; set; } = true;
		public InlineShapes InlineShapes { get; }
		public Microsoft.Vbe.Interop.VBProject VBProject { get; }
		public PageSetup PageSetup { get; } = new PageSetup();
		public Paragraphs Paragraphs => new Paragraphs(this, Paras);

		public Range Range(object Start = null, object End = null)
		{
			int s = Start == null || Start == Type.Missing ? 0 : Convert.ToInt32(Start);
			int e = End == null || End == Type.Missing ? Length : Convert.ToInt32(End);
			return new Range(this, s, e);
		}

		public void Activate() => Application.ActivateDocument(this);

		public void Save() => SaveAs2(FullName);

		/// <summary>Writes .docx (or text, or a PDF/XPS of blank pages: no renderer); a document format also becomes the document's file.</summary>
		public void SaveAs2(object FileName = null, object FileFormat = null, object LockComments = null, object Password = null, object AddToRecentFiles = null, object WritePassword = null, object ReadOnlyRecommended = null, object EmbedTrueTypeFonts = null, object SaveNativePictureFormat = null, object SaveFormsData = null, object SaveAsAOCELetter = null, object Encoding = null, object InsertLineBreaks = null, object AllowSubstitutions = null, object LineEnding = null, object AddBiDiMarks = null, object CompatibilityMode = null)
		{
			string file = System.IO.Path.GetFullPath(FileName == null || FileName == Type.Missing ? FullName : Convert.ToString(FileName));
			int format = FileFormat == null || FileFormat == Type.Missing ? (file.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? (int)WdSaveFormat.wdFormatPDF : (int)WdSaveFormat.wdFormatDocumentDefault) : Convert.ToInt32(FileFormat);
			if (format == (int)WdSaveFormat.wdFormatPDF || format == (int)WdSaveFormat.wdFormatXPS)
			{
				// XPS gets a PDF too, and its pages are blank, one per 40 paragraphs plus one: 85
				// paragraphs give 3 pages. Word renders the text.
				Microsoft.Office.StandIn.Blank.Pdf(file, PageSetup.PageWidth, PageSetup.PageHeight, 1 + Paras.Count / 40);
				return;
			}
			// The Encoding and LineEnding arguments are ignored: text is written as UTF-8 with
			// CRLF between paragraphs, where Word uses the encoding asked for.
			if (format == (int)WdSaveFormat.wdFormatText) File.WriteAllText(file, string.Join("\r\n", Paras.Select(p => p.Text)));
			else DocxFile.Save(this, file);
			SetFile(file);
			Saved = true;
		}

		internal void SetFile(string full)
		{
			Name = System.IO.Path.GetFileName(full);
			Path = System.IO.Path.GetDirectoryName(full);
		}

		public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
		{
			// A missing SaveChanges or wdPromptToSaveChanges closes without saving or asking,
			// while Word prompts when there are unsaved changes.
			if (SaveChanges != null && SaveChanges != Type.Missing && Convert.ToInt32(SaveChanges) == (int)WdSaveOptions.wdSaveChanges) Save();
			Application.CloseDocument(this);
		}

		// ---- text model: paragraphs joined by '\r', positions are character offsets -----------------------------------

		internal string FullText => string.Concat(Paras.Select(p => p.Text + "\r"));
		internal int Length => Paras.Sum(p => p.Text.Length + 1);

		internal int ParaIndexAt(int pos)
		{
			int at = 0;
			for (int i = 0; i < Paras.Count; i++)
			{
				at += Paras[i].Text.Length + 1;
				if (pos < at) return i;
			}
			return Paras.Count - 1;
		}

		internal int ParaStart(int index) => Paras.Take(index).Sum(p => p.Text.Length + 1);

		internal List<WdPara> ParasIn(int start, int end)
		{
			int a = ParaIndexAt(start), b = ParaIndexAt(Math.Max(start, end - 1));
			return Paras.Skip(a).Take(b - a + 1).ToList();
		}

		/// <summary>Replaces the characters start..end with text; new paragraphs take the format of the paragraph they come from.</summary>
		internal void Replace(int start, int end, string text)
		{
			text = (text ?? "").Replace("\r\n", "\r").Replace('\n', '\r');
			int len = Length;
			start = Math.Max(0, Math.Min(start, len - 1));
			end = Math.Max(start, Math.Min(end, len - 1));
			string full = FullText;
			string now = full.Substring(0, start) + text + full.Substring(end);
			var old = Paras.ToList();
			int delta = text.Length - (end - start);
			Paras.Clear();
			int q = 0;
			foreach (var part in now.Substring(0, now.Length - 1).Split('\r'))
			{
				int from = q < start ? q : q >= start + text.Length ? q - delta : start;
				int oldIndex = 0, at = 0;
				for (; oldIndex < old.Count - 1; oldIndex++) { at += old[oldIndex].Text.Length + 1; if (from < at) break; }
				var para = old[oldIndex].CloneFormat();
				para.Text = part;
				Paras.Add(para);
				q += part.Length + 1;
			}
			int Move(int p) => p <= start ? p : p >= end ? p + delta : start + text.Length;
			SelStart = Move(SelStart); SelEnd = Move(SelEnd);
			foreach (var s in InlineShapes.List) s.Pos = Move(s.Pos);
			Saved = false;
		}
	}

	public class Documents : IEnumerable
	{
		readonly Application app;
		internal readonly List<Document> List = new List<Document>();
		int counter;
		internal Documents(Application a) { app = a; }

		public int Count => List.Count;

		public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible) => Add(Template, NewTemplate, DocumentType, Visible);

		/// <summary>A new document: blank, or holding the content of the template file (raises NewDocument).</summary>
		public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
		{
			var doc = new Document(app, "Document" + ++counter);
			if (Template is string path && path.Length > 0)
			{
				if (!File.Exists(path)) throw WdUtil.Error("This file could not be found. (" + path + ")");
				DocxFile.Load(doc, path);
			}
			List.Add(doc);
			app.RaiseNewDocument(doc);
			doc.Activate();
			return doc;
		}

		/// <summary>Opens a .docx (or text) file (raises DocumentOpen); a document already open is only activated.</summary>
		public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null, object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null, object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null, object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
		{
			string full = Path.GetFullPath(Convert.ToString(FileName));
			var open = List.FirstOrDefault(d => string.Equals(d.FullName, full, StringComparison.OrdinalIgnoreCase));
			if (open != null) { open.Activate(); return open; }
			if (!File.Exists(full)) throw WdUtil.Error("Sorry, we couldn't find your file. Was it moved, renamed, or deleted? (" + full + ")");
			var doc = new Document(app, Path.GetFileName(full));
			if (full.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)) doc.Replace(0, 0, File.ReadAllText(full));
			else DocxFile.Load(doc, full);
			doc.SetFile(full);
			doc.Saved = true;
			List.Add(doc);
			app.RaiseDocumentOpen(doc);
			doc.Activate();
			return doc;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Window
	{
		internal Window(Document d) { Document = d; Selection = new Selection(d); }
		public Document Document { get; }
		public Selection Selection { get; }
	}

	/// <summary>Page size and margins in points (US Letter, Word's default margins).</summary>
	public class PageSetup
	{
		public float PageWidth { get; set; } = 612;
		public float PageHeight { get; set; } = 792;
		public float TopMargin { get; set; } = 72;
		public float BottomMargin { get; set; } = 72;
		public float LeftMargin { get; set; } = 90;
		public float RightMargin { get; set; } = 90;
	}

	public class Paragraphs : IEnumerable
	{
		readonly Document doc;
		readonly List<WdPara> list;
		/// <summary>
		/// The list is copied, so paragraphs added or removed later are not seen, while Word's
		/// Paragraphs follows the document.
		/// </summary>
		internal Paragraphs(Document d, List<WdPara> l) { doc = d; list = l.ToList(); }
		public int Count => list.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public Paragraph this[int Index] => Item(Index);
		public Paragraph Item(int Index) => Index >= 1 && Index <= list.Count ? new Paragraph(doc, list[Index - 1]) : throw WdUtil.Error("The requested member of the collection does not exist.");
		public IEnumerator GetEnumerator() => list.Select(p => new Paragraph(doc, p)).ToList().GetEnumerator();
	}

	public class Paragraph
	{
		readonly Document doc;
		internal readonly WdPara Para;
		internal Paragraph(Document d, WdPara p) { doc = d; Para = p; }
		ParagraphFormat F => new ParagraphFormat(() => new[] { Para });

		public Range Range
		{
			get
			{
				int i = doc.Paras.IndexOf(Para);
				if (i < 0) throw WdUtil.Error("The object has been deleted.");
				int s = doc.ParaStart(i);
				return new Range(doc, s, s + Para.Text.Length + 1);
			}
		}

		public ParagraphFormat Format { get => F; set => F.CopyFrom(value); }
		public float CharacterUnitFirstLineIndent { get => F.CharacterUnitFirstLineIndent; set => F.CharacterUnitFirstLineIndent = value; }
		public float LineUnitAfter { get => F.LineUnitAfter; set => F.LineUnitAfter = value; }
		public float LineUnitBefore { get => F.LineUnitBefore; set => F.LineUnitBefore = value; }
	}

	/// <summary>Paragraph formatting of one or more paragraphs; reading a value the paragraphs do not share gives Word's "undefined" 9999999.</summary>
	public class ParagraphFormat
	{
		readonly Func<IEnumerable<WdPara>> paras;
		internal ParagraphFormat(Func<IEnumerable<WdPara>> p) { paras = p; }

		object Get(string key, object dflt)
		{
			var vals = paras().Select(p => p.Fmt.TryGetValue(key, out var v) ? v : dflt).Distinct().Take(2).ToList();
			return vals.Count == 1 ? vals[0] : 9999999;
		}

		void Set(string key, object value) { foreach (var p in paras()) p.Fmt[key] = value; }

		internal void CopyFrom(ParagraphFormat other)
		{
			var src = other.paras().FirstOrDefault();
			if (src != null) foreach (var p in paras()) foreach (var kv in src.Fmt.Where(k => !k.Key.StartsWith("Font."))) p.Fmt[kv.Key] = kv.Value;
		}

		public WdParagraphAlignment Alignment { get => (WdParagraphAlignment)Convert.ToInt32(Get("Alignment", 0)); set => Set("Alignment", (int)value); }
		public float CharacterUnitFirstLineIndent { get => Convert.ToSingle(Get("CharacterUnitFirstLineIndent", 0f)); set => Set("CharacterUnitFirstLineIndent", value); }
		public float LineUnitAfter { get => Convert.ToSingle(Get("LineUnitAfter", 0f)); set => Set("LineUnitAfter", value); }
		public float LineUnitBefore { get => Convert.ToSingle(Get("LineUnitBefore", 0f)); set => Set("LineUnitBefore", value); }
	}

	/// <summary>Character formatting; the stand-in keeps it per paragraph. Bold and Italic read as Word's -1/0.</summary>
	public class Font
	{
		readonly Func<IEnumerable<WdPara>> paras;
		internal Font(Func<IEnumerable<WdPara>> p) { paras = p; }

		object Get(string key, object dflt)
		{
			var vals = paras().Select(p => p.Fmt.TryGetValue(key, out var v) ? v : dflt).Distinct().Take(2).ToList();
			return vals.Count == 1 ? vals[0] : null;
		}

		void Set(string key, object value) { foreach (var p in paras()) p.Fmt[key] = value; }

		public string Name { get => (string)Get("Font.Name", "Calibri") ?? ""; set => Set("Font.Name", value); }
		public float Size { get => Get("Font.Size", 11f) is float f ? f : 9999999; set => Set("Font.Size", value); }
		public int Bold { get => Get("Font.Bold", false) is bool b ? (b ? -1 : 0) : 9999999; set => Set("Font.Bold", value != 0); }
	}

	public class InlineShapes : IEnumerable
	{
		readonly Document doc;
		internal readonly List<InlineShape> List = new List<InlineShape>();
		internal InlineShapes(Document d) { doc = d; }

		public int Count => List.Count;

		/// <summary>Adds a picture at Range (or at the selection) in its own size.</summary>
		public InlineShape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Range = null)
		{
			if (!File.Exists(FileName)) throw WdUtil.Error("The file could not be found. (" + FileName + ")");
			var bytes = File.ReadAllBytes(FileName);
			return Add(bytes, Range is Range r ? r.Start : doc.SelStart);
		}

		internal InlineShape Add(byte[] bytes, int pos)
		{
			var size = bytes == null ? new System.Drawing.SizeF(72, 72) : Microsoft.Office.StandIn.Blank.PictureSize(bytes);
			var shape = new InlineShape(doc) { Pos = pos, Image = bytes };
			shape.SetSize(size.Width, size.Height);
			List.Add(shape);
			doc.Saved = false;
			return shape;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class InlineShape
	{
		readonly Document doc;
		internal int Pos;
		internal byte[] Image;
		float width, height;
		internal InlineShape(Document d) { doc = d; }

		/// <summary>Width and Height keep the aspect ratio, as Word's locked ratio does.</summary>
		public float Width { get => width; set { if (width > 0) height *= value / width; width = value; } }
		public float Height { get => height; set { if (height > 0) width *= value / height; height = value; } }
		internal void SetSize(float w, float h) { width = w; height = h; }
	}

	public class ShapeRange : IEnumerable
	{
		/// <summary>
		/// Always empty here, while Word's ShapeRange enumerates the shapes it holds.
		/// </summary>
		public IEnumerator GetEnumerator() { yield break; }
	}
}
