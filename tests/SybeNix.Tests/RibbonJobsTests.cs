using AddinExpress.MSO;
using Newtonsoft.Json.Linq;
using OfficeHost;
using SybeNix.Addin;
using SybeNix.Addin.Controller;
using SybeNix.Addin.PPTFile;
using SybeNix.Addin.Ribbon;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace SybeNix.Tests
{
    /// <summary>The ribbon, host-event and companion-driven jobs of the add-in.</summary>
    public class RibbonJobsTests
    {
        /// <summary>
        /// One 24 by 24 picture serves as every icon and avatar; the avatar check reads its width
        /// of 24.
        /// </summary>
        static readonly string Png = MakePng();
        /// <summary>
        /// Ticks % 1000000 * 100 is a multiple of 100 below 100,000,000. For example, ticks ending
        /// in 123456 give 12345600, so groups 12345610 and 12345620 with slots 12345611 and
        /// 12345621.
        /// </summary>
        static readonly long Run = DateTime.Now.Ticks % 1000000 * 100; // new lists each run: the add-in skips a list it already has
        static AddinModule Module => (AddinModule)PowerPointHost.Module;
        static PowerPoint.Application App => PowerPointHost.Application;

        /// <summary>
        /// Only Id is read by the handlers used here; Tag is empty and Context null.
        /// </summary>
        class Control : IRibbonControl
        {
            public string Id { get; set; }
            public string Tag => "";
            public object Context => null;
        }

        static string MakePng()
        {
            // A fixed name, overwritten on every run.
            string path = Path.Combine(Path.GetTempPath(), "ribbon-jobs.png");
            using (var bmp = new System.Drawing.Bitmap(24, 24))
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        /// <summary>
        /// Static, so the wait for the connect event happens once for all tests in this class.
        /// </summary>
        static readonly Lazy<JObject> connected = new Lazy<JObject>(() => PowerPointHost.WaitForEvent(EventIds.EEventConnected));

        /// <summary>Runs an action on the host's thread, once the add-in is loaded and connected.</summary>
        static void Do(Action action)
        {
            Assert.NotNull(connected.Value);
            PowerPointHost.Do(action);
        }

        static T OnHost<T>(Func<T> f)
        {
            T value = default(T);
            Do(() => value = f());
            return value;
        }

        static ADXRibbonCustomControl Ctl(string id) => ADXLoader.FindControl(Module, id);
        static string Label(string id) => OnHost(() => ADXLoader.RibbonOf(Module).GetLabel(id));

        /// <summary>
        /// Polls on the host thread every 100 ms and fails once Companion.Wait milliseconds have
        /// passed.
        /// </summary>
        static void Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!OnHost(done))
            {
                Assert.True(watch.ElapsedMilliseconds < Companion.Wait, "the add-in did not get there in time");
                Thread.Sleep(100);
            }
        }

        /// <summary>Does an action on the host and returns the first event of that id it made the add-in send.</summary>
        static JObject After(Action action, uint eventId, Func<JObject, bool> match = null)
        {
            // The log position is taken before the action, so only events it caused can match.
            long from = Companion.LogLength;
            Do(action);
            return Companion.WaitForEvent(from, eventId, match);
        }

        /// <summary>
        /// With the default event id 10001, the RibbonName must equal the clicked id, so another
        /// button's event is not taken. Other ids match any event unless a match is given.
        /// </summary>
        static JObject Click(string id, uint eventId = 10001, Func<JObject, bool> match = null) =>
            After(() => ADXLoader.Click(Module, id), eventId, match ?? (e => eventId != 10001 || (string)e["Data"]["RibbonName"] == id));

        /// <summary>
        /// No Sync flag, so the add-in sends no answer to these.
        /// </summary>
        static string Json(uint eventId, object data) =>
            JObject.FromObject(new { Msg = new { EventId = eventId }, Data = data }).ToString(Newtonsoft.Json.Formatting.None);

        /// <summary>
        /// A group with one slot whose id is group + 1. The caption also serves as its link and
        /// title.
        /// </summary>
        static object Slots(long group, string caption) => new { id = group, data = new[] { new { id = group + 1, popup_btn_font = caption, popup_link = "http://" + caption, popup_title = caption, popup_picture_path = Png, popup_openmode = 1 } } };

        [Fact]
        public void ClicksSendTheirSlotDataOnceTheCompanionPushedTheLists()
        {
            PowerPointHost.Send(Json(EventIds.EEventRibbonMore, Slots(Run + 10, "more-a")));
            PowerPointHost.Send(Json(EventIds.EEventRibbonMore2, Slots(Run + 20, "more2-a")));
            PowerPointHost.Send(Json(EventIds.EEventRibbonHotword, new { hotkey = new[] { "h01", "h02", "h03", "h1" } }));
            PowerPointHost.Send(Json(EventIds.EEventRibbonResMore, new { data = new[] { new { id = 1, title = "d1", pid = 11, cid = 21, iconpath = new[] { Png } }, new { id = 2, title = "d2", pid = 12, cid = 22, iconpath = new[] { Png } } } }));
            PowerPointHost.Send(Json(EventIds.EEventRibbonMoreToolFuncs, new { data = new[] { new { id = 5, title = "tool-a", icon = new[] { Png }, packurl = "http://p", runpath = "run.exe", ver = "1.2" } } }));
            PowerPointHost.Send(Json(EventIds.EEventRibbonMoreLinerFuncs, new { data = new[] { new { id = 6, title = "link-a", icon = new[] { Png }, url = "http://l" } } }));
            Until(() => ADXLoader.RibbonOf(Module).GetLabel("Menu_RBtn_PPT_MoreLiner1") == "link-a" && Ctl("Ribbon_More1").Caption == "more-a"
                && Ctl("Ribbon_Design_More2").Visible && Ctl("ribbonb_MoreTool1").Caption == "tool-a" && Ctl("Ribbon2_More1").Caption == "more2-a" && Ctl("Ribbon2_More1").Visible);

            // The slot's own id comes back together with its group id.
            Assert.Equal(Run + 11, (long)Click("Ribbon_More1", EventIds.EEventRibbonMoreClick, e => (long)e["Data"]["groupid"] == Run + 10)["Data"]["id"]);
            Assert.Equal(Run + 21, (long)Click("Ribbon2_More1", EventIds.EEventRibbonMoreClick, e => (long)e["Data"]["groupid"] == Run + 20)["Data"]["id"]);
            Assert.Equal("h02", (string)Click("adxRibbonButton_24d843c4d1e74856ad29d8dc226e31ff")["Data"]["extdata"]);
            JToken design = Click("Ribbon_Design_More2")["Data"];
            // This button carries the pid and cid of the second entry, 12 and 22.
            Assert.Equal(new[] { 12, 22 }, new[] { (int)design["pid"], (int)design["cid"] });
            Assert.Equal("1.2", (string)Click("ribbonb_MoreTool1", EventIds.EEventRibbonMoreToolClick)["Data"]["ver"]);
            Assert.Equal("http://l", (string)Click("Menu_RBtn_PPT_MoreLiner1", EventIds.EEventRibbonMoreLinkClick)["Data"]["popup_link"]);
            // extdata is the active presentation's full name.
            Assert.Equal(OnHost(() => App.ActivePresentation.FullName), (string)Click("ppt_Send_wx")["Data"]["extdata"]);
        }

        [Fact]
        public void SlotClicksBeforeTheMore2ListDoNotThrow()
        {
            // Tool and link slots carry the More2 group's id; before that list comes it is 0.
            AppController fresh = new AppController(Module);
            var tools = new EventMoreToolsFuncs();
            tools.Data.data = new List<EventMoreToolsFuncs.TagData._Data> { new EventMoreToolsFuncs.TagData._Data { id = 3, ver = "9" } };
            var links = new EventMoreLinerFuncs();
            links.Data.data = new List<EventMoreLinerFuncs.TagData._Data> { new EventMoreLinerFuncs.TagData._Data { id = 4, title = "link-b", icon = new List<string> { Png }, url = "http://l" } };
            Do(() =>
            {
                fresh.OnServerMessage(new EventData { EventId = EventIds.EEventRibbonMoreToolFuncs, Msg = tools.ToJson() });
                fresh.OnServerMessage(new EventData { EventId = EventIds.EEventRibbonMoreLinerFuncs, Msg = links.ToJson() });
            });
            // With no More2 list yet, the group id sent is 0.
            Assert.Equal(0, (long)After(() => fresh.OnRibbonActionCommon(new Control { Id = "ribbonb_MoreTool1" }), EventIds.EEventRibbonMoreToolClick, e => (long)e["Data"]["id"] == 3)["Data"]["groupid"]);
            Assert.Equal(0, (long)After(() => fresh.OnRibbonActionCommon(new Control { Id = "Menu_RBtn_PPT_MoreLiner1" }), EventIds.EEventRibbonMoreLinkClick, e => (long)e["Data"]["id"] == 4)["Data"]["groupid"]);
        }

        [Fact]
        public void MenusAreSavedAndShownAgainOnTheNextLoad()
        {
            PowerPointHost.Send(Json(EventIds.EEventRibbonHotword, new { hotkey = new[] { "saved-h" } }));
            Until(() => Ctl("adxRibbonButton_114f0f2c689a4beaabc57e3009a972b0").Caption == "saved-h");
            // The hotword list is written to hotppt.cfg in the data folder.
            Assert.Contains("saved-h", File.ReadAllText(Path.Combine(AppConfig.DataFolder, "hotppt.cfg")));
            Do(() =>
            {
                // The caption is cleared, so the label below can only come from the saved file.
                Ctl("adxRibbonButton_114f0f2c689a4beaabc57e3009a972b0").Caption = "";
                AppController next = new AppController(Module);
                next.InitInfo();
                next.OnRibbonLoaded();
            });
            Assert.Equal("saved-h", Label("adxRibbonButton_114f0f2c689a4beaabc57e3009a972b0"));
        }

        [Fact]
        public void SearchButtonSendsTheTypedKey()
        {
            // Spaces at both ends are dropped before sending; the inner space stays.
            Do(() => ADXLoader.Type(Module, "RibbonEdit_PPt_Search", " 季度 汇报 "));
            Assert.Equal("季度 汇报", (string)Click("RibbonBtn_PPt_Search", 10001, e => e["Data"]["extdata"] != null)["Data"]["extdata"]);
        }

        [Fact]
        public void AccountGroupFollowsTheCompanionAndTheLogoutClick()
        {
            PowerPointHost.Send(Json(EventIds.EEventLogined, new { id = 3, name = "CarolineLongName", member_vip_status = 2, avatar = Png }));
            // A name longer than the caption allows is cut to its first seven characters followed
            // by "*..".
            Until(() => Ctl("Ribbon_User").Visible && Ctl("Ribbon_User").Caption == "Carolin*..");
            Assert.False(Ctl("Ribbon_Login").Visible);
            Assert.Equal("升级会员", Label("RibbonMenu_BuyVip")); // the stand-in companion sends every user as unpaid
            // The avatar file is 24 wide.
            Assert.Equal(24, ((System.Drawing.Image)Ctl("Ribbon_User").Glyph).Width);
            PowerPointHost.Send(Json(EventIds.EEventOffline, new { }));
            Until(() => Ctl("Ribbon_Offline").Visible && !Ctl("Ribbon_User").Visible);
            PowerPointHost.Send(Json(EventIds.EEventUpdateUserInfo, new { id = 3, name = "Carol", member_vip_status = 0, avatar = "" }));
            Until(() => Ctl("Ribbon_User").Visible && Ctl("Ribbon_User").Caption == "Carol" && !Ctl("Ribbon_Offline").Visible);
            // The assertion below does not poll, so logout is handled within this call.
            Do(() => new UserController(Module).OnRibbonActionCommon(new Control { Id = "RibbonMenu_Logout" }));
            Assert.True(Ctl("Ribbon_Login").Visible && !Ctl("Ribbon_User").Visible);
        }

        [Fact]
        public void QueriesOfTheCompanionAreAnswered()
        {
            long from = Companion.LogLength;
            string name = OnHost(() => App.Presentations.Add().FullName);
            // Four sync queries without Ids. Their answers are told apart by their content.
            foreach (uint query in new[] { EventIds.EEventOnQueryFileState, EventIds.EEventQueryActivePresentation, EventIds.EEventGetDirectHwnd, EventIds.EEventPing })
                PowerPointHost.Send(JObject.FromObject(new { Msg = new { EventId = query, Sync = true }, Data = new { } }).ToString(Newtonsoft.Json.Formatting.None));
            Func<Func<JObject, bool>, JObject> answer = match => JObject.Parse((string)Companion.WaitForEvent(from, EventIds.EEventResponse, e => match(JObject.Parse((string)e["Data"]["ResponseMsg"])))["Data"]["ResponseMsg"]);
            Assert.True((bool)answer(r => (string)r["FullName"] == name)["bSuccess"]);
            // The answer carrying an errcode reports the PowerPoint window handle.
            Assert.Equal(OnHost(() => App.HWND), (int)answer(r => r["errcode"] != null)["DirectHwnd"]);
            Assert.True((uint)answer(r => r["DirectHwnd"] != null && r["errcode"] == null)["DirectHwnd"] > 0);
            // The wait itself is the check: the ping is answered with "c#".
            answer(r => (string)r["Pong"] == "c#");
            Do(() => App.Presentations[name].Close());
        }

        [Fact]
        public void EachWindowHasASidePaneThatGetsItsOwnUpdates()
        {
            PowerPoint.Presentation pres = null;
            // A one-entry list makes the side-pane button visible.
            PowerPointHost.Send(Json(EventIds.EEventRibbonChatGpt, new { data = new[] { new { id = 1, title = "AI", icon = new[] { Png }, bInvalue = true } } }));
            Until(() => Ctl("adxRibbonButton_ppt_OpenSide").Visible);
            JObject activate = After(() => pres = App.Presentations.Add(), EventIds.EEventOnWindowActivate, e => (bool)e["Data"]["NewDocument"]);
            try
            {
                int frame = OnHost(() => pres.Windows[1].HWND);
                FrmPPTResourceTaskPane pane = (FrmPPTResourceTaskPane)Module.GetContainer().Components.OfType<AddinExpress.PP.ADXPowerPointTaskPanesCollectionItem>().Single().TaskPaneInstance;
                Assert.Equal((IntPtr)frame, pane.CurrentPowerPointWindowHandle);
                Assert.Equal((uint)pane.Handle, (uint)activate["Data"]["SideHwnd"]);
                Assert.Equal((uint)pane.Handle, (uint)Click("adxRibbonButton_ppt_OpenSide")["Data"]["SideHwnd"]);
                object side = typeof(FrmPPTResourceTaskPane).GetField("_side", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);
                Func<long> embedded = () => ((IntPtr)side.GetType().GetProperty("Hwnd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(side)).ToInt64();
                // The handle does not match this window, so 1234 must not be embedded. Only the
                // 4321 sent next is.
                PowerPointHost.Send(Json(EventIds.EEventOnUpdateSideRes, new { DirectHwnd = frame + 1, SideResHwnd = 1234 }));
                PowerPointHost.Send(Json(EventIds.EEventOnUpdateSideRes, new { DirectHwnd = frame, SideResHwnd = 4321 }));
                Until(() => embedded() != 0);
                Assert.Equal(4321, embedded());
            }
            finally
            {
                Do(() => pres.Close());
            }
        }

        [Fact]
        public void NewDocumentAndHostEventsReachTheCompanion()
        {
            int count = OnHost(() => App.Presentations.Count);
            string file = Path.Combine(Path.GetTempPath(), "ribbon-jobs-" + Guid.NewGuid().ToString("N") + ".pptx");
            // The first command opens a new presentation, whose name comes back in the event.
            string name = (string)After(() => PowerPointHost.Send(Json(EventIds.EEventJsBindOpenNewdoc, new { })), EventIds.EEventOnAfterNewPresentation)["Data"]["FullName"];
            PowerPointHost.Send(Json(EventIds.EEventJsBindOpenNewdoc2, new { }));
            // Both commands opened a presentation, so the count grows by two.
            Until(() => App.Presentations.Count == count + 2);
            // Saving under a new path first lets the close be done by that path.
            JObject closed = After(() => { App.Presentations[name].SaveAs(file); App.Presentations[file].Close(); }, EventIds.EEventOnPresentationCloseFinal);
            Assert.True((int)closed["Data"]["DirectHwnd"] > 0);
            JObject opened = After(() => App.Presentations.Open(file), EventIds.EEventOnAfterPresentationOpen, e => (string)e["Data"]["FullName"] == file);
            Assert.Equal(OnHost(() => App.ActiveWindow.HWND), (int)opened["Data"]["DocumentHwnd"]);
            // The second new presentation is taken to be the last one in the collection.
            Do(() => { App.Presentations[file].Close(); App.Presentations[App.Presentations.Count].Close(); });
        }

        [Fact]
        public void SaveAsPdfWritesTheFileTheDialogNames()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "ribbon-jobs-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Dialogs must be started before an answer is queued for the Save As dialog.
            Do(Dialogs.Start);
            Dialogs.Answer(pdf);
            Click("RibbonButton_PPT_PDF");
            // Every PDF file begins with "%PDF".
            Assert.Equal("%PDF", new string(File.ReadAllText(pdf).Take(4).ToArray()));
            File.Delete(pdf);
        }

        [Fact]
        public void OpenFileLocationAsksToSaveAnUnsavedDocumentFirst()
        {
            // Lines arrive through the Seen handler while the test thread reads them, so both
            // sides lock the list.
            List<string> seen = new List<string>();
            Action<string> look = line => { lock (seen) seen.Add(line); };
            // The new presentation is unsaved and active, so it has no folder to open.
            Do(() => { Dialogs.Start(); App.Presentations.Add(); });
            Dialogs.Seen += look;
            try
            {
                Click("adxRBtn_Ppt_Open_Curr_Dir", EventIds.EEventRibbonSendLog, e => (string)e["Data"]["strlog"] == "adxRBtn_Ppt_Open_Curr_Dir");
                Do(() => ADXLoader.Click(Module, "adxBackstageFastCommandButton_OpenFileDir"));
                lock (seen)
                    Assert.Equal(2, seen.Count(line => line == "message: 先保存文件 (友情提示)"));
            }
            finally
            {
                Dialogs.Seen -= look;
                Do(() => App.ActivePresentation.Close());
            }
        }

        [Fact]
        public void BackstageAiButtonsSendTheirEvents()
        {
            After(() => ADXLoader.Click(Module, "adxBackstageFastCommandButton_AINew"), EventIds.EEventOnAiNewPpt);
            After(() => ADXLoader.Click(Module, "adxBackstageFastCommandButton_AiPPT_Build"), EventIds.EEventRibbonOpenAiPptBuild);
        }

        [Fact]
        public void WordJobsFromOfficeHost()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ribbon-jobs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Word.Application word = new Word.Application();
            Word.Document made = word.Documents.Add();
            // Four paragraphs: a title, a heading, a numbered subheading and body text.
            made.Range().Text = "年度报告\r一 总体情况\r（1）收入\r正文。";
            made.SaveAs2(Path.Combine(dir, "report.docx"));
            made.Close();
            using (OfficeHostProcess host = new OfficeHostProcess("word", Path.Combine(dir, "report.docx")))
            {
                host.WaitForEvent(EventIds.EEventOnWordDocumentOpen, e => (bool)e["Data"]["bOpenDoc"]);
                // Logging in is what later puts the user name on the Word ribbon.
                host.Send(Json(EventIds.EEventLogined, new { id = 1, name = "Dora", member_vip_status = 1, avatar = "" }));
                host.Command("select paragraph 2");
                // The selected paragraph is sent with its trailing CR.
                Assert.Equal("一 总体情况\r", (string)host.WaitForEvent(EventIds.EEventSelCommentSend)["Data"]["selComm"]);
                host.Command("select none");
                host.WaitForEvent(EventIds.EEventNoSelCommentSend);
                host.Command("type RibbonEdit_Search_Word 合同");
                host.Command("click RibbonBtn_Word_Search");
                host.WaitForEvent(10001, e => (string)e["Data"]["RibbonName"] == "RibbonBtn_Word_Search" && (string)e["Data"]["extdata"] == "合同");
                // The answer is queued before the click that opens the dialog.
                host.Command("answer " + Path.Combine(dir, "report.pdf"));
                Assert.Contains("dialog Save As: " + Path.Combine(dir, "report.pdf"), host.Command("click RibbonButton_Word_PDF"));
                host.Command("click Ribbon2_Word_AutoLayout");
                host.Command("save " + Path.Combine(dir, "laid.docx"));
                Assert.Equal(new[] { "Dora" }, host.Command("label Ribbon_Word_User"));
                long from = Companion.LogLength;
                host.Command("new");
                // A new document reports bOpenDoc false and already has a side pane.
                Companion.WaitForEvent(from, EventIds.EEventOnWordDocumentOpen, e => !(bool)e["Data"]["bOpenDoc"] && (uint)e["Data"]["SideHwnd"] > 0);
            }
            Assert.True(File.Exists(Path.Combine(dir, "report.pdf")));
            Word.Document laid = word.Documents.Open(Path.Combine(dir, "laid.docx"));
            // After auto layout the four paragraphs are 22, 18, 16 and 14 pt.
            Assert.Equal(new[] { 22f, 18f, 16f, 14f }, laid.Paragraphs.Cast<Word.Paragraph>().Select(p => p.Range.Font.Size));
            laid.Close();
        }

        [Fact]
        public void ExcelJobsFromOfficeHost()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "ribbon-jobs-" + Guid.NewGuid().ToString("N") + ".pdf");
            string book = Path.ChangeExtension(pdf, ".xlsx");
            Excel.Workbook made = new Excel.Application().Workbooks.Add();
            // Values in H1, H3 and H6 only. This leaves H4:H5 and H7:H8 as runs of more than one
            // blank cell.
            Excel.Range column = ((Excel.Worksheet)made.ActiveSheet).get_Range("H1:H8");
            column.Cells[1, 1].Value = 1;
            column.Cells[3, 1].Value = 2;
            column.Cells[6, 1].Value = 5;
            made.SaveAs(book);
            using (OfficeHostProcess host = new OfficeHostProcess("excel", book))
            {
                // Two blank runs between the numbers: the subtotal tool warns and leaves the sheet.
                host.Command("select H1:H8");
                Assert.Contains("message: 选区中存在多个连续的空白单元格，不宜使用工具 (友情提示)", host.Command("click adxRBtn_SapceCell_Down"));
                // Saved after the warning. The final check shows the column unchanged.
                host.Command("save " + book);
                // The new workbook is unsaved, so opening its folder asks to save first.
                host.Command("new");
                host.Command("type RibbonEdit_Search_Excel 工资表");
                host.Command("click RibbonBtn_Search_Excel");
                host.WaitForEvent(10001, e => (string)e["Data"]["RibbonName"] == "RibbonBtn_Search_Excel" && (string)e["Data"]["extdata"] == "工资表");
                host.Command("click adxRBtn_Extract_Phone");
                host.WaitForEvent(10001, e => (uint)e["Data"]["RibbonId"] == RibbonIds.adxRBtn_Extract_Phone);
                Assert.Contains("message: 先保存文件 (友情提示)", host.Command("click adxRBtn_Open_Curr_Dir"));
                // The answer is queued before the click that opens the dialog.
                host.Command("answer " + pdf);
                host.Command("click Ribbon_Excel_PDF");
            }
            Assert.True(File.Exists(pdf));
            File.Delete(pdf);
            Excel.Workbook saved = new Excel.Application().Workbooks.Open(book);
            Assert.Equal(new object[] { 1.0, null, 2.0, null, null, 5.0, null, null }, ((Excel.Worksheet)saved.ActiveSheet).get_Range("H1:H8").Cells.Cast<Excel.Range>().Select(c => (object)c.Value));
        }
    }
}
