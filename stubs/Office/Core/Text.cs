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
		/// <summary>
		/// Every range shares the one font of the whole text, so setting it on a sub-range changes
		/// all of it; in Office a range's Font applies only to that range.
		/// </summary>
		public Font2 Font => new Font2(Data.Font);
		public TextRange2 get_Characters(int Start = -1, int Length = -1) => Sub(Start, Length, TextUnit.Char);
		public TextRange2 Item(int Index) => Sub(Index, 1, unit == TextUnit.None ? TextUnit.Char : unit);
		TextRange2 Sub(int s, int l, TextUnit u) { var r = Data.Range(start, length, s, l, u); return new TextRange2(Data, r.Item1, r.Item2, u); }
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
		public float Size { get { return D.Size; } set { D.Size = value; } }
		public MsoTriState Bold { get { return D.Bold; } set { D.Bold = value; } }
		public FillFormat Fill => D.Fill;
	}
}
