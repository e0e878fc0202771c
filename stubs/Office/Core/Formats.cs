// Stands in for the Office shared object model (Microsoft.Office.Core): colours, fills, lines, gradient stops and picture effects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
	public class ColorFormat
	{
		int _rgb;
		MsoThemeColorIndex _theme;
		public object Parent { get; internal set; }
		public MsoColorType Type { get; set; } = MsoColorType.msoColorTypeRGB;
		/// <summary>Office keeps colours as 0x00BBGGRR.</summary>
		public int RGB { get { return _rgb; } set { _rgb = value & 0xFFFFFF; _theme = MsoThemeColorIndex.msoNotThemeColor; Type = MsoColorType.msoColorTypeRGB; } }
		public MsoThemeColorIndex ObjectThemeColor
		{
			get { return _theme; }
			set { _theme = value; Type = value > 0 ? MsoColorType.msoColorTypeScheme : MsoColorType.msoColorTypeRGB; if (value > 0) _rgb = StandIn.Util.ThemeRgb((int)value); }
		}
		public float Brightness { get; set; }
		public float TintAndShade { get; set; }
		internal void CopyFrom(ColorFormat o) { _rgb = o._rgb; _theme = o._theme; Type = o.Type; Brightness = o.Brightness; TintAndShade = o.TintAndShade; }
	}

	public class GradientStop
	{
		public ColorFormat Color { get; } = new ColorFormat();
		public float Position { get; set; }
		public float Transparency { get; set; }
	}

	public class GradientStops : IEnumerable
	{
		internal readonly List<GradientStop> Items = new List<GradientStop>();
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public GradientStop this[int Index] => Items[Index - 1];
		/// <summary>The stops stay in order of position, as PowerPoint reads them back, so Index does not place the new stop.</summary>
		public void Insert(int RGB, float Position, float Transparency = 0, int Index = -1)
		{
			var s = new GradientStop { Position = Position, Transparency = Transparency };
			s.Color.RGB = RGB;
			Items.Insert(Items.FindLastIndex(x => x.Position <= Position) + 1, s);
		}
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class EffectParameter
	{
		public string Name { get; internal set; }
		public object Value { get; set; }
	}

	public class EffectParameters : IEnumerable
	{
		internal readonly List<EffectParameter> Items = new List<EffectParameter>();
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public EffectParameter this[object Index] => Index is string n ? Items.Find(p => p.Name == n) : Items[Convert.ToInt32(Index) - 1];
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class PictureEffect
	{
		public MsoPictureEffectType Type { get; internal set; }
		public EffectParameters EffectParameters { get; } = new EffectParameters();
	}

	public class PictureEffects : IEnumerable
	{
		internal readonly List<PictureEffect> Items = new List<PictureEffect>();
		public int Count => Items.Count;
		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public PictureEffect this[int Index] => Items[Index - 1];
		public PictureEffect Insert(MsoPictureEffectType EffectType, int Position = -1)
		{
			var e = new PictureEffect { Type = EffectType };
			// each effect has one main parameter (blur radius, brightness ...), starting at 0
			e.EffectParameters.Items.Add(new EffectParameter { Name = EffectType.ToString(), Value = 0f });
			if (EffectType == MsoPictureEffectType.msoEffectBrightnessContrast) e.EffectParameters.Items.Add(new EffectParameter { Name = "Contrast", Value = 0f });
			if (Position < 1 || Position > Items.Count) Items.Add(e); else Items.Insert(Position - 1, e);
			return e;
		}
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class FillFormat
	{
		internal ColorFormat fore, back;
		internal object owner;
		public FillFormat() { fore = MakeColor(); back = MakeColor(); back.RGB = 0xFFFFFF; }
		internal virtual ColorFormat MakeColor() => new ColorFormat();
		public object Parent => owner;
		public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
		public MsoFillType Type { get; set; } = MsoFillType.msoFillSolid;
		public ColorFormat ForeColor { get { return fore; } set { fore.CopyFrom(value); } }
		public ColorFormat BackColor { get { return back; } set { back.CopyFrom(value); } }
		public float Transparency { get; set; }
		public MsoGradientStyle GradientStyle { get; internal set; } = MsoGradientStyle.msoGradientMixed;
		public float GradientAngle { get; set; }
		public GradientStops GradientStops { get; } = new GradientStops();
		public PictureEffects PictureEffects { get; } = new PictureEffects();
		public MsoTriState TextureTile { get; set; } = MsoTriState.msoFalse;
		public MsoTriState RotateWithObject { get; set; } = MsoTriState.msoTrue;
		/// <summary>Bytes of the picture a picture fill shows (UserPicture).</summary>
		internal byte[] PictureData;
		public void Solid() { Type = MsoFillType.msoFillSolid; Visible = MsoTriState.msoTrue; }
		public void UserPicture(string PictureFile)
		{
			PictureData = System.IO.File.ReadAllBytes(PictureFile);
			Type = MsoFillType.msoFillPicture; Visible = MsoTriState.msoTrue;
		}
		/// <summary>
		/// Variant is ignored here; in Office it picks one of the style's variants.
		/// </summary>
		public void TwoColorGradient(MsoGradientStyle Style, int Variant)
		{
			Type = MsoFillType.msoFillGradient; Visible = MsoTriState.msoTrue; GradientStyle = Style;
			GradientStops.Items.Clear();
			GradientStops.Insert(fore.RGB, 0); GradientStops.Insert(back.RGB, 1);
		}
		/// <summary>
		/// Degree is ignored and the back colour becomes the second stop; in Office the second
		/// colour comes from the fore colour darkened or lightened by Degree, from 0 to 1.
		/// </summary>
		public void OneColorGradient(MsoGradientStyle Style, int Variant, float Degree) { TwoColorGradient(Style, Variant); }
	}

	public class LineFormat
	{
		internal ColorFormat fore, back;
		public LineFormat() { fore = MakeColor(); back = MakeColor(); }
		internal virtual ColorFormat MakeColor() => new ColorFormat();
		public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
		public ColorFormat ForeColor { get { return fore; } set { fore.CopyFrom(value); } }
		public ColorFormat BackColor { get { return back; } set { back.CopyFrom(value); } }
		public float Weight { get; set; } = 0.75f;
		public float Transparency { get; set; }
		public int DashStyle { get; set; } = 1;
	}
}
