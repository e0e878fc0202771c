// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): text frames, text ranges, fonts and paragraphs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	public class TextFrame
	{
		internal readonly Shape Shape;
		internal TextData Data => Shape.TextData;
		internal TextFrame(Shape s) { Shape = s; }
		public Shape Parent => Shape;
		public MsoTriState HasText => Data.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		/// <summary>The frame's whole text, as live as Office's: it grows with what is inserted through its sub-ranges.</summary>
		public TextRange TextRange => new TextRange(this, 0, Data.Text.Length) { whole = true };
		public PpAutoSize AutoSize { get { return (PpAutoSize)Data.AutoSize; } set { Data.AutoSize = (int)value; } }
		public MsoTriState WordWrap { get { return Data.WordWrap; } set { Data.WordWrap = value; } }
		public MsoTextOrientation Orientation { get { return Data.Orientation; } set { Data.Orientation = value; } }
		public float MarginLeft { get { return Data.Margins[0]; } set { Data.Margins[0] = value; } }
		public float MarginTop { get { return Data.Margins[1]; } set { Data.Margins[1] = value; } }
		public float MarginRight { get { return Data.Margins[2]; } set { Data.Margins[2] = value; } }
		public float MarginBottom { get { return Data.Margins[3]; } set { Data.Margins[3] = value; } }
		public void DeleteText() { Data.Text = ""; }
	}

	/// <summary>PowerPoint's TextFrame2: the same text seen through Office's TextRange2.</summary>
	public class TextFrame2
	{
		internal readonly Shape Shape;
		internal TextData Data => Shape.TextData;
		internal TextFrame2(Shape s) { Shape = s; }
		public Shape Parent => Shape;
		public MsoTriState HasText => Data.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
		public TextRange2 TextRange => new TextRange2(Data, 0, Data.Text.Length);
		public MsoAutoSize AutoSize { get { return (MsoAutoSize)Data.AutoSize; } set { Data.AutoSize = (int)value; } }
		public MsoTriState WordWrap { get { return Data.WordWrap; } set { Data.WordWrap = value; } }
		public MsoTextOrientation Orientation { get { return Data.Orientation; } set { Data.Orientation = value; } }
		public float MarginLeft { get { return Data.Margins[0]; } set { Data.Margins[0] = value; } }
		public float MarginTop { get { return Data.Margins[1]; } set { Data.Margins[1] = value; } }
		public float MarginRight { get { return Data.Margins[2]; } set { Data.Margins[2] = value; } }
		public float MarginBottom { get { return Data.Margins[3]; } set { Data.Margins[3] = value; } }
		public void DeleteText() { Data.Text = ""; }
	}

	public class TextRange : IEnumerable
	{
		internal readonly TextFrame Frame;
		internal int start, len;
		internal bool whole;
		internal int length { get { return whole ? Data.Text.Length : len; } set { len = value; } }
		internal TextUnit unit;
		internal TextRange(TextFrame f, int start, int length, TextUnit unit = TextUnit.None) { Frame = f; this.start = start; this.length = length; this.unit = unit; }
		TextData Data => Frame.Data;
		public object Parent => Frame;
		public Application Application => Frame.Shape.Application;
		/// <summary>Office ends paragraphs with a carriage return.</summary>
		public string Text
		{
			get { return Data.Text.Substring(Math.Min(start, Data.Text.Length), Math.Max(0, Math.Min(length, Data.Text.Length - start))); }
			set { var v = (value ?? "").Replace("\r\n", "\r").Replace('\n', '\r'); Data.Replace(start, length, v); length = v.Length; }
		}
		public int Start => start + 1;
		public int Length => length;
		public int Count => Data.Units(start, length, unit == TextUnit.None ? TextUnit.Char : unit).Count;
		public Font Font => new Font(Data.Font);
		public ParagraphFormat ParagraphFormat => new ParagraphFormat(Data);
		public float BoundLeft => Frame.Shape.Left + Frame.MarginLeft;
		public float BoundTop => Frame.Shape.Top + Frame.MarginTop;
		public float BoundWidth => Math.Max(0, Frame.Shape.Width - Frame.MarginLeft - Frame.MarginRight);
		public float BoundHeight => Math.Max(0, Frame.Shape.Height - Frame.MarginTop - Frame.MarginBottom);
		public int IndentLevel { get; set; } = 1;

		TextRange Sub(int s, int l, TextUnit u) { var r = Data.Range(start, length, s, l, u); return new TextRange(Frame, r.Item1, r.Item2, u); }
		public TextRange Characters(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Char);
		public TextRange Words(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Word);
		public TextRange Lines(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Line);
		public TextRange Paragraphs(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Paragraph);
		public TextRange Runs(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Run);
		public TextRange Sentences(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Paragraph);
		public TextRange Item(int Index) => Sub(Index, 1, unit == TextUnit.None ? TextUnit.Char : unit);
		public IEnumerator GetEnumerator()
		{
			foreach (var r in Data.Units(start, length, unit == TextUnit.None ? TextUnit.Char : unit)) yield return new TextRange(Frame, r.Item1, r.Item2);
		}

		public TextRange InsertAfter(string NewText = "") { Data.Replace(start + length, 0, NewText ?? ""); return new TextRange(Frame, start + length, (NewText ?? "").Length); }
		public TextRange InsertBefore(string NewText = "") { Data.Replace(start, 0, NewText ?? ""); length += (NewText ?? "").Length; return new TextRange(Frame, start, (NewText ?? "").Length); }
		public TextRange Find(string FindWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
		{
			int i = Text.IndexOf(FindWhat, Math.Min(After, Text.Length), MatchCase == MsoTriState.msoTrue ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
			return i < 0 ? null : new TextRange(Frame, start + i, FindWhat.Length);
		}
		public TextRange Replace(string FindWhat, string ReplaceWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
		{
			var r = Find(FindWhat, After, MatchCase, WholeWords);
			if (r == null) return null;
			r.Text = ReplaceWhat;
			length += ReplaceWhat.Length - FindWhat.Length;
			return r;
		}
		public void Delete() { Data.Replace(start, length, ""); length = 0; }
		public void Select()
		{
			var w = Frame.Shape.Presentation?.Windows.Items.FirstOrDefault();
			w?.Selection.SetText(this);
		}
		public void Copy() { Clip.SetText(Text); }
		public void Cut() { Copy(); Delete(); }
		public TextRange Paste()
		{
			string t = Clip.GetText() ?? "";
			Text = t;
			return this;
		}
		public TextRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault) => Paste();
		public TextRange TrimText() { var t = Text; int a = t.Length - t.TrimStart().Length; return new TextRange(Frame, start + a, t.Trim().Length); }
		public TextRange ChangeCase(int Type) => this;
	}

	public class Font
	{
		internal readonly FontData D;
		internal Font(FontData d) { D = d; }
		public string Name { get { return D.Name; } set { D.Name = value; D.NameAscii = value; D.NameOther = value; } }
		public string NameFarEast { get { return D.NameFarEast; } set { D.NameFarEast = value; } }
		public string NameAscii { get { return D.NameAscii; } set { D.NameAscii = value; } }
		public string NameComplexScript { get { return D.NameComplexScript; } set { D.NameComplexScript = value; } }
		public string NameOther { get { return D.NameOther; } set { D.NameOther = value; } }
		public float Size { get { return D.Size; } set { D.Size = value; } }
		public MsoTriState Bold { get { return D.Bold; } set { D.Bold = value; } }
		public MsoTriState Italic { get { return D.Italic; } set { D.Italic = value; } }
		public MsoTriState Underline { get { return D.Underline; } set { D.Underline = value; } }
		public MsoTriState Shadow { get; set; } = MsoTriState.msoFalse;
		public ColorFormat Color => D.Color;
	}

	public class BulletFormat
	{
		readonly TextData D;
		internal BulletFormat(TextData d) { D = d; }
		public MsoTriState Visible { get { return D.Bullet != 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } set { D.Bullet = value == MsoTriState.msoTrue ? Math.Max(1, D.Bullet) : 0; } }
		public PpBulletType Type { get { return (PpBulletType)D.Bullet; } set { D.Bullet = (int)value; } }
		public int Character { get; set; } = 8226;
	}

	public class ParagraphFormat
	{
		readonly TextData D;
		internal ParagraphFormat(TextData d) { D = d; }
		public PpParagraphAlignment Alignment { get { return (PpParagraphAlignment)D.Alignment; } set { D.Alignment = (int)value; } }
		public float SpaceWithin { get { return D.SpaceWithin; } set { D.SpaceWithin = value; } }
		public float SpaceBefore { get { return D.SpaceBefore; } set { D.SpaceBefore = value; } }
		public float SpaceAfter { get { return D.SpaceAfter; } set { D.SpaceAfter = value; } }
		public MsoTriState LineRuleWithin { get { return D.LineRuleWithin; } set { D.LineRuleWithin = value; } }
		public MsoTriState LineRuleBefore { get { return D.LineRuleBefore; } set { D.LineRuleBefore = value; } }
		public MsoTriState LineRuleAfter { get { return D.LineRuleAfter; } set { D.LineRuleAfter = value; } }
		public MsoTriState WordWrap { get { return D.WordWrap; } set { D.WordWrap = value; } }
		public BulletFormat Bullet => new BulletFormat(D);
	}
}
