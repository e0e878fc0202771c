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
		public float MarginLeft { get { return Data.Margins[0]; } set { Data.Margins[0] = value; } }
		public float MarginTop { get { return Data.Margins[1]; } set { Data.Margins[1] = value; } }
		public float MarginRight { get { return Data.Margins[2]; } set { Data.Margins[2] = value; } }
		public float MarginBottom { get { return Data.Margins[3]; } set { Data.Margins[3] = value; } }
	}

	/// <summary>PowerPoint's TextFrame2: the same text seen through Office's TextRange2.</summary>
	public class TextFrame2
	{
		internal readonly Shape Shape;
		internal TextData Data => Shape.TextData;
		internal TextFrame2(Shape s) { Shape = s; }
		public Shape Parent => Shape;
		public TextRange2 TextRange => new TextRange2(Data, 0, Data.Text.Length);
		public MsoAutoSize AutoSize { get { return (MsoAutoSize)Data.AutoSize; } set { Data.AutoSize = (int)value; } }
		public MsoTriState WordWrap { get { return Data.WordWrap; } set { Data.WordWrap = value; } }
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
		/// <summary>Office ends paragraphs with a carriage return.</summary>
		public string Text
		{
			get { return Data.Text.Substring(Math.Min(start, Data.Text.Length), Math.Max(0, Math.Min(length, Data.Text.Length - start))); }
			set { var v = (value ?? "").Replace("\r\n", "\r").Replace('\n', '\r'); Data.Replace(start, length, v); length = v.Length; }
		}
		public int Start => start + 1;
		/// <summary>
		/// Font and ParagraphFormat act on the whole frame's formatting whatever this range covers,
		/// while in PowerPoint they apply to the range alone.
		/// </summary>
		public Font Font => new Font(Data.Font);
		public ParagraphFormat ParagraphFormat => new ParagraphFormat(Data);

		TextRange Sub(int s, int l, TextUnit u) { var r = Data.Range(start, length, s, l, u); return new TextRange(Frame, r.Item1, r.Item2, u); }
		public TextRange Characters(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Char);
		public TextRange Paragraphs(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Paragraph);
		public TextRange Item(int Index) => Sub(Index, 1, unit == TextUnit.None ? TextUnit.Char : unit);
		public IEnumerator GetEnumerator()
		{
			foreach (var r in Data.Units(start, length, unit == TextUnit.None ? TextUnit.Char : unit)) yield return new TextRange(Frame, r.Item1, r.Item2);
		}

		public TextRange InsertAfter(string NewText = "") { Data.Replace(start + length, 0, NewText ?? ""); return new TextRange(Frame, start + length, (NewText ?? "").Length); }
		public void Select()
		{
			var w = Frame.Shape.Presentation?.Windows.Items.FirstOrDefault();
			w?.Selection.SetText(this);
		}
		public void Copy() { Clip.SetText(Text); }
		public TextRange Paste()
		{
			string t = Clip.GetText() ?? "";
			Text = t;
			return this;
		}
	}

	public class Font
	{
		internal readonly FontData D;
		internal Font(FontData d) { D = d; }
		public string Name { get { return D.Name; } set { D.Name = value; D.NameAscii = value; D.NameOther = value; } }
		public string NameFarEast { get { return D.NameFarEast; } set { D.NameFarEast = value; } }
		public string NameAscii { get { return D.NameAscii; } set { D.NameAscii = value; } }
		public float Size { get { return D.Size; } set { D.Size = value; } }
		public ColorFormat Color => D.Color;
	}

	public class BulletFormat
	{
		readonly TextData D;
		internal BulletFormat(TextData d) { D = d; }
		public PpBulletType Type { get { return (PpBulletType)D.Bullet; } set { D.Bullet = (int)value; } }
	}

	public class ParagraphFormat
	{
		readonly TextData D;
		internal ParagraphFormat(TextData d) { D = d; }
		public PpParagraphAlignment Alignment { get { return (PpParagraphAlignment)D.Alignment; } set { D.Alignment = (int)value; } }
		public float SpaceWithin { get { return D.SpaceWithin; } set { D.SpaceWithin = value; } }
		public float SpaceBefore { get { return D.SpaceBefore; } set { D.SpaceBefore = value; } }
		public float SpaceAfter { get { return D.SpaceAfter; } set { D.SpaceAfter = value; } }
		public MsoTriState LineRuleBefore { get { return D.LineRuleBefore; } set { D.LineRuleBefore = value; } }
		public MsoTriState LineRuleAfter { get { return D.LineRuleAfter; } set { D.LineRuleAfter = value; } }
		public MsoTriState WordWrap { get { return D.WordWrap; } set { D.WordWrap = value; } }
		public BulletFormat Bullet => new BulletFormat(D);
	}
}
