using Microsoft.Office.Core;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Event.Events;
using SybeNix.Helper.Extend;
using SybeNix.Module.Enum;
using SybeNix.Module.SmartArt;
using SybeNix.Module.SmartArt.Bind;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Tests
{
    /// <summary>
    /// The plugin jobs of ToolController's second part, each driven through the pipe as the
    /// companion's tool dialogs drive them, on a presentation of the test's own.
    /// </summary>
    public class PluginJobsTests
    {
        /// <summary>Sends a sync request; returns the add-in's answer (the first logged after it holding key).</summary>
        static JObject Ask(uint eventId, object data, string key)
        {
            long from = Companion.LogLength;
            Send(eventId, data);
            JObject answer = Companion.WaitForEvent(from, EventIds.EEventResponse, e => ((string)e["Data"]["ResponseMsg"] ?? "").Contains("\"" + key + "\""));
            return JObject.Parse((string)answer["Data"]["ResponseMsg"]);
        }

        static void Send(uint eventId, object data)
        {
            PowerPointHost.Send(new JObject { ["Msg"] = new JObject { ["EventId"] = eventId, ["Sync"] = true }, ["Data"] = JObject.FromObject(data) }.ToString(Formatting.None));
        }

        /// <summary>A new active presentation of blank slides, built on the host's thread.</summary>
        static PowerPoint.Presentation Deck(int slides, Action<PowerPoint.Presentation> build = null)
        {
            PowerPoint.Presentation deck = null;
            PowerPointHost.WaitForEvent(EventIds.EEventConnected);
            PowerPointHost.Do(() =>
            {
                deck = PowerPointHost.Application.Presentations.Add();
                for (int i = 1; i <= slides; i++)
                    deck.Slides.Add(i, PowerPoint.PpSlideLayout.ppLayoutBlank);
                build?.Invoke(deck);
            });
            return deck;
        }

        static PowerPoint.Shape Box(PowerPoint.Slide slide, string name, float left, string text = null)
        {
            PowerPoint.Shape shape = text == null
                ? slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, left, 100, 100, 50)
                : slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, 100, 300, 50);
            shape.Name = name;
            if (text != null)
                shape.TextFrame.TextRange.Text = text;
            return shape;
        }

        static string[] Names(PowerPoint.Slide slide)
        {
            string[] names = null;
            PowerPointHost.Do(() => names = slide.Shapes.Cast<PowerPoint.Shape>().Select(s => s.Name).ToArray());
            return names;
        }

        [Fact]
        public void SlimmingCountsThenRemovesByItsFlags()
        {
            PowerPoint.Presentation deck = Deck(2, d =>
            {
                PowerPoint.Slide slide = d.Slides[1];
                slide.TimeLine.MainSequence.AddEffect(Box(slide, "Kept", 10));
                Box(slide, "Hidden", 200).Visible = MsoTriState.msoFalse;
                Box(slide, "Outside", 5000);
                slide.Comments.Add(0, 0, "A", "A", "check");
                slide.SetRemark("speaker notes");
                Box(d.Slides[2], "Outside2", -900);
            });
            JObject counts = Ask(EventIds.EEventExportZipPptInit, new { id = 1 }, "fileName");
            Assert.Equal(new[] { 1, 1, 1, 1, 2 }, new[] { "anmitNum", "postilNum", "noDisCommNum", "remarkNum", "slideOutNum" }.Select(k => (int)counts[k]));
            // Only layouts no slide uses are counted.
            int layouts = 0;
            PowerPointHost.Do(() => layouts = deck.SlideMaster.CustomLayouts.Count - 1);
            Assert.Equal(layouts, (int)counts["noLayoutNum"]);

            // Everything but the notes, on slide 1 only ("2" left out).
            JObject gone = Ask(EventIds.EEventExportZipPpt, new { Anmit = true, Postil = true, NoDisComm = true, Remark = false, SlideOutComm = true, NoLayout = true, nSlideRange = 3, strSlideNo = "2", bContain = false }, "optiNum");
            Assert.Equal(1, (int)gone["slideOutNum"]);
            Assert.Equal(4 + layouts, (int)gone["optiNum"]);
            Assert.Equal(new[] { "Kept" }, Names(deck.Slides[1]));
            Assert.Equal(new[] { "Outside2" }, Names(deck.Slides[2]));
            PowerPointHost.Do(() =>
            {
                Assert.Equal(0, deck.Slides[1].TimeLine.MainSequence.Count + deck.Slides[1].Comments.Count);
                Assert.Equal("speaker notes", deck.Slides[1].GetRemark());
                Assert.Equal(1, deck.SlideMaster.CustomLayouts.Count);
                deck.Close();
            });
        }

        [Fact]
        public void PictureCompressionWritesASmallerCopy()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "plugin-" + Guid.NewGuid())).FullName;
            string photo = Path.Combine(dir, "photo.png");
            Random random = new Random(1);
            using (Bitmap bitmap = new Bitmap(700, 500))
            {
                for (int x = 0; x < 700; x++)
                    for (int y = 0; y < 500; y++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                bitmap.Save(photo);
            }
            PowerPoint.Presentation deck = Deck(1, d => d.Slides[1].Shapes.AddPicture(photo, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0));
            string copy = Path.Combine(dir, "small.pptx");

            Assert.Equal(0, (int)Ask(EventIds.EEventExportZipPicComp, new { quality = 50, strPath = copy }, "nRet")["nRet"]);
            Assert.InRange(new FileInfo(copy).Length, 1, new FileInfo(photo).Length / 2);
            // A copy that cannot be written answers 1.
            Assert.Equal(1, (int)Ask(EventIds.EEventExportZipPicComp, new { quality = 50, strPath = "" }, "nRet")["nRet"]);
            PowerPointHost.Do(() => deck.Close());
        }

        [Fact]
        public void ExportWritesPicturesAndAnImageOnlyCopy()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "plugin-" + Guid.NewGuid())).FullName;
            PowerPoint.Presentation deck = Deck(3, d => Box(d.Slides[2], "Text", 10, "two"));
            Assert.StartsWith("Presentation", (string)Ask(EventIds.EEventExportPicInit, new { id = 1 }, "slideName")["slideName"]);

            // "1,3:3" names slides 1 and 3; the pictures go into a folder named after the file.
            Ask(EventIds.EEventExportPic, new { picWidth = 320, picPath = Path.Combine(dir, "pic.png"), nSlideRange = 3, strSlideNo = "1,3:3", bContain = true }, "nRet");
            Assert.Equal(new[] { "pic1.png", "pic3.png" }, Directory.GetFiles(Path.Combine(dir, "pic")).Select(Path.GetFileName).OrderBy(n => n));
            using (Image picture = Image.FromFile(Path.Combine(dir, "pic", "pic3.png")))
                Assert.Equal(new Size(320, 180), picture.Size);

            // The copy keeps slide 2 only, as a picture on its background and no shapes.
            string copy = Path.Combine(dir, "images.pptx");
            Assert.Equal(0, (int)Ask(EventIds.EEventExportAllPpt, new { path = copy, slideType = 3, slideNO = "1,3", bContain = false }, "nRet")["nRet"]);
            PowerPointHost.Do(() =>
            {
                PowerPoint.Presentation images = PowerPointHost.Application.Presentations.Open(copy, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Assert.Equal(1, images.Slides.Count);
                Assert.Equal(0, images.Slides[1].Shapes.Count);
                Assert.Equal(MsoFillType.msoFillPicture, images.Slides[1].Background.Fill.Type);
                images.Close();
            });

            // The video of the deck, made by the host in the background.
            Assert.StartsWith("Presentation", (string)Ask(EventIds.EEventExportAllPptInit, new { id = 1 }, "slideName")["slideName"]);
            Assert.StartsWith("Presentation", (string)Ask(EventIds.EEventExportVideoInit, new { id = 1 }, "slideName")["slideName"]);
            string video = Path.Combine(dir, "deck.mp4");
            Ask(EventIds.EEventExportVideo, new { path = video, btime = false, nHigh = 360, nFrame = 24, nQuali = 60, nPageSec = 2 }, "nRet");
            Assert.True(new FileInfo(video).Length > 0);
            PowerPointHost.Do(() => deck.Close());
        }

        [Fact]
        public void UnifyFontAndParagraphsAnswerAndApply()
        {
            PowerPoint.Presentation deck = Deck(2, d =>
            {
                Box(d.Slides[1], "One", 10, "标题 Title");
                Box(d.Slides[2], "Two", 10, "正文 Body").TextFrame.TextRange.ParagraphFormat.SpaceAfter = 12;
                ThemeFonts major = d.SlideMaster.Theme.ThemeFontScheme.MajorFont;
                major.Item(MsoFontLanguageIndex.msoThemeLatin).Name = "Calibri Light";
                major.Item(MsoFontLanguageIndex.msoThemeEastAsian).Name = "SimHei";
            });
            // The Chinese font of the theme is its East Asian one.
            JObject fonts = Ask(EventIds.EEventUnfiyFontInit, new { id = 1 }, "cnFontName");
            Assert.Equal("SimHei", (string)fonts["cnFontName"]);
            Assert.Equal("Calibri", (string)fonts["enFontName"]);
            Assert.NotEmpty(fonts["fontNames"]);

            Assert.Equal(0, (int)Ask(EventIds.EEventUnifyFont, new { bSelCnFont = 1, bSelEnFont = 1, strCnFontName = "KaiTi", strEnFontName = "Georgia", nSlideRange = 1, bTheme = 1 }, "code")["code"]);
            // With no Latin font chosen, Latin text keeps its font.
            Assert.Equal(0, (int)Ask(EventIds.EEventUnifyFont, new { bSelCnFont = 1, bSelEnFont = 0, strCnFontName = "SimSun", strEnFontName = "", nSlideRange = 1, bTheme = 1 }, "code")["code"]);
            JObject spacing = Ask(EventIds.EEventUnfiyParagInit, new { id = 1 }, "spWithIn");
            Assert.Equal(0f, (float)spacing["spAfter"]);
            Assert.Equal(0, (int)Ask(EventIds.EEventUnfiyParag, new { rowledge = 1.5, DisAfter = 10, DisBefore = 4, nSlideRange = 3, strSlideNo = "2", bContain = true }, "nRet")["nRet"]);
            PowerPointHost.Do(() =>
            {
                Assert.Equal("SimSun", deck.SlideMaster.Theme.ThemeFontScheme.MinorFont.Item(MsoFontLanguageIndex.msoThemeEastAsian).Name);
                Assert.Equal(new[] { "SimSun", "Georgia" }, new[] { deck.Slides[1].Shapes[1].TextFrame.TextRange.Font.NameFarEast, deck.Slides[1].Shapes[1].TextFrame.TextRange.Font.NameAscii });
                PowerPoint.ParagraphFormat one = deck.Slides[1].Shapes[1].TextFrame.TextRange.ParagraphFormat;
                PowerPoint.ParagraphFormat two = deck.Slides[2].Shapes[1].TextFrame.TextRange.ParagraphFormat;
                Assert.Equal(new[] { 1.5f, 4f, 10f }, new[] { two.SpaceWithin, two.SpaceBefore, two.SpaceAfter });
                Assert.Equal(0f, one.SpaceAfter);
                deck.Close();
            });
        }

        [Fact]
        public void UnifyColoursListsChangesAndLocates()
        {
            const int red = 0x1020E0;
            PowerPoint.Presentation deck = Deck(2, d => Box(d.Slides[2], "Red", 10).Fill.ForeColor.RGB = red);
            long from = Companion.LogLength;
            int[] theme = Ask(EventIds.EEventUnifyColorInit, new { id = 1 }, "colors")["colors"].ToObject<int[]>();
            Assert.Equal(10, theme.Length);
            JObject found = Companion.WaitForEvent(from, EventIds.EEventUnifyColorNotify);
            Assert.Contains(found["Data"]["colorInfos"], c => (int)c["colorValue"] == red && (string)c["colorItems"][0]["strname"] == "Red");

            // The kind switches filter in every range: without fills the red fill is not listed.
            from = Companion.LogLength;
            Ask(EventIds.EEventUnfiyColor, new { bfill = false, nSlideRange = 1 }, "id");
            Assert.DoesNotContain(Companion.WaitForEvent(from, EventIds.EEventUnifyColorNotify)["Data"]["colorInfos"], c => (int)c["colorValue"] == red);

            Ask(EventIds.EEventUnifyColorInit, new { id = 1 }, "colors");
            Assert.Equal(0, (int)Ask(EventIds.EEventUnifyColorProPos, new { nSlideNo = 2, nType = 0, nColor = red }, "code")["code"]);
            PowerPointHost.Do(() => Assert.Equal("Red", deck.Windows[1].Selection.ShapeRange[1].Name));
            Ask(EventIds.EEventUnifyColorNotify, new { colorInfos = new[] { new { colorValue = red, nNewColorValue = theme[5], colorItems = new[] { new { colorType = 0, strname = "Red", nSlideIndex = 2, colorValue = red } } } } }, "id");
            PowerPointHost.Do(() =>
            {
                PowerPoint.ColorFormat fill = deck.Slides[2].Shapes[1].Fill.ForeColor;
                Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent2, fill.ObjectThemeColor);
                deck.Close();
            });
        }

        [Fact]
        public void DocumentCheckReportsAndOptimises()
        {
            PowerPoint.Presentation deck = Deck(2, d =>
            {
                Box(d.Slides[1], "Plain", 10, "plain").TextFrame.TextRange.Font.Color.RGB = 0x1020E0;
                Box(d.Slides[2], "Spaced", 10, "spaced").TextFrame.TextRange.ParagraphFormat.SpaceAfter = 20;
            });
            long from = Companion.LogLength;
            JObject init = Ask(EventIds.EEventDocCheckInit, new { paraInfo = new { nHandJu = 1, nDuanJu1 = 0, nDuanJu2 = 0 }, fontInfo = new { strcnFontName = "SimHei", strenFontName = "Arial" } }, "strpicPath");
            Assert.EndsWith(".png", (string)init["strpicPath"]);
            int spaced = 0;
            PowerPointHost.Do(() => spaced = deck.Slides[2].SlideID);
            JObject paragraphs = Companion.WaitForEvent(from, EventIds.EEventDocCheckPara);
            Assert.Equal(new[] { spaced }, paragraphs["Data"]["slidesData"].Select(s => (int)s["nSlideID"]));
            Assert.Equal(2, (int)Companion.WaitForEvent(from, EventIds.EEventDocCheckFont)["Data"]["nGradeNum"]);
            Companion.WaitForEvent(from, EventIds.EEventDocCheckFinish);

            JObject fixedSpacing = Ask(EventIds.EEventDocOptiPara, new { tagSlideDatas = new[] { new { nSlideID = spaced, paraInfo = new { nHandJu = 1, nDuanJu1 = 0, nDuanJu2 = 0 } } } }, "nGradeNum");
            Assert.Equal(14, (int)fixedSpacing["nGradeNum"]);
            PowerPointHost.Do(() => Assert.Equal(0f, deck.Slides[2].Shapes[1].TextFrame.TextRange.ParagraphFormat.SpaceAfter));

            // Slide 1's text takes the font chosen in the dialog, and its red moves to a theme colour.
            int plain = 0, plainShape = 0;
            PowerPointHost.Do(() => { plain = deck.Slides[1].SlideID; plainShape = deck.Slides[1].Shapes[1].Id; });
            JObject fixedFont = Ask(EventIds.EEventDocOptiFont, new { tagSlideDatas = new[] { new { nSlideID = plain, tagEleDatas = new[] { new { nEleID = plainShape, strCnFontName = "KaiTi", strEnFontName = "Georgia" } } } } }, "nGradeNum");
            Assert.Equal(new[] { 0, 21 }, new[] { (int)fixedFont["code"], (int)fixedFont["nGradeNum"] });
            JObject fixedColour = Ask(EventIds.EEventDocOptiColor, new { slidesData = new[] { new { nSlideID = plain, strXmlPath = (string)init["strXmlPath"] } } }, "nGradeNum");
            Assert.Equal(new[] { 0, 21 }, new[] { (int)fixedColour["code"], (int)fixedColour["nGradeNum"] });
            PowerPointHost.Do(() =>
            {
                PowerPoint.Shape shape = deck.Slides[1].Shapes[1];
                Assert.Equal("KaiTi", shape.TextFrame.TextRange.Font.NameFarEast);
                Assert.NotEqual(MsoThemeColorIndex.msoNotThemeColor, shape.TextFrame.TextRange.Font.Color.ObjectThemeColor);
            });
            Ask(EventIds.EEventCloseNotify, new { DirectHwnd = 0 }, "code");

            // Without the dialog: a running count after each of the three checks, then the finish notice.
            from = Companion.LogLength;
            Ask(EventIds.EEventDocSendCheckNoDlg, new { DirectHwnd = 0 }, "code");
            Companion.WaitForEvent(from, EventIds.EEventDocCheckFinishNoDlg);
            int checks = 0, found = -1;
            Companion.WaitForEvent(from, EventIds.EEventDocCheckNoDlg, e => { Assert.True((int)e["Data"]["nGradeNum"] >= found); found = (int)e["Data"]["nGradeNum"]; return ++checks == 3; });
            Assert.True(found > 0);
            PowerPointHost.Do(() => deck.Close());
        }

        [Fact]
        public void BlurSetsTheEffectOfTheSelectedPicture()
        {
            string photo = Path.GetTempFileName();
            using (Bitmap bitmap = new Bitmap(40, 30))
                bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Png);
            PowerPoint.Shape picture = null;
            PowerPoint.Presentation deck = Deck(1, d => (picture = d.Slides[1].Shapes.AddPicture(photo, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0)).Select());
            Assert.Equal(0, (int)Ask(EventIds.EEventPaussianBlue, new { xuhuaValue = 30 }, "nRet")["nRet"]);
            PowerPointHost.Do(() =>
            {
                PictureEffect blur = picture.Fill.PictureEffects[1];
                Assert.Equal(MsoPictureEffectType.msoEffectBlur, blur.Type);
                Assert.Equal(30f, Convert.ToSingle(blur.EffectParameters[1].Value));
                Box(deck.Slides[1], "Text", 0, "no picture").Select();
            });
            // Anything but a picture: a tip to the companion and nRet 1.
            long from = Companion.LogLength;
            Assert.Equal(1, (int)Ask(EventIds.EEventPaussianBlue, new { xuhuaValue = 30 }, "nRet")["nRet"]);
            Assert.NotEmpty((string)Companion.WaitForEvent(from, EventIds.EEventTipInfoNotify)["Data"]["tipinfo"]);
            PowerPointHost.Do(() => deck.Close());
        }

        [Fact]
        public void RecentFileEntryIsDeletedFromTheRegistry()
        {
            // Mono keeps HKCU in files of its own, so the delete runs here as on Windows.
            string key = @"SOFTWARE\SybeNixTests\PowerPoint\File MRU";
            using (RegistryKey mru = Registry.CurrentUser.CreateSubKey(key))
                mru.SetValue("Item 1", "[F00000000][T01D00000]*deck.pptx");
            PowerPoint.Presentation deck = Deck(1);
            Assert.Equal(0, (int)Ask(EventIds.EEventDelRegeditItemNotify, new { strregpath = key, strregitem = "Item 1" }, "code")["code"]);
            using (RegistryKey mru = Registry.CurrentUser.OpenSubKey(key))
                Assert.Empty(mru.GetValueNames());
            // A missing entry fails.
            Assert.Equal(1, (int)Ask(EventIds.EEventDelRegeditItemNotify, new { strregpath = key, strregitem = "Item 1" }, "code")["code"]);
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\SybeNixTests");
            PowerPointHost.Do(() => deck.Close());
        }

        [Fact]
        public void ChartGroupShowsTheButtonAndIsEdited()
        {
            PowerPoint.Shape bar = null, label = null, group = null;
            PowerPoint.Presentation deck = Deck(1, d =>
            {
                PowerPoint.Slide slide = d.Slides[1];
                PowerPoint.Shape frame = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 90, 200, 40);
                bar = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 90, 10, 40);
                label = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 320, 90, 60, 40);
                group = slide.Shapes.Range(new[] { 1, 2, 3 }).Group();
                SmartArtModel model = new SmartArtModel();
                model.Bind(group);
                SmartArtGroup g = model.AddGroup();
                ColorBind color = new ColorBind(g) { ColorType = OfficeColorEnum.Theme, ThemeIndex = MsoThemeColorSchemeIndex.msoThemeAccent2 };
                color.AddShape(bar, ColorFormatKind.Fill);
                g.AddColor(color);
                PositionBind position = new PositionBind(g) { HorizontalAlignment = HorizontalAlignmentKind.Left, VerticalAlignment = VerticalAlignmentKind.Stretch };
                position.BindValueShape(bar);
                position.BindRelativeShape(frame);
                g.AddBind(position);
                TextBind text = new TextBind(g);
                text.AddShape(label);
                g.AddBind(text);
                model.SaveToShape();
            });
            long from = Companion.LogLength;
            PowerPointHost.Do(() => group.Select());
            JObject button = Companion.WaitForEvent(from, EventIds.EEventEditChartOtherData);
            Assert.Equal(1, (int)button["Data"]["code"]);
            Assert.Equal(120, (int)button["Data"]["ny"]); // the group's top, 90 pt at 96 dpi

            JObject init = Ask(EventIds.EEventEditChartInitData, new { }, "sendDatas");
            Assert.Equal(60, init["themeColors"].Count());
            JToken data = init["sendDatas"][0];
            Assert.Equal(OfficeColorEnum.Theme, (OfficeColorEnum)(int)data["forceColorData"]["nColorType"]);
            Ask(EventIds.EEventEditChartCommonData, new { MinValue = 0, MaxValue = 200, DigitValue = 1, ShowPrecent = true, ShowValue = true }, "code");
            JObject applied = Ask(EventIds.EEventEditChartGroupData, new { ID = (int)data["nID"], CurValue = 150, forceColor = new { nColorID = (int)data["forceColorData"]["nColorID"], nColorType = 2, nColor = 255 }, bgColor = new { nColor = -1 } }, "usedColor");
            Assert.Equal(new[] { 255 }, applied["usedColor"].ToObject<int[]>());
            PowerPointHost.Do(() =>
            {
                Assert.Equal(150f, bar.Width);
                Assert.Equal(255, bar.Fill.ForeColor.RGB);
                Assert.Equal("75.0%", label.TextFrame.TextRange.Text);
            });

            from = Companion.LogLength;
            Send(EventIds.EEventOpenEditChart, new { });
            Companion.WaitForEvent(from, EventIds.EEventOnRibbonActionCommon, e => (string)e["Data"]["RibbonName"] == "Ribbon_EditChart");
            PowerPointHost.Do(() => deck.Close());
        }
    }
}
