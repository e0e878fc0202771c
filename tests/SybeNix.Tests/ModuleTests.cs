using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using SybeNix.Module;
using SybeNix.Module.Enum;
using SybeNix.Module.SmartArt;
using SybeNix.Module.SmartArt.Bind;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Tests
{
	public class ModuleTests
	{
		static PowerPoint.Slide NewSlide()
		{
			var pres = new PowerPoint.Application().Presentations.Add();
			return pres.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutBlank);
		}

		/// <summary>
		/// A null shape gives a colour that no shape uses directly and that is only referred to by
		/// its Id, as the gradient does.
		/// </summary>
		static ColorBind Color(SmartArtGroup group, PowerPoint.Shape shape, OfficeColorEnum type, int rgb)
		{
			var color = new ColorBind(group) { ColorType = type, ThemeIndex = MsoThemeColorSchemeIndex.msoThemeAccent2, ColorRgb = rgb };
			if (shape != null) color.AddShape(shape, ColorFormatKind.Fill);
			group.AddColor(color);
			return color;
		}

		[Fact]
		public void ChartConfigSavedInAltTextIsEditedAndApplied()
		{
			var slide = NewSlide();
			var frame = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 40);
			var bar = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 10, 10);
			var label = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 320, 100, 60, 40);
			// Group items 1 to 3 are frame, bar and label, and the model is kept in the group's
			// alternative text.
			var group = slide.Shapes.Range(new[] { 1, 2, 3 }).Group();

			// The template: a bar that grows inside a frame, its theme colour and a percent label.
			var model = new SmartArtModel();
			model.Bind(group);
			var g = model.AddGroup();
			Color(g, bar, OfficeColorEnum.Theme, 0);
			var position = new PositionBind(g) { HorizontalAlignment = HorizontalAlignmentKind.Left, VerticalAlignment = VerticalAlignmentKind.Stretch };
			position.BindValueShape(bar);
			position.BindRelativeShape(frame);
			g.AddBind(position);
			var text = new TextBind(g);
			text.AddShape(label);
			g.AddBind(text);
			// Saving writes the model into the group's alternative text, which must then start
			// with "sybenix".
			Assert.True(model.SaveToShape());
			Assert.StartsWith("sybenix", group.AlternativeText);

			// The chart editor's edit: value 40 and a standard colour, applied and saved back.
			var loaded = SmartArtModel.FromShape(group);
			var lg = loaded.GetGroup(0);
			lg.Value = 40;
			lg.GetColor(0).ColorType = OfficeColorEnum.Standard;
			lg.GetColor(0).ColorRgb = 0x0000FF;
			// Apply changes the shapes. SaveToShape writes the edited model back, and the second
			// read below depends on it.
			loaded.Apply();
			Assert.True(loaded.SaveToShape());

			// Left and Stretch keep the frame's left and top; width is 40 % of the frame's 200 =
			// 80, and height stretches to the frame's 40.
			Assert.Equal(new[] { 100f, 100f, 80f, 40f }, new[] { bar.Left, bar.Top, bar.Width, bar.Height });
			Assert.Equal(0x0000FF, bar.Fill.ForeColor.RGB);
			Assert.Equal("40%", label.TextFrame.TextRange.Text);

			// Read back from the alternative text, so the value and colour are checked as stored,
			// not as held in memory.
			var again = SmartArtModel.FromShape(group).GetGroup(0);
			int rgb = -1;
			Assert.Equal(40, again.Value);
			Assert.True(again.GetColor(0).GetRgbColor(ref rgb));
			Assert.Equal(0x0000FF, rgb);
			Assert.Equal(1, (int)again.GetColor(0).ColorType); // code 1 = standard colour, as the editor sends it
		}

		[Fact]
		public void GradientBindSpreadsTheValueOverItsShapes()
		{
			var slide = NewSlide();
			for (int i = 0; i < 4; i++) slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 50 * i, 0, 40, 40);
			var group = slide.Shapes.Range(new[] { 1, 2, 3, 4 }).Group();
			var model = new SmartArtModel();
			model.Bind(group);
			var g = model.AddGroup();
			g.Value = 60;
			// Both colours are standard, so blue and white are stored as RGB and the theme index
			// is ignored.
			var gradient = new GradientBind(g) { ForeColorId = Color(g, null, OfficeColorEnum.Standard, 0x0000FF).Id, BackColorId = Color(g, null, OfficeColorEnum.Standard, 0xFFFFFF).Id };
			var stars = slide.Shapes[1].GroupItems;
			for (int i = 1; i <= 4; i++) gradient.AddShape(stars[i]);
			g.AddBind(gradient);

			model.Apply();

			// 60 % of four shapes: two full, the third split at 40 %, the fourth empty.
			Assert.Equal(new[] { 0x0000FF, 0x0000FF, 0xFFFFFF }, new[] { stars[1].Fill.ForeColor.RGB, stars[2].Fill.ForeColor.RGB, stars[4].Fill.ForeColor.RGB });
			Assert.Equal(MsoFillType.msoFillGradient, stars[3].Fill.Type);
			// The third shape's gradient must have a stop at 0.4 in the fore colour, marking where
			// the value ends inside it.
			Assert.Contains(stars[3].Fill.GradientStops.Cast<GradientStop>(), s => System.Math.Abs(s.Position - 0.4f) < 1e-4 && s.Color.RGB == 0x0000FF);
		}

		[Fact]
		public void ColorSchemeFileIsAppliedToTheTheme()
		{
			string file = Path.GetTempFileName();
			string slot(string name, string color) => $"<a:{name}>{color}</a:{name}>";
			// The hue is in 60000ths of a degree and saturation and lum are in 1000ths of a
			// percent, so accent2 is hsl(180°, 100 %, 50 %).
			File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><a:clrScheme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" name=\"Test\">"
				+ slot("dk1", "<a:sysClr val=\"windowText\" lastClr=\"000000\"/>") + slot("lt1", "<a:sysClr val=\"window\" lastClr=\"FFFFFF\"/>")
				+ slot("dk2", "<a:srgbClr val=\"1F497D\"/>") + slot("lt2", "<a:srgbClr val=\"EEECE1\"/>")
				+ slot("accent1", "<a:srgbClr val=\"FF0000\"/>") + slot("accent2", "<a:hslClr hue=\"10800000\" sat=\"100000\" lum=\"50000\"/>")
				+ slot("accent3", "<a:srgbClr val=\"9BBB59\"/>") + slot("accent4", "<a:srgbClr val=\"8064A2\"/>") + slot("accent5", "<a:srgbClr val=\"4BACC6\"/>")
				+ slot("accent6", "<a:srgbClr val=\"F79646\"/>") + slot("hlink", "<a:srgbClr val=\"0000FF\"/>") + slot("folHlink", "<a:srgbClr val=\"800080\"/>") + "</a:clrScheme>");
			var theme = NewSlide().Parent.SlideMaster.Theme.ThemeColorScheme;

			OfficeColorSchemeModel.FromFilePath(file).Apply(theme);
			// The scheme is read and applied before the file goes.
			File.Delete(file);

			// Office keeps colours as 0x00BBGGRR.
			Assert.Equal(0x7D491F, theme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB);
			Assert.Equal(0x0000FF, theme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
			Assert.Equal(0xFFFF00, theme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB); // hsl(180°, 100 %, 50 %) is cyan
			// lt1 is a system colour, and its lastClr value FFFFFF is what the theme ends up with.
			Assert.Equal(0xFFFFFF, theme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB);
		}

		[Fact]
		public void ThemeColorAtBrightnessStep()
		{
			var pres = NewSlide().Parent;
			var scheme = pres.SlideMaster.Theme.ThemeColorScheme;
			// 0x0000FF is pure red in Office's BGR order.
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB = 0x0000FF;
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB = 0;
			int accent = 0, dark = 0;

			// The third argument is the brightness step, and the colour comes back through the ref
			// parameter.
			Assert.True(new ThemeColorHelper().GetColorSpace(pres.Application, (int)MsoThemeColorSchemeIndex.msoThemeAccent1, 1, ref accent));
			Assert.True(new ThemeColorHelper().GetColorSpace(pres.Application, (int)MsoThemeColorSchemeIndex.msoThemeDark1, 1, ref dark));

			Assert.Equal(0xD6D6FF, accent); // accents at step 1 have lightness 92 %: red becomes 255, 214, 214
			Assert.Equal(0x808080, dark); // dark slots at step 1 have lightness 50 %
		}
	}
}
