using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Helper.Extend;
using SybeNix.Helper.Insert;
using Xunit;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Tests
{
	public class HelperTests
	{
		/// <summary>
		/// A fresh name for each call, so tests never share a file; the name alone is returned and
		/// nothing is created.
		/// </summary>
		static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "helper-" + Guid.NewGuid().ToString("N") + ext);

		/// <summary>A deck of blank slides with the first one selected.</summary>
		static Presentation Deck(Application app, int slides)
		{
			var deck = app.Presentations.Add();
			for (int i = 1; i <= slides; i++) deck.Slides.Add(i, PpSlideLayout.ppLayoutBlank);
			deck.Slides[1].Select();
			return deck;
		}

		// The ribbon's pictures go onto the slide in view (ResourceJobsTests); this is the new-slide case.
		[Fact]
		public void PictureGoesCentredInsideANewSlideAfterTheSelection()
		{
			var app = new Application();
			var deck = Deck(app, 2);
			// Numbering starts at 10, so displayed numbers differ from indexes; the new slide is
			// still expected at index 2, right after the selected first slide.
			deck.PageSetup.FirstSlideNumber = 10;
			string png = Temp(".png");
			using (var bmp = new Bitmap(1000, 900)) bmp.Save(png, ImageFormat.Png);

			Assert.True(PictureInsert.InsertFromFile(app, png, true));

			Assert.Equal(3, deck.Slides.Count);
			var pic = deck.Slides[2].Shapes[1];
			Assert.Equal(MsoShapeType.msoPicture, pic.Type);
			// The picture must fit inside the 960 by 540 slide and be centred on (480, 270),
			// keeping the bitmap's 1000:900 ratio.
			Assert.InRange(pic.Top, 0, 540 - pic.Height);
			Assert.InRange(pic.Left, 0, 960 - pic.Width);
			Assert.Equal(480, pic.Left + pic.Width / 2, 1);
			Assert.Equal(270, pic.Top + pic.Height / 2, 1);
			Assert.Equal(1000.0 / 900, pic.Width / pic.Height, 2);
		}

		[Fact]
		public void NewPptFileOfAMissingFileIsNull()
		{
			// Asking for a path that does not exist gives null.
			Assert.Null(new Application().NewPPTFile(Temp(".pptx")));
		}
	}
}
