// Stands in for the Office shared object model (Microsoft.Office.Core): TextFrame2, TextRange2, Font2, ParagraphFormat2.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Core
{
	public enum MsoParagraphAlignment { msoAlignMixed = -2, msoAlignLeft = 1, msoAlignCenter = 2, msoAlignRight = 3, msoAlignJustify = 4, msoAlignDistribute = 5 }
	public enum MsoWarpFormat { msoWarpFormatMixed = -2, msoWarpFormat1 = 0 }

	public class TextFrame2
	{
		internal TextData Data;
		internal TextFrame2(TextData data) { Data = data; }
		public object Parent => Data.Owner;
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

	public class TextRange2 : IEnumerable
	{
		internal readonly TextData Data;
		internal int start, length;
		internal TextUnit unit;
		internal TextRange2(TextData data, int start, int length, TextUnit unit = TextUnit.None) { Data = data; this.start = start; this.length = length; this.unit = unit; }
		public object Parent => Data.Owner;
		public string Text { get { return Data.Text.Substring(start, length); } set { Data.Replace(start, length, value ?? ""); length = (value ?? "").Length; } }
		public int Start => start + 1;
		public int Length => length;
		public int Count => Data.Units(start, length, unit == TextUnit.None ? TextUnit.Char : unit).Count;
		public Font2 Font => new Font2(Data.Font);
		public ParagraphFormat2 ParagraphFormat => new ParagraphFormat2(Data);
		public TextRange2 get_Characters(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Char);
		public TextRange2 get_Paragraphs(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Paragraph);
		public TextRange2 get_Runs(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Run);
		public TextRange2 get_Words(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Word);
		public TextRange2 get_Lines(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Line);
		public TextRange2 Item(int Index) => Sub(Index, 1, unit == TextUnit.None ? TextUnit.Char : unit);
		TextRange2 Sub(int s, int l, TextUnit u) { var r = Data.Range(start, length, s, l, u); return new TextRange2(Data, r.Item1, r.Item2, u); }
		public TextRange2 InsertAfter(string NewText = "") { Data.Replace(start + length, 0, NewText); return new TextRange2(Data, start + length, NewText.Length); }
		public TextRange2 InsertBefore(string NewText = "") { Data.Replace(start, 0, NewText); return new TextRange2(Data, start, NewText.Length); }
		public void Delete() { Data.Replace(start, length, ""); length = 0; }
		public void Select() { Data.SelectText?.Invoke(start, length); }
		public IEnumerator GetEnumerator()
		{
			foreach (var r in Data.Units(start, length, unit == TextUnit.None ? TextUnit.Char : unit)) yield return new TextRange2(Data, r.Item1, r.Item2, TextUnit.None);
		}
	}

	public class Font2
	{
		internal readonly FontData D;
		internal Font2(FontData d) { D = d; }
		public string Name { get { return D.Name; } set { D.Name = value; } }
		public string NameFarEast { get { return D.NameFarEast; } set { D.NameFarEast = value; } }
		public string NameAscii { get { return D.NameAscii; } set { D.NameAscii = value; } }
		public string NameComplexScript { get { return D.NameComplexScript; } set { D.NameComplexScript = value; } }
		public string NameOther { get { return D.NameOther; } set { D.NameOther = value; } }
		public float Size { get { return D.Size; } set { D.Size = value; } }
		public MsoTriState Bold { get { return D.Bold; } set { D.Bold = value; } }
		public MsoTriState Italic { get { return D.Italic; } set { D.Italic = value; } }
		public FillFormat Fill => D.Fill;
		public LineFormat Line => D.Outline;
	}

	public class ParagraphFormat2
	{
		readonly TextData D;
		internal ParagraphFormat2(TextData d) { D = d; }
		public MsoParagraphAlignment Alignment { get { return (MsoParagraphAlignment)D.Alignment; } set { D.Alignment = (int)value; } }
		public float SpaceWithin { get { return D.SpaceWithin; } set { D.SpaceWithin = value; } }
		public float SpaceBefore { get { return D.SpaceBefore; } set { D.SpaceBefore = value; } }
		public float SpaceAfter { get { return D.SpaceAfter; } set { D.SpaceAfter = value; } }
		public MsoTriState LineRuleWithin { get { return D.LineRuleWithin; } set { D.LineRuleWithin = value; } }
		public MsoTriState LineRuleBefore { get { return D.LineRuleBefore; } set { D.LineRuleBefore = value; } }
		public MsoTriState LineRuleAfter { get { return D.LineRuleAfter; } set { D.LineRuleAfter = value; } }
		public MsoTriState WordWrap { get { return D.WordWrap; } set { D.WordWrap = value; } }
	}
}
