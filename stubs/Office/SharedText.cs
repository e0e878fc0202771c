// Stands in for the Office object model: the text store that PowerPoint's TextRange and Office's TextRange2 both show.
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.StandIn
{
	internal enum TextUnit { None, Char, Word, Run, Line, Paragraph }

	/// <summary>One font for a whole text frame: the stand-in keeps no runs of differing formats.</summary>
	internal class FontData
	{
		public string Name = "Calibri", NameFarEast = "", NameAscii = "Calibri", NameComplexScript = "", NameOther = "Calibri";
		public float Size = 18;
		public MsoTriState Bold = MsoTriState.msoFalse, Italic = MsoTriState.msoFalse, Underline = MsoTriState.msoFalse;
		public readonly FillFormat Fill = new TextFill();
		/// <summary>The font colour is the text fill's colour.</summary>
		public Microsoft.Office.Interop.PowerPoint.ColorFormat Color => (Microsoft.Office.Interop.PowerPoint.ColorFormat)Fill.ForeColor;
		class TextFill : FillFormat { internal override ColorFormat MakeColor() => new Microsoft.Office.Interop.PowerPoint.ColorFormat(); }
	}

	internal class TextData
	{
		public object Owner;
		public string Text = "";
		public readonly FontData Font = new FontData();
		public int AutoSize, Alignment = 1, Bullet;
		public MsoTriState WordWrap = MsoTriState.msoTrue, LineRuleWithin = MsoTriState.msoTrue, LineRuleBefore = MsoTriState.msoFalse, LineRuleAfter = MsoTriState.msoFalse;
		public MsoTextOrientation Orientation = MsoTextOrientation.msoTextOrientationHorizontal;
		public float SpaceWithin = 1, SpaceBefore, SpaceAfter;
		public readonly float[] Margins = { 7.2f, 3.6f, 7.2f, 3.6f };

		public void CopyTo(TextData d)
		{
			d.Text = Text; d.AutoSize = AutoSize; d.Alignment = Alignment; d.Bullet = Bullet; d.WordWrap = WordWrap; d.Orientation = Orientation;
			d.SpaceWithin = SpaceWithin; d.SpaceBefore = SpaceBefore; d.SpaceAfter = SpaceAfter;
			d.LineRuleWithin = LineRuleWithin; d.LineRuleBefore = LineRuleBefore; d.LineRuleAfter = LineRuleAfter;
			Array.Copy(Margins, d.Margins, 4);
			var f = d.Font; f.Name = Font.Name; f.NameFarEast = Font.NameFarEast; f.NameAscii = Font.NameAscii; f.NameComplexScript = Font.NameComplexScript; f.NameOther = Font.NameOther;
			f.Size = Font.Size; f.Bold = Font.Bold; f.Italic = Font.Italic; f.Underline = Font.Underline;
			f.Fill.Visible = Font.Fill.Visible; f.Fill.Type = Font.Fill.Type; f.Fill.Transparency = Font.Fill.Transparency; f.Fill.fore.CopyFrom(Font.Fill.fore);
		}

		public void Replace(int start, int length, string s)
		{
			start = Math.Max(0, Math.Min(start, Text.Length));
			length = Math.Max(0, Math.Min(length, Text.Length - start));
			Text = Text.Substring(0, start) + s + Text.Substring(start + length);
		}

		/// <summary>The pieces of unit kind inside [start, start+length) as (start, length).</summary>
		public List<Tuple<int, int>> Units(int start, int length, TextUnit unit)
		{
			var list = new List<Tuple<int, int>>();
			int end = start + length;
			// A Run is the whole range as one piece, since formats are kept per frame; Office
			// gives one run per stretch of like formatting.
			if (unit == TextUnit.Run || unit == TextUnit.None) { if (length > 0) list.Add(Tuple.Create(start, length)); return list; }
			int i = start;
			while (i < end)
			{
				int j = i;
				if (unit == TextUnit.Char) j = i + 1;
				else if (unit == TextUnit.Word) { while (j < end && !char.IsWhiteSpace(Text[j])) j++; while (j < end && Text[j] == ' ') j++; if (j == i) j++; }
				else { while (j < end && Text[j] != '\r' && Text[j] != '\n' && Text[j] != '\v') j++; if (j < end) j++; }
				list.Add(Tuple.Create(i, j - i));
				i = j;
			}
			return list;
		}

		/// <summary>Office's Characters(Start, Length) etc. inside a range: 1-based, -1 meaning all.</summary>
		public Tuple<int, int> Range(int start, int length, int s, int l, TextUnit unit)
		{
			if (s <= 0 && l < 0) return Tuple.Create(start, length);
			var units = Units(start, length, unit);
			if (s < 1) s = 1;
			if (s > units.Count) return Tuple.Create(start + length, 0);
			int last = l < 0 ? units.Count : Math.Min(units.Count, s + l - 1);
			if (last < s) return Tuple.Create(units[s - 1].Item1, 0);
			return Tuple.Create(units[s - 1].Item1, units[last - 1].Item1 + units[last - 1].Item2 - units[s - 1].Item1);
		}
	}

	internal static class Util
	{
		// Office's default theme colours (dk1, lt1, dk2, lt2, accent1-6, hlink, folHlink) as 0xRRGGBB.
		internal static readonly int[] DefaultTheme = { 0x000000, 0xFFFFFF, 0x44546A, 0xE7E6E6, 0x4472C4, 0xED7D31, 0xA5A5A5, 0xFFC000, 0x5B9BD5, 0x70AD47, 0x0563C1, 0x954F72 };
		internal static int ThemeRgb(int index) { if (index > 12) index -= 12; return ToBgr(DefaultTheme[Math.Max(1, Math.Min(12, index)) - 1]); }
		internal static int ToBgr(int rgb) => ((rgb & 0xFF) << 16) | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF);
	}
}
