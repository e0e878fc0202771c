// Stands in for the Word object model (Microsoft.Office.Interop.Word): Range and Selection over the document's text, with copy and paste.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	public class Range
	{
		internal readonly Document Doc;
		int start, end;
		internal Range(Document d, int s, int e) { Doc = d; start = Math.Max(0, Math.Min(s, d.Length)); end = Math.Max(start, Math.Min(e, d.Length)); }

		public int Start { get => start; set { start = value; if (end < start) end = start; } }
		public int End { get => end; set { end = value; if (start > end) start = end; } }

		/// <summary>Setting the text replaces this range's characters; the range then spans the new text.</summary>
		public string Text
		{
			get => Doc.FullText.Substring(start, end - start);
			set
			{
				Doc.Replace(start, end, value);
				end = start + (value ?? "").Replace("\r\n", "\r").Length;
			}
		}

		internal IEnumerable<WdPara> Paras() => Doc.ParasIn(start, end);
		public Font Font => new Font(Paras);

		public void Select()
		{
			Doc.SelStart = start; Doc.SelEnd = end; Doc.SelectedObject = null;
			Doc.Application.RaiseSelectionChange(Doc);
		}

		/// <summary>The text goes to the clipboard.</summary>
		public void Copy() => Clipboard.SetDataObject(new DataObject(DataFormats.UnicodeText, Text.Replace("\r", "\r\n")), true);

		/// <summary>Replaces this range with the clipboard: text, a picture (inline), or the shapes of a GVML drawing.</summary>
		public void Paste()
		{
			var data = Clipboard.GetDataObject();
			if (data == null || data.GetFormats().Length == 0) throw WdUtil.Error("This method or property is not available because the Clipboard is empty or not valid.");
			var gvml = Excel.XlClipboard.ReadBytes(data.GetData(Excel.XlClipboard.Gvml));
			if (gvml != null)
			{
				var shapes = Excel.XlClipboard.ReadGvml(gvml);
				Doc.Replace(start, end, "");
				var drawing = Doc.InlineShapes.Add(null, start);
				drawing.SetSize(shapes.Select(x => x.Item3).DefaultIfEmpty(72).Max(), shapes.Select(x => x.Item4).DefaultIfEmpty(72).Max());
				end = start;
				return;
			}
			var png = Excel.XlClipboard.ReadImage(data, out var size);
			if (png != null)
			{
				Doc.Replace(start, end, "");
				Doc.InlineShapes.Add(png, start).SetSize(size.Width, size.Height);
				end = start;
				return;
			}
			var text = data.GetData(DataFormats.UnicodeText) as string ?? data.GetData(DataFormats.Text) as string;
			if (text == null) throw WdUtil.Error("This method or property is not available because the Clipboard is empty or not valid.");
			Text = text;
			start = end;
		}
	}

	/// <summary>The window's selection: a stretch of text (or an insertion point), or a shape.</summary>
	public class Selection
	{
		readonly Document doc;
		internal Selection(Document d) { doc = d; }

		public int Start { get => doc.SelStart; set { doc.SelStart = value; if (doc.SelEnd < value) doc.SelEnd = value; } }
		public int End { get => doc.SelEnd; set { doc.SelEnd = value; if (doc.SelStart > value) doc.SelStart = value; } }

		public WdSelectionType Type => doc.SelectedObject is InlineShape ? WdSelectionType.wdSelectionInlineShape
			: doc.SelStart == doc.SelEnd ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal;

		/// <summary>A range over the selected text; setting its Text replaces the selection, which then spans the new text.</summary>
		public Range Range => new Range(doc, doc.SelStart, doc.SelEnd);
		public string Text { get => Range.Text; set { var r = Range; r.Text = value; doc.SelStart = r.Start; doc.SelEnd = r.End; } }
		/// <summary>The selected floating shapes: none, as the stand-in's documents hold only inline pictures.</summary>
		public ShapeRange ShapeRange => new ShapeRange();

		public void Paste()
		{
			var r = Range;
			doc.SelectedObject = null;
			r.Paste();
			doc.SelStart = doc.SelEnd = r.End;
		}
	}
}
