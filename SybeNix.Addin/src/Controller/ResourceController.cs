/*
 * Handles resource messages that arrive through OnServerMessage in an Office add-in, branching
 * first on the message's EventId and then, for most events, on whether the host is PowerPoint,
 * Word or Excel. Each branch parses the message into a typed event with FromEventData, then opens
 * or applies a file, inserts content or a picture, or imports Markdown text. Several branches
 * write an errcode into the event's Response and send it back. OnServerMessage returns true only
 * for apply-resource messages. SetAppControl must be called before any message that registers
 * one-page file names, because those paths use the stored AppController.
 */
namespace SybeNix.Addin.Controller
{
    using AddinExpress.MSO;
    using Microsoft.Office.Interop.PowerPoint;
    using SybeNix;
    using SybeNix.Addin;
    using SybeNix.Common;
    using SybeNix.Event;
    using SybeNix.Event.Events;
    using SybeNix.Helper;
    using SybeNix.Helper.Extend;
    using SybeNix.Helper.Insert;
    using SybeNix.Module;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SybeNix.Addin.Controller;

    /// <summary>
    /// Holds the add-in module used to reach the host application, the AppController used to
    /// register one-page file names, and a dictionary that persists across Word and Excel text
    /// insertions.
    /// </summary>
    internal class ResourceController
    {
        /// <summary>
        /// Stays null until SetAppControl runs. Case 10, the module-insert event and PowerPoint
        /// text insertion with a page path all call AddOnePageFileName on it, so those messages
        /// need it set first.
        /// </summary>
        AppController appController;
        /// <summary>
        /// Source of HostType and of the PowerPoint, Word and Excel application objects. When it is
        /// null, OnServerMessage does nothing and returns false.
        /// </summary>
        private AddinModule module;
        /// <summary>
        /// The same instance is passed by ref to WordInsertTxtClp and ExcelInsertTxtClp on every
        /// text-insert message, so whatever those calls store in it, or a replacement they assign,
        /// carries over to later messages.
        /// </summary>
        Dictionary<string, string> moduleMapti = new Dictionary<string, string>();

        /// <summary>
        /// Takes the module from AddinModule.CurrentInstance at construction time. If no instance
        /// exists yet, the field stays null and every message is ignored.
        /// </summary>
        public ResourceController()
        {
            this.module = AddinModule.CurrentInstance;
        }

        /// <summary>
        /// Lets the caller supply the module directly instead of reading the current instance.
        /// </summary>
        internal ResourceController(AddinModule addinModule)
        {
            this.module = addinModule;
        }

        /// <summary>
        /// Stores the controller used for AddOnePageFileName. It can be called after construction
        /// but must come before the messages that register page files.
        /// </summary>
        internal void SetAppControl(AppController appContro)
        {
            appController = appContro;
        }

