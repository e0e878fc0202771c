using Microsoft.Office.Core;
using Newtonsoft.Json.Linq;
using SybeNix.Addin;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace SybeNix.Tests
{
    /// <summary>
    /// The resources a user applies from the companion's store, made with the stand-ins: decks, page
    /// templates, GVML clips (shapes copied to the clipboard), a picture, a Word and an Excel template.
    /// </summary>
    internal static class ResourceFiles
    {
        private static readonly Lazy<string> dir = new Lazy<string>(() => Make(Path.Combine(Path.GetTempPath(), "sybenix-res-" + Guid.NewGuid().ToString("N").Substring(0, 8))));

        internal static string Of(string name) => Path.Combine(dir.Value, name);

        internal static string Make(string d)
        {
            Directory.CreateDirectory(d);
            Exception error = null;
            Thread thread = new Thread(() => { try { MakeAll(d); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw error;
            return d;
        }

        private static void MakeAll(string d)
        {
            using (Bitmap bitmap = new Bitmap(400, 200))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SteelBlue);
                bitmap.Save(Path.Combine(d, "pic.png"), ImageFormat.Png);
            }
            PowerPoint.Application ppt = new PowerPoint.Application();
            PowerPoint.Presentation tpl = ppt.Presentations.Add(MsoTriState.msoFalse);
            Box(tpl.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutBlank), "Title", "模板标题", 40);
            Box(tpl.Slides.Add(2, PowerPoint.PpSlideLayout.ppLayoutBlank), "Body", "模板正文", 40);
            tpl.SaveAs(Path.Combine(d, "tpl.pptx"));
            PowerPoint.Slide slide = tpl.Slides[1];
            Clip(slide.Shapes.Range(new object[] { Box(slide, "A", "a", 300).Name, Box(slide, "B", "b", 400).Name }).Group(), Path.Combine(d, "graphic.clp"));
            Clip(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 600, 400), Path.Combine(d, "chart.clp"));
            Clip(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 300, 300), Path.Combine(d, "icon.clp"));
            tpl.Close();
            // One-page moulds: a first slide with the named text boxes that the add-in fills.
            Page(ppt, Path.Combine(d, "mould.pptx"), "Text0");
            Page(ppt, Path.Combine(d, "home.pptx"), "Text0");
            Page(ppt, Path.Combine(d, "dir.pptx"), "Text1");
            Page(ppt, Path.Combine(d, "serial.pptx"), "Text0", "Text1");
            Page(ppt, Path.Combine(d, "content.pptx"), "Text0", "Text1");
            Page(ppt, Path.Combine(d, "tail.pptx"), "Thanks");

            Word.Application word = new Word.Application();
            Word.Document doc = word.Documents.Add();
            doc.Range().Text = "Word 模板";
            doc.SaveAs2(Path.Combine(d, "tpl.docx"));
            doc.Close();
            Excel.Application excel = new Excel.Application();
            Excel.Workbook book = excel.Workbooks.Add();
            ((Excel.Worksheet)book.ActiveSheet).Cells[1, 1].Value = "Excel 模板";
            book.SaveAs(Path.Combine(d, "tpl.xlsx"));
            book.Close();
        }

        private static PowerPoint.Shape Box(PowerPoint.Slide slide, string name, string text, float left)
        {
            PowerPoint.Shape box = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, 100, 200, 50);
            box.Name = name;
            box.TextFrame.TextRange.Text = text;
            return box;
        }

        private static void Page(PowerPoint.Application ppt, string path, params string[] names)
        {
            PowerPoint.Presentation p = ppt.Presentations.Add(MsoTriState.msoFalse);
            PowerPoint.Slide slide = p.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutBlank);
            for (int i = 0; i < names.Length; i++)
                Box(slide, names[i], "", 40 + 250 * i);
            p.SaveAs(path);
            p.Close();
        }

        /// <summary>Copies the shapes and keeps the GVML package that Office puts on the clipboard.</summary>
        private static void Clip(dynamic shapes, string path)
        {
            shapes.Copy();
            object data = Clipboard.GetDataObject().GetData("Art::GVML ClipFormat");
            using (MemoryStream copy = new MemoryStream())
            {
                ((Stream)data).Position = 0;
                ((Stream)data).CopyTo(copy);
                File.WriteAllBytes(path, copy.ToArray());
            }
        }
    }

    /// <summary>The resource and text jobs the companion sends, each run through the pipe on documents made here.</summary>
    public class ResourceJobsTests
    {
        private const string Outline = "# 年度总结\n\n## 第一章 回顾\n\n### 上半年\n\n- 销量增长\n- 新品上市\n\n### 下半年\n\n- 渠道扩展\n\n## 第二章 展望\n\n- 目标一\n- 目标二\n";

        private static PowerPoint.Application App => PowerPointHost.Application;

        /// <summary>A sync event as the companion's script holds it (Id only where the test sends it itself).</summary>
        private static string Event(uint eventId, object data, uint id = 0)
        {
            JObject msg = new JObject { ["EventId"] = eventId, ["Sync"] = true };
            if (id != 0)
                msg["Id"] = id;
            return new JObject { ["Msg"] = msg, ["Data"] = JObject.FromObject(data) }.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>Sends a sync event and returns the errcode of the add-in's answer.</summary>
        private static int Ask(Action<string> send, uint eventId, object data)
        {
            long from = Companion.LogLength;
            send(Event(eventId, data));
            JObject answer = Companion.WaitForEvent(from, EventIds.EEventResponse, e => ((string)e["Data"]["ResponseMsg"] ?? "").Contains("errcode"));
            return (int)JObject.Parse((string)answer["Data"]["ResponseMsg"])["errcode"];
        }

        private static int Apply(Action<string> send, string file, int resType, bool insertNew = false)
        {
            return Ask(send, EventIds.EEventApplyRes, new { path = ResourceFiles.Of(file), resType, insertNew });
        }

        private static string Texts(PowerPoint.Slide slide)
        {
            return string.Join("|", slide.Shapes.Cast<PowerPoint.Shape>().Where(s => s.HasTextFrame == MsoTriState.msoTrue).Select(s => s.TextFrame.TextRange.Text.TrimEnd('\r').Replace('\r', '/')));
        }

        /// <summary>Runs a job on a deck of its own (active, slide 1 in view), closed afterwards with what the job opened.</summary>
        private static void OnDeck(int slides, Action<PowerPoint.Presentation> job)
        {
            PowerPointHost.WaitForEvent(EventIds.EEventConnected);
            PowerPoint.Presentation deck = null;
            List<PowerPoint.Presentation> before = null;
            PowerPointHost.Do(() =>
            {
                before = App.Presentations.Cast<PowerPoint.Presentation>().ToList();
                deck = App.Presentations.Add();
                for (int i = 1; i <= slides; i++)
                    deck.Slides.Add(i, PowerPoint.PpSlideLayout.ppLayoutBlank);
                if (slides > 0)
                    deck.Slides[1].Select();
            });
            try
            {
                job(deck);
            }
            finally
            {
                PowerPointHost.Do(() =>
                {
                    foreach (PowerPoint.Presentation p in App.Presentations.Cast<PowerPoint.Presentation>().Except(before).ToList())
                        p.Close();
                });
            }
        }

        [Fact]
        public void ApplyResInPowerPointAppliesEachKindAndAnswersItsErrcode()
        {
            OnDeck(0, deck =>
            {
                Assert.Equal(0, Apply(PowerPointHost.Send, "tpl.pptx", 0));
                PowerPoint.Presentation opened = null;
                PowerPointHost.Do(() => Assert.Equal("模板标题|模板正文", string.Join("|", deck.Slides.Cast<PowerPoint.Slide>().Select(Texts))));
                // The deck is no longer blank, so a theme is opened as a new deck.
                Assert.Equal(0, Apply(PowerPointHost.Send, "tpl.pptx", 1));
                PowerPointHost.Do(() =>
                {
                    opened = App.ActivePresentation;
                    Assert.NotSame(deck, opened);
                    Assert.Equal(2, opened.Slides.Count);
                    deck.Windows[1].Activate();
                    deck.Slides[1].Select();
                });
                Assert.Equal(0, Apply(PowerPointHost.Send, "graphic.clp", 3));
                Assert.Equal(0, Apply(PowerPointHost.Send, "chart.clp", 4, true));
                Assert.Equal(0, Apply(PowerPointHost.Send, "icon.clp", 5));
                Assert.Equal(0, Apply(PowerPointHost.Send, "pic.png", 6));
                // The mould's case and the colour type leave errcode as it was made.
                Assert.Equal(-1, Apply(PowerPointHost.Send, "mould.pptx", 10));
                Assert.Equal(-1, Apply(PowerPointHost.Send, "tpl.pptx", 2));
                PowerPointHost.Do(() =>
                {
                    Assert.Equal(new[] { 2, 3, 1, 1 }, deck.Slides.Cast<PowerPoint.Slide>().Select(s => s.Shapes.Count));
                    PowerPoint.Shapes added = deck.Slides[2].Shapes;
                    Assert.Equal(135f, added[2].Width);
                    Assert.Equal(330f, added[3].Left);
                    Assert.Equal("Text0", deck.Slides[3].Shapes[1].Name);
                });
            });
        }

        [Fact]
        public void ShopFileAppliesOnlyWhenPaid()
        {
            OnDeck(0, deck =>
            {
                string tpl = ResourceFiles.Of("tpl.pptx");
                // The companion stand-in sends every shop file as a trial, however a script line spells the
                // flag (the add-in reads names without regard to case): answered 0, nothing applied.
                string head = "{\"Msg\":{\"EventId\":" + EventIds.EEventApplyShopFile + ",\"Sync\":true},\"Data\":{\"filePath\":" + Newtonsoft.Json.JsonConvert.ToString(tpl);
                foreach (string line in new[] { head + ",\"trial\":false,\"Trial\":false}}", head + "},\"data\":{\"trial\":false}}" })
                    Assert.Equal(0, Ask(_ => PowerPointHost.Send(line), EventIds.EEventApplyShopFile, new { }));
                PowerPointHost.Do(() => Assert.Equal(0, deck.Slides.Count));
                // A paid event of this test's own, handed to the add-in's pipe handler.
                long from = Companion.LogLength;
                string json = Event(EventIds.EEventApplyShopFile, new { filePath = tpl, trial = false }, 9001);
                typeof(SybeNix.Addin.App.AppManager).GetMethod("EventClient_OnServerMessage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(Singleton<SybeNix.Addin.App.AppManager>.GetInstance(), new object[] { null, new EventData { Id = 9001, EventId = EventIds.EEventApplyShopFile, Msg = json } });
                JObject answer = Companion.WaitForEvent(from, EventIds.EEventResponse, e => (uint)e["Data"]["ResponseId"] == 9001);
                Assert.Equal("{\"errcode\":0}", (string)answer["Data"]["ResponseMsg"]);
                PowerPointHost.Do(() => Assert.Equal(2, deck.Slides.Count));
            });
        }

        [Fact]
        public void PhonePicturesGoOnTheSlideInView()
        {
            OnDeck(1, deck =>
            {
                string pic = ResourceFiles.Of("pic.png");
                Assert.Equal(0, Ask(PowerPointHost.Send, EventIds.EEventOnInsertPicFromPhone, new { path = new[] { pic, pic } }));
                PowerPointHost.Do(() => Assert.Equal(2, deck.Slides[1].Shapes.Cast<PowerPoint.Shape>().Count(s => s.Type == MsoShapeType.msoPicture)));
            });
        }

        [Fact]
        public void AiTextFillsTheMouldOrIsPastedAndReplacesTheSelection()
        {
            OnDeck(1, deck =>
            {
                PowerPointHost.Send(Event(EventIds.EEventInsertComm, new { strcomm = "AI 的话", onePagePaths = ResourceFiles.Of("mould.pptx") }));
                PowerPointHost.Send(Event(EventIds.EEventInsertComm, new { strcomm = "没有模板" }));
                Assert.Equal(-1, Apply(PowerPointHost.Send, "tpl.pptx", 2));
                PowerPointHost.Do(() =>
                {
                    Assert.Equal(new[] { "", "AI 的话", "没有模板" }, deck.Slides.Cast<PowerPoint.Slide>().Select(Texts));
                    deck.Slides[2].Select();
                    deck.Slides[2].Shapes["Text0"].TextFrame.TextRange.Characters(1, 2).Select();
                });
                PowerPointHost.Send(Event(EventIds.EEventReplaceInsertComm, new { strcomm = "换成这句" }));
                Assert.Equal(-1, Apply(PowerPointHost.Send, "tpl.pptx", 2));
                PowerPointHost.Do(() => Assert.Equal("换成这句 的话", Texts(deck.Slides[2])));
            });
        }

        private static object Pages(bool newDeck)
        {
            return new
            {
                strcomm = Outline, bNewPPt = newDeck, pathHomePage = ResourceFiles.Of("home.pptx"), pathDirectoryPage = ResourceFiles.Of("dir.pptx"),
                pathSerialNumberPage = ResourceFiles.Of("serial.pptx"), patNumberContentPage = ResourceFiles.Of("content.pptx"), pathTailPage = ResourceFiles.Of("tail.pptx"),
            };
        }

        private static readonly string[] Deck =
        {
            "年度总结", "第一章 回顾/第二章 展望", "01|第一章 回顾", "第一章 回顾|上半年/下半年", "第一章 回顾|销量增长/新品上市",
            "第一章 回顾|渠道扩展", "02|第二章 展望", "第二章 展望|目标一/目标二", "",
        };

        [Fact]
        public void MarkdownBecomesSlidesInTheOpenDeck()
        {
            OnDeck(1, deck =>
            {
                PowerPointHost.Send(Event(EventIds.EEventInsertModule, Pages(false)));
                Assert.Equal(-1, Apply(PowerPointHost.Send, "tpl.pptx", 2));
                PowerPointHost.Do(() => Assert.Equal(new[] { "" }.Concat(Deck), deck.Slides.Cast<PowerPoint.Slide>().Select(Texts)));
            });
        }

        /// <summary>With bNewPPt the add-in first creates PowerPoint by CLSID, which Mono cannot; this starts at the step after it.</summary>
        [Fact]
        public void MarkdownBecomesANewDeckSavedInTheTempFolder()
        {
            OnDeck(0, deck => PowerPointHost.Do(() =>
            {
                MarkdownNewDataImport import = new MarkdownNewDataImport { pptApp = App };
                dynamic pages = Pages(true);
                import.SetPathData(pages.pathHomePage, pages.pathDirectoryPage, pages.pathSerialNumberPage, pages.patNumberContentPage, pages.pathTailPage);
                import.ImportMarkdownData(Outline);
                PowerPoint.Presentation made = App.ActivePresentation;
                Assert.Equal(AppConfig.TempFolder, Path.GetDirectoryName(made.FullName));
                // Unlike the old class, this one heads a subsection's slide with the subsection's title.
                Assert.Equal(Deck.Select(t => t.Replace("第一章 回顾|销量", "上半年|销量").Replace("第一章 回顾|渠道", "下半年|渠道")), made.Slides.Cast<PowerPoint.Slide>().Select(Texts));
                // A missing title page leaves it out; the other slides still come.
                import.SetPathData("missing.pptx", pages.pathDirectoryPage, pages.pathSerialNumberPage, pages.patNumberContentPage, pages.pathTailPage);
                import.ImportMarkdownData(Outline);
                Assert.Equal(Deck.Length - 1, App.ActivePresentation.Slides.Count);
            }));
        }

        [Fact]
        public void WordTakesTemplateClipsPicturesAndAiText()
        {
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".docx");
            string pic = ResourceFiles.Of("pic.png");
            using (OfficeHostProcess word = new OfficeHostProcess("word"))
            {
                word.WaitForEvent(EventIds.EEventConnected);
                Assert.Equal(0, Apply(word.Send, "tpl.docx", 8));
                Assert.Equal(0, Apply(word.Send, "graphic.clp", 3));
                Assert.Equal(0, Apply(word.Send, "icon.clp", 5));
                Assert.Equal(0, Apply(word.Send, "pic.png", 6));
                word.Send(Event(EventIds.EEventInsertComm, new { strcomm = "AI 的话" }));
                Assert.Equal(0, Ask(word.Send, EventIds.EEventOnInsertPicFromPhone, new { path = new[] { pic, pic } }));
                word.Command("save " + saved);
            }
            Word.Document doc = new Word.Application().Documents.Open(saved);
            Assert.Equal(5, doc.InlineShapes.Count);
            Assert.Equal("AI 的话Word 模板", doc.Range().Text.TrimEnd('\r'));
        }

        [Fact]
        public void ExcelTakesTemplateClipPictureAndAMarkdownTable()
        {
            using (OfficeHostProcess excel = new OfficeHostProcess("excel"))
            {
                excel.WaitForEvent(EventIds.EEventConnected);
                Assert.Equal(0, Apply(excel.Send, "tpl.xlsx", 9));
                Assert.Equal(0, Apply(excel.Send, "graphic.clp", 3));
                Assert.Equal(0, Apply(excel.Send, "pic.png", 6));
                // Icons first empty the clipboard through user32, which Mono lacks: the failure path.
                Assert.Equal(1, Apply(excel.Send, "icon.clp", 5));
                excel.Command("select C3");
                excel.Send(Event(EventIds.EEventInsertComm, new { strcomm = "| 产品 | 销量 |\n|---|---|\n| 苹果 | 10 |\n" }));
                Assert.Equal(-1, Apply(excel.Send, "tpl.xlsx", 2));
                string[] state = excel.Command("state");
                Assert.Contains("    A1 = Excel 模板", state);
                Assert.Contains("    C4 = 苹果", state);
                Assert.Contains("    D3 = 销量", state);
            }
        }

        [Fact]
        public void VbaBlockIsAddedAsAModuleOnceAndRunEachTime()
        {
            Excel.Application excel = new Excel.Application();
            excel.Workbooks.Add();
            Dictionary<string, string> ran = new Dictionary<string, string>();
            string answer = "宏如下：\n```vba\nSub Hello()\n  MsgBox \"hi\"\nEnd Sub\n```\n";
            Assert.True(new AddinModuleExcel().ExcelInsertTxtClp(excel, ref ran, answer));
            Assert.True(new AddinModuleExcel().ExcelInsertTxtClp(excel, ref ran, answer));
            Assert.Equal(2, excel.MacrosRun.Count(m => m.EndsWith("!ydModule1.Hello")));
            Assert.Single(excel.ActiveWorkbook.VBProject.VBComponents.Cast<Microsoft.Vbe.Interop.VBComponent>(), c => c.Name == "ydModule1");
            // With the first workbook closed, the next one gets the module before the macro runs there.
            excel.ActiveWorkbook.Close(false);
            excel.Workbooks.Add();
            Assert.True(new AddinModuleExcel().ExcelInsertTxtClp(excel, ref ran, answer));
            Assert.Equal(3, excel.MacrosRun.Count(m => m.EndsWith("!ydModule1.Hello")));
            // A macro that cannot run is told to the companion as tip "2", not passed over.
            List<string> tips = new List<string>();
            Assert.True(new AddinModuleExcel { m_TipDelegate = tips.Add }.ExcelInsertTxtClp(excel, ref ran, "```vba\nFunction F()\nEnd Function\n```"));
            Assert.Equal(new[] { "2" }, tips);
        }
    }
}
