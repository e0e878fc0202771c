// Stands in for the Office shared object model (Microsoft.Office.Core): themes, SmartArt, shapes and command bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Core
{
	public class ThemeColor
	{
		internal ThemeColorScheme Owner;
		public MsoThemeColorSchemeIndex ThemeColorSchemeIndex { get; internal set; }
		public int RGB { get; set; }
		public object Parent => Owner;
	}

	public class ThemeColorScheme : IEnumerable
	{
		static readonly string[] Slots = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
		internal readonly List<ThemeColor> Items = new List<ThemeColor>();
		public ThemeColorScheme()
		{
			for (int i = 0; i < 12; i++) Items.Add(new ThemeColor { Owner = this, ThemeColorSchemeIndex = (MsoThemeColorSchemeIndex)(i + 1), RGB = Util.ToBgr(Util.DefaultTheme[i]) });
		}
		public string Name { get; set; } = "Office";
		public ThemeColor Colors(MsoThemeColorSchemeIndex Index) => Items[(int)Index - 1];
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
		/// <summary>Reads an a:clrScheme (alone or inside a theme file).</summary>
		public void Load(string FileName)
		{
			var root = XDocument.Load(FileName).Root;
			var scheme = root.Name.LocalName == "clrScheme" ? root : root.Descendants().First(e => e.Name.LocalName == "clrScheme");
			LoadXml(scheme);
		}
		internal void LoadXml(XElement scheme)
		{
			Name = (string)scheme.Attribute("name") ?? Name;
			for (int i = 0; i < 12; i++)
			{
				var slot = scheme.Elements().FirstOrDefault(e => e.Name.LocalName == Slots[i]);
				var c = slot?.Elements().FirstOrDefault();
				if (c == null) continue;
				string hex = (string)c.Attribute("val");
				if (c.Name.LocalName == "sysClr") hex = (string)c.Attribute("lastClr") ?? (hex == "window" ? "FFFFFF" : "000000");
				if (hex != null && hex.Length == 6) Items[i].RGB = Util.ToBgr(Convert.ToInt32(hex, 16));
			}
		}
		internal XElement ToXml()
		{
			XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main";
			return new XElement(a + "clrScheme", new XAttribute("name", Name),
				Items.Select((c, i) => new XElement(a + Slots[i], new XElement(a + "srgbClr", new XAttribute("val", Util.ToBgr(c.RGB).ToString("X6"))))));
		}
		public void Save(string FileName)
		{
			XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main";
			var x = ToXml();
			x.Add(new XAttribute(XNamespace.Xmlns + "a", a.NamespaceName));
			new XDocument(x).Save(FileName);
		}
	}

	public class ThemeFont
	{
		public string Name { get; set; }
	}

	public class ThemeFonts : IEnumerable
	{
		internal readonly ThemeFont[] Items = { new ThemeFont { Name = "Calibri" }, new ThemeFont { Name = "" }, new ThemeFont { Name = "" } };
		public int Count => Items.Length;
		public ThemeFont Item(MsoFontLanguageIndex Index) => Items[(int)Index - 1];
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class ThemeFontScheme
	{
		public ThemeFonts MajorFont { get; } = new ThemeFonts();
		public ThemeFonts MinorFont { get; } = new ThemeFonts();
		/// <summary>Reads an a:fontScheme (alone or inside a theme file).</summary>
		public void Load(string FileName)
		{
			var root = XDocument.Load(FileName).Root;
			LoadXml(root.Name.LocalName == "fontScheme" ? root : root.Descendants().First(e => e.Name.LocalName == "fontScheme"));
		}
		internal void LoadXml(XElement scheme)
		{
			foreach (var pair in new[] { Tuple.Create("majorFont", MajorFont), Tuple.Create("minorFont", MinorFont) })
			{
				var f = scheme.Elements().FirstOrDefault(e => e.Name.LocalName == pair.Item1);
				if (f == null) continue;
				string[] tags = { "latin", "cs", "ea" };
				for (int i = 0; i < 3; i++)
				{
					var t = f.Elements().FirstOrDefault(e => e.Name.LocalName == tags[i]);
					if (t != null) pair.Item2.Items[i].Name = (string)t.Attribute("typeface") ?? "";
				}
			}
		}
		internal XElement ToXml()
		{
			XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main";
			Func<string, ThemeFonts, XElement> f = (tag, fs) => new XElement(a + tag,
				new XElement(a + "latin", new XAttribute("typeface", fs.Items[0].Name ?? "")),
				new XElement(a + "ea", new XAttribute("typeface", fs.Items[2].Name ?? "")),
				new XElement(a + "cs", new XAttribute("typeface", fs.Items[1].Name ?? "")));
			return new XElement(a + "fontScheme", new XAttribute("name", "Office"), f("majorFont", MajorFont), f("minorFont", MinorFont));
		}
		public void Save(string FileName)
		{
			var x = ToXml();
			x.Add(new XAttribute(XNamespace.Xmlns + "a", "http://schemas.openxmlformats.org/drawingml/2006/main"));
			new XDocument(x).Save(FileName);
		}
	}

	public class OfficeTheme
	{
		public ThemeColorScheme ThemeColorScheme { get; } = new ThemeColorScheme();
		public ThemeFontScheme ThemeFontScheme { get; } = new ThemeFontScheme();
	}

	/// <summary>A shape inside SmartArt or a chart: fill, line and text only.</summary>
	public class Shape
	{
		internal readonly TextData Text = new TextData();
		public string Name { get; set; } = "";
		public MsoShapeType Type { get; internal set; } = MsoShapeType.msoAutoShape;
		public FillFormat Fill { get; } = new FillFormat();
		public LineFormat Line { get; } = new LineFormat();
		public TextFrame2 TextFrame2 => new TextFrame2(Text);
	}

	public class SmartArtNode
	{
		internal readonly Shape Shape = new Shape();
		public TextFrame2 TextFrame2 => Shape.TextFrame2;
		public IEnumerable Shapes => new[] { Shape };
	}

	public class SmartArtNodes : IEnumerable
	{
		internal readonly List<SmartArtNode> Items = new List<SmartArtNode>();
		public SmartArtNode Item(object Index) => Items[Convert.ToInt32(Index) - 1];
		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class SmartArt
	{
		public SmartArtNodes AllNodes { get; } = new SmartArtNodes();
	}

	/// <summary>The host's commands by Office id; the stand-in records what was run.</summary>
	public class CommandBars
	{
		internal readonly List<string> Executed = new List<string>();
		internal Action<string> OnExecute;
		public void ExecuteMso(string idMso) { Executed.Add(idMso); OnExecute?.Invoke(idMso); }
	}
}