        /// <summary>
        /// Parses the message into the event type matching its EventId and performs the matching
        /// host action. The result is true only for EEventApplyRes, even when that message fails to
        /// parse. Every other event id, recognised or not, returns false.
        /// </summary>
        internal bool OnServerMessage(EventData message)
        {
            // Stays false unless the apply-resource branch is entered.
            bool result = false;
            if (module == null)
                return result;

            // Read once for every message. PowerPoint branches and case 10 use it directly, and
            // the phone-picture branch uses its null-ness to decide between PowerPoint and Word.
            var currentApp = module.PptApp;
            if (message.EventId == EventIds.EEventApplyRes)
            {
                // Set before parsing, so a malformed apply-resource message still returns true
                // after its response is sent.
                result = true;
                var eventData = new EventApplyRes();
                // On a parse failure, the response is sent with whatever the event object already
                // holds, and no host action runs.
                if (!eventData.FromEventData(message))
                {
                    eventData.SendResponse();
                    return result;
                }

                // resType picks the action: 0, 1, 8 and 9 open or apply a file; 3 and 4 insert
                // from file; 5 and 7 insert with a page flag; 6 inserts a picture; 10 inserts a
                // one-page file. Other values, such as 2, fall to default and send the response
                // without setting errcode.
                switch (eventData.Data.resType)
                {
                    // In PowerPoint, this group applies the resource to a reusable active
                    // presentation or opens it as a new file. In Word and Excel, it opens the file
                    // through the per-host helper.
                    case 0:
                    case 1:
                    case 8:
                    case 9:
                        if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                        {
                            try
                            {
                                Presentation myPresentation = null;
                                // The && chain short-circuits, so ActivePresentation is read only
                                // when at least one presentation exists, and IsBank() is called
                                // only on a non-null presentation. The active presentation is
                                // reused only when IsBank() returns true.
                                if(currentApp.Presentations.Count > 0 &&
                                    currentApp.ActivePresentation != null &&
                                    currentApp.ActivePresentation.IsBank())
                                {
                                    myPresentation = currentApp.ActivePresentation;
                                }
                                if (myPresentation == null)
                                {
                                    // No reusable presentation exists, so the path is opened as a
                                    // new file. A null return leads to errcode 1 below.
                                    myPresentation = currentApp.NewPPTFile(eventData.Data.path);
                                }
                                else
                                {
                                    try
                                    {
                                        // Theme, template and slide insertion run in this order on
                                        // the reused presentation. If any of them throws, the
                                        // later steps are skipped and the catch opens the path as
                                        // a new file instead.
                                        myPresentation.ApplyTheme(eventData.Data.path);
                                        myPresentation.ApplyTemplate(eventData.Data.path);
                                        // Inserts the file's slides, from slide 1 to the end (-1),
                                        // at index 0 of the reused presentation.
                                        myPresentation.Slides.InsertFromFile(eventData.Data.path, 0, 1, -1);
                                    }
                                    catch (Exception e)
                                    {                             
                                        // The fallback replaces the reference, so errcode reflects
                                        // whether the new file opened, not whether the apply steps
                                        // succeeded.
                                        myPresentation = currentApp.NewPPTFile(eventData.Data.path);
                                    }
                                }


                                // 0 means a presentation is available, either reused and updated
                                // or newly opened. 1 means NewPPTFile returned null.
                                eventData.Response.errcode = myPresentation != null ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                // Reached when opening the new file itself throws, or when
                                // checking the presentations throws.
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "NewPPTFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaWord)
                        {
                            try
                            {
                                // The local named module hides the field, so the Word application
                                // is reached through this.module. The same pattern appears in the
                                // other Word and Excel branches below.
                                AddinModuleWord module = new AddinModuleWord();
                                bool retStatus = false;
                                retStatus = module.OpenWordFile(this.module.WordApp, eventData.Data.path);


                                // OpenWordFile's boolean result maps directly to errcode 0 or 1.
                                eventData.Response.errcode = retStatus ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "OpenWordFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaExcel)
                        {
                            try
                            {
                                // A fresh helper is created per message. The Excel application
                                // comes from the field through this.module.
                                AddinModuleExcel module = new AddinModuleExcel();
                                bool retStatus = false;
                                retStatus = module.OpenExcelFile(this.module.ExcelApp, eventData.Data.path);


                                eventData.Response.errcode = retStatus ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "OpenWordFile fail!");
                            }
                        }
                        break;
                    // Inserts the file's content into the current document. In PowerPoint, a slide
                    // must be in view.
                    case 3:
                    case 4:
                        if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                        {
                            try
                            {
                                // With no slide in view, errcode 2 is set and the break leaves the
                                // switch from inside the try. The response at the end of the
                                // branch is still sent.
                                if (currentApp.ActiveWindow.GetViewSlide() == null)
                                {
                                    eventData.Response.errcode = 2;
                                    break;
                                }

                                // insertNew is passed through to the insert helper unchanged.
                                var bNew = eventData.Data.insertNew;
                                bool bRet = ClipboardInsert.InsertFromFile(currentApp, eventData.Data.path, bNew);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaWord)
                        {
                            try
                            {
                                bool bRet = ClipboardInsert.InsertWordFromFile(this.module.WordApp, eventData.Data.path,
                                    eventData.Data.resType == 5);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaExcel)
                        {
                            try
                            {
                                // Excel always receives true as the third argument, whatever the
                                // resType.
                                bool bRet = ClipboardInsert.InsertExcelFromFile(this.module.ExcelApp, eventData.Data.path, 
                                    true);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        break;
                    // Like 3 and 4, but through InsertFromFile1 with a page flag. For example,
                    // resType 5 gives bPage2 = true and resType 7 gives false.
                    case 5:
                    case 7:
                        if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                        {
                            try
                            {
                                if (currentApp.ActiveWindow.GetViewSlide() == null)
                                {
                                    eventData.Response.errcode = 2;
                                    break;
                                }

                                // Only resType 5 sets the flag. Word and Excel compute the same
                                // condition inline as resType == 5.
                                bool bPage2 = false;
                                if (eventData.Data.resType == 5)
                                    bPage2 = true;

                                var bNew = eventData.Data.insertNew;
                                bool bRet = ClipboardInsert.InsertFromFile1(currentApp, eventData.Data.path, bPage2, bNew);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaWord)
                        {
                            try
                            {
                                AddinModuleWord module = new AddinModuleWord();
                                bool bRet = module.WordInsertClp(this.module.WordApp, eventData.Data.path,
                                    eventData.Data.resType == 5);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaExcel)
                        {
                            try
                            {
                                AddinModuleExcel module = new AddinModuleExcel();
                                bool bRet = module.ExcelInsertClp(this.module.ExcelApp, eventData.Data.path,
                                    eventData.Data.resType == 5);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        break;
                    // Inserts a picture file. In PowerPoint, the slide-in-view check applies as in
                    // the other insert cases.
                    case 6:
                        if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                        {
                            try
                            {
                                if (currentApp.ActiveWindow.GetViewSlide() == null)
                                {
                                    eventData.Response.errcode = 2;
                                    break;
                                }

                                var bNew = eventData.Data.insertNew;
                                bool bRet = PictureInsert.InsertFromFile(currentApp, eventData.Data.path, bNew);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "PictureInsert InsertFromFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaWord)
                        {
                            try
                            {
                                AddinModuleWord module = new AddinModuleWord();
                                // Only the Word application and path are given. The remaining
                                // three arguments are passed as null.
                                bool bRet = module.WordInsertPicture(this.module.WordApp, eventData.Data.path, null, null, null);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        else if (module.HostType == ADXOfficeHostApp.ohaExcel)
                        {
                            try
                            {
                                AddinModuleExcel module = new AddinModuleExcel();
                                bool bRet = module.ExcelInsertPicture(this.module.ExcelApp, eventData.Data.path);

                                eventData.Response.errcode = bRet ? 0 : 1;
                            }
                            catch (Exception e)
                            {
                                eventData.Response.errcode = 1;
                                LoggerCommon.Instance.Error(e, "ClipboardInsert InsertFromFile fail!");
                            }
                        }
                        break;
                    // Runs without checking HostType and always uses the PowerPoint application
                    // read at the top. errcode is not assigned here, so the response carries the
                    // Response object's existing value.
                    case 10:
                        {
                            string strFile = eventData.Data.path;
                            bool bNew = eventData.Data.insertNew;
                            // The file is registered with the controller before it is inserted.
                            // This throws if SetAppControl was never called.
                            appController.AddOnePageFileName(strFile);
                            MyAddin.OnePageInsert obj = new MyAddin.OnePageInsert();
                            // OnePageInsert receives the PowerPoint application, the file and the
                            // insertNew flag.
                            obj.InsertPPt(currentApp, strFile, bNew);
                        }
                        break;
                    default: break;
                }
                // One send covers every resType, including the errcode-2 breaks and the default
                // case.
                eventData.SendResponse();
            }
            else if (message.EventId == EventIds.EEventInsertModule)
            {
                // Imports Markdown text using up to five page template paths. This branch sends a
                // response only when parsing fails.
                var eventData = new EventInsertModuleFile();
                if (!eventData.FromEventData(message))
                {
                    eventData.SendResponse();
                    return result;
                }

                string strContent = eventData.Data.strcomm;
                // Each non-empty path is registered with the controller in order: home, directory,
                // serial number, number content, tail. Empty strings are skipped.
                if (eventData.Data.pathHomePage.Length > 0)
                {
                    appController.AddOnePageFileName(eventData.Data.pathHomePage);
                }
                if (eventData.Data.pathDirectoryPage.Length > 0)
                {
                    appController.AddOnePageFileName(eventData.Data.pathDirectoryPage);
                }
                if (eventData.Data.pathSerialNumberPage.Length > 0)
                {
                    appController.AddOnePageFileName(eventData.Data.pathSerialNumberPage);
                }
                if (eventData.Data.patNumberContentPage.Length > 0)
                {
                    appController.AddOnePageFileName(eventData.Data.patNumberContentPage);
                }
                if (eventData.Data.pathTailPage.Length > 0)
                {
                    appController.AddOnePageFileName(eventData.Data.pathTailPage);
                }

                // bNewPPt decides which PowerPoint instance receives the import: a newly created
                // one, or the add-in's current application.
                if (eventData.Data.bNewPPt)
                {
                    // Creates a separate COM object from this CLSID and casts it to a PowerPoint
                    // Application, so the import runs outside the host's own application object.
                    Type typeApp = Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B"));
                    var tmpPPtApp = (Microsoft.Office.Interop.PowerPoint.Application)Activator.CreateInstance(typeApp);
                    try
                    {
                        // The new-instance importer is given the temporary application. Any
                        // exception from SetPathData or ImportMarkdownData is caught and not
                        // reported, and the branch ends without a response.
                        MarkdownNewDataImport importdata = new MarkdownNewDataImport
                        {
                            pptApp = tmpPPtApp
                        };
                        // SetPathData must run before ImportMarkdownData so the import has the
                        // page paths. The same order is used in the current-application path
                        // below.
                        importdata.SetPathData(eventData.Data.pathHomePage, eventData.Data.pathDirectoryPage,
                            eventData.Data.pathSerialNumberPage, eventData.Data.patNumberContentPage, eventData.Data.pathTailPage);
                        importdata.ImportMarkdownData(strContent);
                    }
                    catch (Exception e)
                    { }
                }
                else
                {
                    // This path is not wrapped in a try, so an exception from the import
                    // propagates out of OnServerMessage.
                    MarkdownDataImport importdata = new MarkdownDataImport()
                    {
                        pptApp = currentApp
                    };
                    importdata.SetPathData(eventData.Data.pathHomePage, eventData.Data.pathDirectoryPage,
                        eventData.Data.pathSerialNumberPage, eventData.Data.patNumberContentPage, eventData.Data.pathTailPage);
                    importdata.ImportMarkdownData(strContent);
                }             
            }
            else if (message.EventId == EventIds.EEventInsertComm)
            {
                // Inserts text content into the host document. No response is sent after a
                // successful parse.
                var eventData = new EventInsertComm();
                if (!eventData.FromEventData(message))
                {
                    eventData.SendResponse();
                    return result;
                }
                
                if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                {
                    string strcomm = eventData.Data.strcomm;
                    string strPage = eventData.Data.onePagePaths;
                    
                    string paths = "";
                    // When IsMarkdown3 matches, the text is sent on as a new EventInsertModuleFile
                    // carrying only strcomm, and no PowerPoint insertion happens here.
                    if (MarkdownDataImport.IsMarkdown3(strcomm))
                    {
                        var tmpData = new EventInsertModuleFile();
                        tmpData.Data.strcomm = strcomm;
                        // The forwarded event gets no page paths, since only strcomm is set on its
                        // data.
                        tmpData.Send();
                        return result;
                    }
                    // A null onePagePaths leaves paths as the empty string, so nothing is
                    // registered and the insert helpers receive "".
                    if (strPage != null)
                    {
                        paths = strPage;
                        appController.AddOnePageFileName(strPage);
                    }
                    bool bLaterSlide = false;
                    MyAddin.OnePageInsert obj = new MyAddin.OnePageInsert();
                    // Inserts the page file first with bLaterSlide false, then InsertTxt3 places
                    // the text using the same paths value.
                    obj.InsertPPt(currentApp, paths, bLaterSlide);
                    ClipboardInsert.InsertTxt3(currentApp, paths, strcomm);                    
                }
                else if (module.HostType == ADXOfficeHostApp.ohaWord)
                {
                    string strcomm = eventData.Data.strcomm;

                    AddinModuleWord addinmodel = new AddinModuleWord();
                    // The callback turns each tip name reported by the Word helper into an
                    // EventVBATip message and sends it.
                    addinmodel.m_TipDelegate = delegate(string name)
                    {
                        var tmpData = new EventVBATip();
                        tmpData.Data.tip = name;
                        tmpData.Send();
                    };
                    // moduleMapti is passed by ref, so the helper may update or replace the shared
                    // dictionary for later messages.
                    addinmodel.WordInsertTxtClp(this.module.WordApp, ref moduleMapti, strcomm);
                }
                else if(module.HostType == ADXOfficeHostApp.ohaExcel)
                {
                    string strcomm = eventData.Data.strcomm;

                    AddinModuleExcel module = new AddinModuleExcel();
                    // Same tip forwarding as the Word branch, written as a lambda.
                    module.m_TipDelegate = name => { var tip = new EventVBATip(); tip.Data.tip = name; tip.Send(); };
                    // Excel shares the same moduleMapti dictionary with Word.
                    module.ExcelInsertTxtClp(this.module.ExcelApp, ref moduleMapti, strcomm);
                }

            }
            else if (message.EventId == EventIds.EEventReplaceInsertComm)
            {
                var eventData = new EventReplaceInsertComm();
                if (!eventData.FromEventData(message))
                {
                    eventData.SendResponse();
                    return result;
                }
                string strcomm = eventData.Data.strcomm;

                // Uses the PowerPoint application with an empty path regardless of HostType, and
                // sends no response on success.
                ClipboardInsert.InsertTxt2(currentApp, "", strcomm);
            }
            else if (message.EventId == EventIds.EEventApplyShopFile)
            {
                var eventData = new EventApplyShopFile();
                // Unlike the other branches, a parse failure here sends no response.
                if (eventData.FromEventData(message))
                {
                    try
                    {
                        string path = eventData.Data.filePath;
                        
                        // For trial requests, success is reported without opening or applying
                        // anything.
                        if (eventData.Data.trial)
                        {
                            eventData.Response.errcode = 0;
                        }
                        else {                     
                            Presentation myPresentation = null;
                            // Same reuse rule as apply-resource cases 0, 1, 8 and 9: an active
                            // presentation is reused only when IsBank() returns true. Otherwise,
                            // or if the apply steps throw, the file is opened as a new
                            // presentation.
                            if (currentApp.Presentations.Count > 0 &&
                                currentApp.ActivePresentation != null &&
                                currentApp.ActivePresentation.IsBank())
                            {
                                myPresentation = currentApp.ActivePresentation;
                            }
                            if (myPresentation == null)
                            {
                                myPresentation = currentApp.NewPPTFile(path);
                            }
                            else
                            {
                                try
                                {
                                    myPresentation.ApplyTheme(path);
                                    myPresentation.ApplyTemplate(path);
                                    myPresentation.Slides.InsertFromFile(path, 0, 1, -1);
                                }
                                catch (Exception e)
                                {
                                    myPresentation = currentApp.NewPPTFile(path);
                                }
                            }


                            eventData.Response.errcode = myPresentation != null ? 0 : 1;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception here yields errcode 2, whereas the matching PowerPoint code
                        // in the apply-resource branch reports 1.
                        eventData.Response.errcode = 2;
                    }
                    // Sent after both the trial and the non-trial paths, including the catch.
                    eventData.SendResponse();
                }
            }
            else if(message.EventId == EventIds.EEventOnInsertPicFromPhone)
            {
                // Inserts each picture path in turn, into PowerPoint when a PowerPoint application
                // exists, otherwise into Word.
                var eventData = new EventOnInsertPicFromPhone();
                if (eventData.FromEventData(message))
                {
                    // A null or empty list returns at once, without sending any response.
                    if (eventData.Data.path == null || eventData.Data.path.Count == 0)
                        return false;
                    // A break inside the loop stops all remaining pictures. For example, if the
                    // first of three paths finds no slide in view, errcode is 2 and the other two
                    // are never tried.
                    foreach (var path in eventData.Data.path)
                    {
                        try
                        {
                            bool bRet = false;
                            // The PowerPoint application is preferred whenever it is non-null.
                            // When neither application exists, bRet stays false and errcode
                            // becomes 1.
                            if (currentApp != null)
                            {
                                if (currentApp.ActiveWindow.GetViewSlide() == null)
                                {
                                    eventData.Response.errcode = 2;
                                    break;
                                }

                                bRet = PictureInsert.InsertFromFile(currentApp, path, false);
                            }
                            else if (module.WordApp != null)
                            {
                                var currWordApp = module.WordApp;
                                // Documents.Count is checked first so ActiveDocument is not read
                                // when no document is open. Either condition gives errcode 2 and
                                // stops the loop.
                                if (currWordApp.Documents.Count == 0 || currWordApp.ActiveDocument == null)
                                {
                                    eventData.Response.errcode = 2;
                                    break;
                                }
                                // Each picture is added as an inline shape to the active document.
                                // A non-null return counts as success.
                                bRet = currWordApp.ActiveDocument.InlineShapes.AddPicture(path) != null;
                            }

                            // errcode is overwritten for each picture, so it reflects only the
                            // last path tried.
                            eventData.Response.errcode = bRet? 0 : 1;
                        }
                        catch (Exception e)
                        {
                            eventData.Response.errcode = 1;
                            LoggerCommon.Instance.Error(e, "PictureInsert InsertFromFile fail!");
                        }
                    }
                    eventData.SendResponse();
                }
            }

            // True only when the apply-resource branch ran. The early returns and every other
            // event give false.
            return result;
        }

    }
}
