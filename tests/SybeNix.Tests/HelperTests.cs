using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Helper.Export;
using SybeNix.Helper.Extend;
using SybeNix.Helper.Insert;
using Xunit;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Tests
{
	public class HelperTests
	{
		static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "helper-" + Guid.NewGuid().ToString("N") + ext);

		/// <summary>A deck of blank slides with the first one selected.</summary>
		static Presentation Deck(Application app, int slides)
		{
			var deck = app.Presentations.Add();
			for (int i = 1; i <= slides; i++) deck.Slides.Add(i, PpSlideLayout.ppLayoutBlank);
			deck.Slides[1].Select();
			return deck;
		}

		/// <summary>A one-slide .pptx holding a text box with the given name and text.</summary>
		static string Template(Application app, string name, string text)
		{
			var tpl = Deck(app, 1);
			var box = tpl.Slides[1].Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 300, 50);
			box.Name = name;
			box.TextFrame.TextRange.Text = text;
			string file = Temp(".pptx");
			tpl.SaveAs(file);
			tpl.Close();
			return file;
		}

		[Fact]
		public void PictureGoesCentredInsideANewSlideAfterTheSelection()
		{
			var app = new Application();
			var deck = Deck(app, 2);
			deck.PageSetup.FirstSlideNumber = 10;
			string png = Temp(".png");
			using (var bmp = new Bitmap(1000, 900)) bmp.Save(png, ImageFormat.Png);

			Assert.True(PictureInsert.InsertFromFile(app, png, true));

			Assert.Equal(3, deck.Slides.Count);
			var pic = deck.Slides[2].Shapes[1];
			Assert.Equal(MsoShapeType.msoPicture, pic.Type);
			Assert.InRange(pic.Top, 0, 540 - pic.Height);
			Assert.InRange(pic.Left, 0, 960 - pic.Width);
			Assert.Equal(480, pic.Left + pic.Width / 2, 1);
			Assert.Equal(270, pic.Top + pic.Height / 2, 1);
			Assert.Equal(1000.0 / 900, pic.Width / pic.Height, 2);
		}

		[Fact]
		public void GvmlClipAndIconArePastedAsTheirShapes()
		{
			var app = new Application();
			var deck = Deck(app, 1);
			var src = deck.Slides[1].Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 800, 400);
			src.Name = "Clip";
			src.Copy();
			string gvml = Temp(".gvml");
			File.WriteAllBytes(gvml, Clipboard.GetDataObject().GetClipboardShapeData().ToArray());
			src.Delete();

			Assert.True(ClipboardInsert.InsertFromFile(app, gvml, false));
			Assert.True(ClipboardInsert.InsertFromFile1(app, gvml, true, false));

			var shapes = deck.Slides[1].Shapes;
			Assert.Equal(2, shapes.Count);
			Assert.Equal("Clip", shapes[1].Name);
			Assert.Equal("Clip", shapes[2].Name);
			Assert.Equal(800, shapes[1].Width, 1);
			var icon = shapes[2];
			Assert.Equal(135, icon.Width, 1);
			Assert.Equal(67.5, icon.Height, 1);
			Assert.Equal(480, icon.Left + icon.Width / 2, 1);
			Assert.Equal(270, icon.Top + icon.Height / 2, 1);
		}

		[Fact]
		public void InsertCommPutsTheTemplatePageAfterTheCurrentSlideWithItsText()
		{
			var app = new Application();
			string file = Template(app, "Text0", "placeholder");
			var deck = Deck(app, 2);

			new MyAddin.OnePageInsert().InsertPPt(app, file, false);
			Assert.True(ClipboardInsert.InsertTxt3(app, file, "Hello"));

			Assert.Equal(3, deck.Slides.Count);
			Assert.Equal("Hello", deck.Slides[2].Shapes["Text0"].TextFrame.TextRange.Text);
			Assert.Equal(0, deck.Slides[1].Shapes.Count + deck.Slides[3].Shapes.Count);
			Assert.True(File.Exists(file));
			Assert.Equal(1, app.Presentations.Count);
		}

		[Fact]
		public void ReplaceInsertCommReplacesTheSelectedText()
		{
			var app = new Application();
			var deck = Deck(app, 1);
			var box = deck.Slides[1].Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 10, 300, 50);
			box.TextFrame.TextRange.Text = "Hello there";
			box.TextFrame.TextRange.Characters(1, 5).Select();

			Assert.True(ClipboardInsert.InsertTxt2(app, "", "World"));

			Assert.Equal("World there", box.TextFrame.TextRange.Text);
		}

		[Fact]
		public void NewPptFileOpensTheTemplateAsANewUntitledDeck()
		{
			var app = new Application();
			string file = Template(app, "Title", "Plan");

			var deck = app.NewPPTFile(file);

			Assert.Same(deck, app.ActivePresentation);
			Assert.Equal("Plan", deck.Slides[1].Shapes["Title"].TextFrame.TextRange.Text);
			Assert.NotEqual(Path.GetFileName(file), deck.Name);
			Assert.True(File.Exists(file));
			Assert.Null(app.NewPPTFile(Temp(".pptx")));
		}

		[Fact]
		public void PdfButtonWritesTheFileNamedInItsSaveDialog()
		{
			var app = new Application();
			var deck = Deck(app, 2);
			string pdf = Temp(".pdf"), offered = null;
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault();
				if (dialog == null) return;
				timer.Stop();
				var controls = Controls(dialog).ToList();
				var name = controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".pdf"));
				offered = name.Text;
				name.Text = pdf;
				controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
			timer.Start();

			new ExportPwdPpt().PwdPPTClick(app);

			Assert.Equal(deck.Name + ".pdf", offered);
			Assert.StartsWith("%PDF", File.ReadAllText(pdf));
		}

		static IEnumerable<Control> Controls(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (var k in Controls(c)) yield return k;
			}
		}
	}
}
