/*
 * Relays between the Office host (PowerPoint, Word or Excel, whichever module app is non-null) and
 * the SybeNix event channel. Host callbacks such as window activation, presentation and document
 * events, and ribbon clicks become events that are sent out. Incoming EventData handled by
 * OnServerMessage replaces ribbon menu models, answers state queries or feeds task panes. The
 * window handles captured in OnWindowActivate are shared state: most outgoing events copy them
 * into their payload, so anything sent before the first activation carries zero handles. Ribbon
 * models are read from per-host .cfg files once InitInfo has built their paths, then replaced from
 * messages and written back.
 */
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Addin.App;
using SybeNix.Addin.ExcelDlg;
using SybeNix.Addin.ExcelFile;
using SybeNix.Addin.PPTFile;
using SybeNix.Addin.Ribbon;
using SybeNix.Addin.WordFile;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using SybeNix.Helper;
using SybeNix.Helper.Extend;
using SybeNix.Module;
using SybeNix.Module.Enum;
using SybeNix.Module.Enum.Exception;
using SybeNix.Module.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace SybeNix.Addin.Controller
{
    using Excel = Microsoft.Office.Interop.Excel;
    using File = System.IO.File;
    using Native = SybeNix.Common.Native;
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Task = System.Threading.Tasks.Task;
    using Word = Microsoft.Office.Interop.Word;

    internal class AppController
    {
        /// <summary>
        /// Host add-in module. Which of ExcelApp, WordApp or PptApp is non-null decides the host
        /// branch taken in most methods below.
        /// </summary>
        private AddinModule module;
        /// <summary>
        /// Created on the first data-type conversion click, bound to the Excel application current
        /// at that moment, and reused for later clicks.
        /// </summary>
        private ConvGenTxt convGenTxt;
        /// <summary>
        /// Created on the first check-box toggle; its Excel application is reassigned on every
        /// toggle before use.
        /// </summary>
        private QuickRetValue quickRetValue;
        /// <summary>
        /// Assigned only by InitInfo and only for an Excel host. TestActionCommon checks ExcelApp
        /// before calling it, so InitInfo has to run before ribbon actions reach it.
        /// </summary>
        private SybeNix.Addin.ExcelDlg.ExcelMgrRun excelMgrRun;

        /// <summary>
        /// Top-level frame of the last activated window, set by OnWindowActivate and stamped into
        /// nearly every outgoing event; IntPtr.Zero until the first activation.
        /// </summary>
        private IntPtr _directhWnd;
        /// <summary>
        /// Document child window from the same activation. The Excel branch keeps the previous
        /// value when its child lookup fails.
        /// </summary>
        private IntPtr _documenthWnd;
        /// <summary>
        /// Assigned only in the PowerPoint branch of OnWindowActivate. When it is non-zero,
        /// GetComObjFromDocHandle prefers it over the document handle.
        /// </summary>
        private IntPtr _PanehWnd;
        /// <summary>
        /// Ribbon menu models. Each stays null until a config file or a server message supplies
        /// one, and every assignment path calls the matching Update method.
        /// </summary>
        private RibbonMore _ribbonMore;
        private RibbonMore2 _ribbonMore2;
        private RibbonResMore _ribbonResMore;
        private RibbonChatGpt _ribbonChatGpt;
        /// <summary>
        /// Unlike the models above, these two have no backing file, so they come only from server
        /// messages and are null after every start.
        /// </summary>
        private RibbonMoreToolsFuncs _ribbonMoreToolsFuncs;
        private RibbonMoreLinersFuncs _ribbonMoreLinersFuncs;
        private RibbonMoreHotword _ribbonHotword;

        /// <summary>
        /// Per-host config paths built by InitInfo. For a host type that is none of the three, the
        /// conditional yields "" and the path is just DataFolder, without ".cfg". The load and save
        /// methods therefore re-check Contains(".cfg") and rebuild the path from the current host
        /// type.
        /// </summary>
        private string _ribbonMoreFile;
        private string _ribbonMoreFile2;
        private string _ribbonHotWordFile;
        private string _ribbonResMoreFile;
        private string _ribbonChatgptFile;

        /// <summary>
        /// Set by OnConnected and cleared by OnDisconnected; it gates only the activate and destroy
        /// events raised inside WndProcDelegateCall.
        /// </summary>
        private bool _bConnected;
        /// <summary>
        /// Keyed by top-level frame handle. OnWindowActivate creates or refreshes the entry, and
        /// WM_DESTROY removes it after restoring the old procedure.
        /// </summary>
        private Dictionary<IntPtr, WndProcRecord> _wndProc = new Dictionary<IntPtr, WndProcRecord>();
        /// <summary>
        /// Document handles already reported. The first activation of a handle reports NewDocument
        /// = true; the key is then set, and later activations report false.
        /// </summary>
        private Dictionary<IntPtr, bool> fWndDocList = new Dictionary<IntPtr, bool>();

        /// <summary>
        /// Per-frame record. OnWindowActivate rewrites hostHwnd, docHwnd and paneHwnd on every
        /// activation of that frame, and WndOld is what WndProcDelegateCall forwards to or
        /// restores.
        /// </summary>
        internal class WndProcRecord
        {
            internal Native.User32.WndProcDelegate WndNew;
            internal Native.User32.WndProcDelegate WndOld;
            internal IntPtr docHwnd;
            internal IntPtr hostHwnd;
            internal IntPtr paneHwnd;
        }

        /// <summary>
        /// Pairs a task pane's own window handle with the pane object and its host, so message
        /// handlers can cast frmPane back to the host-specific pane type.
        /// </summary>
        private class WndSideRecord
        {
            internal IntPtr handle;
            internal object frmPane;
            internal OfficeHostEnum host;
        }
        /// <summary>
        /// Keyed by the host frame handle, one pane per frame; registering another pane for the
        /// same frame overwrites the earlier record.
        /// </summary>
        private Dictionary<IntPtr, WndSideRecord> _sideList = new Dictionary<IntPtr, WndSideRecord>();
        /// <summary>
        /// Read by OnWindowActivate and the left-side update message; entries are Excel left panes
        /// keyed by frame handle.
        /// </summary>
        private Dictionary<IntPtr, WndSideRecord> _sideLeftList = new Dictionary<IntPtr, WndSideRecord>();
        /// <summary>
        /// Case-insensitive set of presentation full names; only the key matters and the value is
        /// always 1. The open and close-final handlers return early for names in it, sending
        /// nothing.
        /// </summary>
        private Dictionary<string, int> OnePagefilename = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Frame handle of the presentation most recently seen in OnPresentationCloseFinal; an int
        /// because Application.HWND is an int.
        /// </summary>
        private int fClosePresentation = 0;

        /// <summary>
        /// Last activation's handles, copied at the end of OnWindowActivate. Excel pane
        /// registration and SendWordDocumentOpen read them, and SendWordDocumentOpen may fill them
        /// itself while they are still zero.
        /// </summary>
        private IntPtr fLastActiveDirectHwnd = IntPtr.Zero;
        private IntPtr fLastActiveDocumentHwnd = IntPtr.Zero;
        /// <summary>
        /// Checked at the top of each loop pass in the OnPopNewPage worker threads; once true, each
        /// worker stops at its next pass.
        /// </summary>
        private bool bExistthread;

        /// <summary>
        /// Takes the module singleton. InitInfo still has to run before OnRibbonLoaded; otherwise
        /// each path field is null, its Contains call throws, the catch swallows it, and that
        /// ribbon is skipped.
        /// </summary>
        internal AppController()
        {
            module = AddinModule.CurrentInstance;
        }

        internal AppController(AddinModule addinModule)
        {
            module = addinModule;
        }

        /// <summary>
        /// Prepares Excel function support for an Excel host, then builds the five config paths.
        /// For a Word host, for example, the first path becomes DataFolder combined with
        /// "rbwordmore.cfg".
        /// </summary>
        internal void InitInfo()
        {
            if (module.ExcelApp != null)
            {
                excelMgrRun = new ExcelMgrRun();
                //初始注册函数
                try
                {
                    // A failure here is swallowed, so the config paths below are still built even
                    // when the Excel function data can't be bound.
                    excelMgrRun.BindInitData();
                }
                catch (Exception)
                {
                }
            }
            _ribbonMoreFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "rbmore.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "rbwordmore.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "rbexcelmore.cfg" : "");
            _ribbonMoreFile2 = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "rbmore2.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "rbwordmore2.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "rbexcelmore2.cfg" : "");
            _ribbonHotWordFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "hotppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "hotword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "hotexcel.cfg" : "");
            _ribbonResMoreFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "resppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "resword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "resexcel.cfg" : "");
            _ribbonChatgptFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "chatppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "chatword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "chatexcel.cfg" : "");
        }

        internal void OnHostApplicationInitialized()
        {
            InitInfo();
        }

        /// <summary>
        /// Loads the five file-backed ribbon models and applies each to the ribbon. Each block has
        /// its own try, so a bad or unreadable file skips only its own ribbon. When a file is
        /// missing the field keeps its current value, which may be a model from an earlier message,
        /// and that model is still applied.
        /// </summary>
        internal void OnRibbonLoaded()
        {
            try
            {
                // Rebuilds the path when InitInfo ran with an unrecognised host type; an unchanged
                // host type yields the same extension-less path again.
                if (!_ribbonMoreFile.Contains(".cfg"))
                {
                    _ribbonMoreFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "rbmore.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "rbwordmore.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "rbexcelmore.cfg" : "");
                }
                if (File.Exists(_ribbonMoreFile))
                {
                    _ribbonMore = RibbonMore.FromFile(_ribbonMoreFile);
                }
                // The update runs whenever a model exists, whether it came from the file just read
                // or from an earlier server message.
                if (_ribbonMore != null)
                {
                    UpdateRibbonMore();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (!_ribbonMoreFile2.Contains(".cfg"))
                {
                    _ribbonMoreFile2 = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "rbmore2.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "rbwordmore2.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "rbexcelmore2.cfg" : "");
                }
                if (File.Exists(_ribbonMoreFile2))
                {
                    _ribbonMore2 = RibbonMore2.FromFile(_ribbonMoreFile2);
                }
                if (_ribbonMore2 != null)
                {
                    UpdateRibbonMore2();
                }
            }
            catch (Exception)
            {
            }            
            try
            {
                if (!_ribbonResMoreFile.Contains(".cfg"))
                {
                    _ribbonResMoreFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "resppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "resword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "resexcel.cfg" : "");
                }
                if (File.Exists(_ribbonResMoreFile))
                {
                    _ribbonResMore = RibbonResMore.FromFile(_ribbonResMoreFile);
                }
                if (_ribbonResMore != null)
                {
                    UpdateRibbonResMore();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (!_ribbonChatgptFile.Contains(".cfg"))
                {
                    _ribbonChatgptFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "chatppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "chatword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "chatexcel.cfg" : "");
                }
                if (File.Exists(_ribbonChatgptFile))
                {
                    _ribbonChatGpt = RibbonChatGpt.FromFile(_ribbonChatgptFile);
                }
                if (_ribbonChatGpt != null)
                {
                    UpdateRibbonChat();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                if (!_ribbonHotWordFile.Contains(".cfg"))
                {
                    _ribbonHotWordFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "hotppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "hotword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "hotexcel.cfg" : "");
                }
                if (File.Exists(_ribbonHotWordFile))
                {
                    _ribbonHotword = RibbonMoreHotword.FromFile(_ribbonHotWordFile);
                }
                if (_ribbonHotword != null)
                {
                    UpdateRibbonHotWord();
                }
            }
            catch (Exception)
            {//ribbon文件加载失败不影响后续
            }
        }

        /// <summary>
        /// Asks the window for its COM object through AccessibleObjectFromWindow with the IDispatch
        /// interface id. Returns null when the handle is no longer a window or the call fails, and
        /// otherwise the object it filled in.
        /// </summary>
        private object GetComObjFromHandle(IntPtr hWndPtr)
        {
            if (!Native.User32.IsWindow(hWndPtr))
            {
                return null;
            }

            //伪对象接口iid
            Guid guid = new Guid(Native.UID.IID_IDispatch);
            object oWeb = null;
            int hr = Native.User32.AccessibleObjectFromWindow(hWndPtr,
        4294967280,
            ref guid,
            ref oWeb);

            // A negative HRESULT is a COM failure; the out object is ignored then.
            if (hr < 0)
            {
                return null;
            }

            return oWeb;
        }

        /// <summary>
        /// Picks the window to query: the pane handle recorded for this host frame when there is
        /// one, otherwise the given document handle. For a PowerPoint frame whose activation found
        /// a Slide pane, the pane's object is returned, not the document window's.
        /// </summary>
        private object GetComObjFromDocHandle(IntPtr hWndHost, IntPtr hWndDoc)
        {
            IntPtr hWndPtr = hWndDoc;

            if (_wndProc.ContainsKey(hWndHost))
            {
                WndProcRecord _wr = _wndProc[hWndHost];
                if (_wr.paneHwnd != IntPtr.Zero)
                {
                    hWndPtr = _wr.paneHwnd;
                }
            }
            return GetComObjFromHandle(hWndPtr);
        }
        /// <summary>
        /// Dispatches one incoming message by EventId; each branch parses with FromEventData and
        /// ignores messages that fail to parse. Only the response and direct-handle branches return
        /// true, so every other branch, handled or not, returns false.
        /// </summary>
        internal bool OnServerMessage(EventData message)
        {
            if (message.EventId == EventIds.EEventPing)
            {
                EventPing eventPing = new EventPing();
                if (eventPing.FromEventData(message))
                {
                    // A ping is answered on the same request with a fixed pong string.
                    eventPing.Response.Pong = "c#";

                    eventPing.SendResponse();
                }


            }
            else if (message.EventId == EventIds.EEventResponse)
            {
                EventResponse eventResp = new EventResponse();

                if (eventResp.FromEventData(message))
                {
                    // Replies to events this side sent earlier go to the shared EventFactory queue
                    // and are not handled here.
                    Singleton<EventFactory>.GetInstance().PushResponse(eventResp);
                }
                return true;
            }
            else if (message.EventId == EventIds.EEventGetDirectHwnd)
            {
                EventGetDirectHwnd eventPing = new EventGetDirectHwnd();

                // Nothing is sent while no window has been activated (_directhWnd zero), but the
                // branch still returns true. The handle is cut to 32 bits for the payload.
                if (eventPing.FromEventData(message) && _directhWnd.ToInt64() != 0)
                {

                    // A sync request is answered on the request itself; otherwise a separate event
                    // carrying the handle is sent.
                    if (eventPing.Msg.Sync)
                    {
                        eventPing.Response.DirectHwnd = (uint)_directhWnd.ToInt64();
                        eventPing.SendResponse();
                    }
                    else
                    {
                        EventGetDirectHwnd result = new EventGetDirectHwnd();
                        result.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
                        result.Send();
                    }
                }
                return true;
            }
            else if (message.EventId == EventIds.EEventRibbonMore)
            {
                EventRibbonMore eventRibbonMore = new EventRibbonMore();

                if (eventRibbonMore.FromEventData(message))
                {
                    RibbonMore ribbonMore = RibbonMore.FromEvent(eventRibbonMore);
                    // When the incoming model differs from the current one by RibbonMore's own
                    // equality, the ribbon is updated first and the file saved after, so a failed
                    // write (swallowed) can't block the menu change.
                    if (_ribbonMore != ribbonMore)
                    {
                        _ribbonMore = ribbonMore;

                        UpdateRibbonMore();
                        TrySaveRibbonMore();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventRibbonMore2)
            {
                EventRibbonMore2 eventRibbonMore = new EventRibbonMore2();

                if (eventRibbonMore.FromEventData(message))
                {
                    RibbonMore2 ribbonMore = RibbonMore2.FromEvent(eventRibbonMore);
                    if (_ribbonMore2 != ribbonMore)
                    {
                        _ribbonMore2 = ribbonMore;

                        UpdateRibbonMore2();
                        TrySaveRibbonMore2();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventRibbonHotword)
            {
                EventRibbonHotword eventRibbonMore = new EventRibbonHotword();

                if (eventRibbonMore.FromEventData(message))
                {
                    RibbonMoreHotword ribbonMore = RibbonMoreHotword.FromEvent(eventRibbonMore);
                    if (_ribbonHotword != ribbonMore)
                    {
                        _ribbonHotword = ribbonMore;

                        UpdateRibbonHotWord();
                        TrySaveRibbonHot();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventRibbonResMore)
            {
                EventRibbonResMore eventRibbonMore = new EventRibbonResMore();

                if (eventRibbonMore.FromEventData(message))
                {
                    RibbonResMore ribbonMore = RibbonResMore.FromEvent(eventRibbonMore);
                    if (_ribbonResMore != ribbonMore)
                    {
                        _ribbonResMore = ribbonMore;

                        UpdateRibbonResMore();
                        TrySaveRibbonResMore();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventRibbonChatGpt)
            {
                EventRibbonChatGpt eventChatGpt = new EventRibbonChatGpt();

                if (eventChatGpt.FromEventData(message))
                {
                    RibbonChatGpt ribbonChat = RibbonChatGpt.FromEvent(eventChatGpt);
                    if (_ribbonChatGpt != ribbonChat)
                    {
                        _ribbonChatGpt = ribbonChat;

                        UpdateRibbonChat();
                        TrySaveRibbonChatGpt();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventRibbonMoreToolFuncs)
            {
                // Tool and link lists are applied to the ribbon only and are not saved, so they
                // need a new message after each start.
                EventMoreToolsFuncs eventMore = new EventMoreToolsFuncs();

                if (eventMore.FromEventData(message))
                {
                    RibbonMoreToolsFuncs ribbonMore = RibbonMoreToolsFuncs.FromEvent(eventMore);
                    if (_ribbonMoreToolsFuncs != ribbonMore)
                    {
                        _ribbonMoreToolsFuncs = ribbonMore;

                        UpdateRibbonMoreToolsFuncs();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventRibbonMoreLinerFuncs)
            {
                EventMoreLinerFuncs eventMore = new EventMoreLinerFuncs();

                if (eventMore.FromEventData(message))
                {
                    RibbonMoreLinersFuncs ribbonMore = RibbonMoreLinersFuncs.FromEvent(eventMore);
                    if (_ribbonMoreLinersFuncs != ribbonMore)
                    {
                        _ribbonMoreLinersFuncs = ribbonMore;

                        UpdateRibbonMoreLinersFuncs();
                    }
                }
            }
            else if (message.EventId == EventIds.EEventOnQueryFileState)
            {
                // Reports the active file of the first non-null host, checked in the order
                // PowerPoint, Word, Excel. Any COM exception skips the remaining assignments,
                // including bSuccess, yet the response below is still sent once the request
                // parses.
                EventOnQueryFileState eventPing = new EventOnQueryFileState();

                if (eventPing.FromEventData(message))
                {
                    try
                    {
                        if (module.PptApp != null)
                        {
                            PowerPoint.DocumentWindow dw = module.PptApp.ActiveWindow;
                            // The tri-state counts anything other than msoFalse as saved.
                            eventPing.Response.bSaved = dw.Presentation.Saved != Office.MsoTriState.msoFalse;
                            eventPing.Response.Path = dw.Presentation.Path;
                            eventPing.Response.FullName = dw.Presentation.FullName;
                            eventPing.Response.Name = dw.Presentation.Name;
                            eventPing.Response.bSuccess = true;
                        }
                        else if (module.WordApp != null)
                        {
                            Word.Window dw = module.WordApp.ActiveWindow;
                            eventPing.Response.bSaved = dw.Document.Saved;
                            eventPing.Response.Path = dw.Document.Path;
                            eventPing.Response.FullName = dw.Document.FullName;
                            eventPing.Response.Name = dw.Document.Name;
                            eventPing.Response.bSuccess = true;
                        }
                        else if (module.ExcelApp != null)
                        {
                            // The workbook comes from the active window's Parent. A non-workbook
                            // parent makes the cast null, the next line throws, and the catch
                            // leaves bSuccess unset.
                            Excel.Workbook dw = module.ExcelApp.ActiveWindow.Parent as Excel.Workbook;
                            eventPing.Response.bSaved = dw.Saved;
                            eventPing.Response.Path = dw.Path;
                            eventPing.Response.FullName = dw.FullName;
                            eventPing.Response.Name = dw.Name;
                            eventPing.Response.bSuccess = true;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    eventPing.SendResponse();
                }


            }
            else if (message.EventId == EventIds.EEventOnUpdateSideRes)
            {
                // Finds the pane registered for the message's frame handle and forwards the
                // update. A pane whose type doesn't match the recorded host casts to null, and the
                // update is dropped.
                EventOnUpdateSideRes eventPing = new EventOnUpdateSideRes();

                if (eventPing.FromEventData(message))
                {
                    IntPtr directHwnd = (IntPtr)eventPing.Data.DirectHwnd;
                    if (_sideList.ContainsKey(directHwnd))
                    {
                        WndSideRecord record = _sideList[directHwnd];
                        if (record.host == OfficeHostEnum.POWERPOINT)
                        {
                            FrmPPTResourceTaskPane pane = record.frmPane as FrmPPTResourceTaskPane;
                            if (pane != null)
                            {
                                pane.OnSideResUpdate(eventPing);
                            }
                        }
                        else if (record.host == OfficeHostEnum.WORD)
                        {
                            SybeNix.Addin.WordFile.FrmWordResourceTaskPane pane = record.frmPane as SybeNix.Addin.WordFile.FrmWordResourceTaskPane;
                            if (pane != null)
                            {
                                pane.OnSideResUpdate(eventPing);
                            }
                        }
                        else if (record.host == OfficeHostEnum.EXCEL)
                        {
                            FrmExcelResourceTaskPane pane = record.frmPane as FrmExcelResourceTaskPane;
                            if (pane != null)
                            {
                                pane.OnSideResUpdate(eventPing);
                            }
                        }
                    }
                }
            }
            else if (message.EventId == EventIds.EEventOnUpdateLeftSideRes)
            {
                // Left-side updates are delivered only to Excel left panes.
                EventOnUpdateLeftSideRes eventPing = new EventOnUpdateLeftSideRes();

                if (eventPing.FromEventData(message))
                {
                    IntPtr directHwnd = (IntPtr)eventPing.Data.DirectHwnd;
                    if (_sideLeftList.ContainsKey(directHwnd))
                    {
                        WndSideRecord record = _sideLeftList[directHwnd];
                        if (record.host == OfficeHostEnum.EXCEL)
                        {
                            FrmExcelTaskPaneLeft pane = record.frmPane as FrmExcelTaskPaneLeft;
                            if (pane != null)
                            {
                                pane.OnSideResUpdate(eventPing);
                            }
                        }
                    }
                }
            }
            else if (message.EventId == EventIds.EEventJsBindOpenNewdoc)
            {
                // Runs the built-in "FileNewDefault" command in whichever host is present. The
                // PowerPoint call has no try block, so an error there leaves OnServerMessage by
                // exception; Word and Excel errors are swallowed.
                EventJsBindOpenNewdoc eventPing = new EventJsBindOpenNewdoc();

                if (eventPing.FromEventData(message))
                {
                    PowerPoint.Application pptApp = module.PptApp;
                    if (pptApp != null)
                    {
                        pptApp.CommandBars.ExecuteMso("FileNewDefault");
                    }else
                    {
                        Word.Application wordApp = module.WordApp;
                        if(wordApp!=null)
                        {
                            try
                            {
                                wordApp.CommandBars.ExecuteMso("FileNewDefault");
                            }
                            catch (Exception)
                            {

                            }
                        }else
                        {
                            Excel.Application excelApp = module.ExcelApp;
                            if(excelApp!=null)
                            {
                                try
                                {
                                    excelApp.CommandBars.ExecuteMso("FileNewDefault");
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }
            }
            else if (message.EventId == EventIds.EEventJsBindOpenNewdoc2)
            {
                // Same as the branch above, except that the parsed event is sent back afterward,
                // even when no host application is available.
                EventJsBindOpenNewdoc2 eventPing = new EventJsBindOpenNewdoc2();

                if (eventPing.FromEventData(message))
                {
                    PowerPoint.Application pptApp = module.PptApp;
                    if (pptApp != null)
                    {
                        pptApp.CommandBars.ExecuteMso("FileNewDefault");
                    }
                    else
                    {
                        Word.Application wordApp = module.WordApp;
                        if (wordApp != null)
                        {
                            try
                            {
                                wordApp.CommandBars.ExecuteMso("FileNewDefault");
                            }
                            catch (Exception)
                            {

                            }
                        }
                        else
                        {
                            Excel.Application excelApp = module.ExcelApp;
                            if (excelApp != null)
                            {
                                try
                                {
                                    excelApp.CommandBars.ExecuteMso("FileNewDefault");
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                    eventPing.Send();
                }
            }
            else if(message.EventId == EventIds.EEventQueryActivePresentation)
            {
                // Returns NotExistPresentation when there is no PowerPoint app or it has no
                // presentations; otherwise it returns the frame and active window handles with
                // Succeed.
                EventQueryActivePresentation eventPing = new EventQueryActivePresentation();

                if (eventPing.FromEventData(message))
                {
                    PowerPoint.Application pptApp = module.PptApp;
                    if (pptApp == null || pptApp.Presentations.Count == 0)
                    {
                        eventPing.Response.errcode = (int)OfficeException.NotExistPresentation;
                    }
                    else
                    {
                        eventPing.Response.DirectHwnd = (uint)pptApp.ActiveWindow.Application.HWND;
                        eventPing.Response.DocumentHwnd = (uint)pptApp.ActiveWindow.HWND;
                        eventPing.Response.errcode = (int)OfficeException.Succeed;
                    }
                    eventPing.SendResponse();
                }
            }
            else if (message.EventId == EventIds.EEventEditChartOpenChartLib)
            {
                // Only in PowerPoint: the request is turned into an ordinary ribbon action for the
                // chart resource ribbon, carrying the current handles, the same payload a ribbon
                // click would produce.
                if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                {
                    EventOpenChartLib eventPing = new EventOpenChartLib();

                    if (eventPing.FromEventData(message))
                    {
                        EventOnRibbonActionCommon _event = new EventOnRibbonActionCommon();

                        _event.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
                        _event.Data.DocumentHwnd = (uint)_documenthWnd.ToInt64();
                        _event.Data.RibbonName = "Ribbon_ResourceChart";
                        _event.Data.RibbonId = RibbonIds.Ribbon_PPT_Data_Graphic;
                        _event.Data.Tag = null;
                        _event.Send();
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Window procedure for subclassed frames. Windows without a record or old procedure go to
        /// DefWindowProc. Otherwise activation and destroy are reported (only while connected), and
        /// the message is always passed on to the original procedure.
        /// </summary>
        private IntPtr WndProcDelegateCall(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam)
        {
            if (!_wndProc.ContainsKey(hWnd) ||
                _wndProc[hWnd].WndOld == null)
            {
                return Native.User32.DefWindowProc(hWnd, message, wParam, lParam);
            }

            // Captured before the switch because WM_DESTROY removes the record, and the final
            // forward still needs the old procedure.
            Native.User32.WndProcDelegate _wndProcOld =
                    _wndProc[hWnd].WndOld;

            switch (message)
            {
                case (int)Native.WMessages.WM_ACTIVATE:
                    {
                        // A low word of 0 means the window is being deactivated; only activations
                        // are reported.
                        int nState = Native.User32.LOWORD(wParam);

                        if (_bConnected && nState != 0)
                        {
                            EventOnWin32WindowActive eventActive = new EventOnWin32WindowActive();
                            eventActive.Data.nState = Native.User32.LOWORD(wParam);
                            eventActive.Data.hWnd = (uint)hWnd.ToInt64();
                            eventActive.Data.bMinimized = Native.User32.HIWORD(wParam) != 0;
                            eventActive.Data.wndOther = (uint)lParam.ToInt64();
                            eventActive.Send();
                        }
                    }
                    break;
                case (int)Native.WMessages.WM_DESTROY:
                    {
                        if (_wndProc.ContainsKey(hWnd))
                        {
                            WndProcRecord _wr = _wndProc[hWnd];

                            // Puts the original procedure back before dropping the record, so
                            // messages after destruction no longer go through this delegate.
                            Native.User32.SetWindowProc(hWnd, _wr.WndOld);
                            _wndProc.Remove(hWnd);
                        }

                        if (_bConnected)
                        {
                            EventOnWin32WindowDestroy eventDestroy = new EventOnWin32WindowDestroy();
                            eventDestroy.Data.hWnd = (uint)hWnd.ToInt64();
                            eventDestroy.Send();
                        }
                    }
                    break;
                // Position changes get no extra handling here; they fall through to the original
                // procedure like any other message.
                case (int)Native.WMessages.WM_WINDOWPOSCHANGED:
                    {

                    }
                    break;
            }

            return _wndProcOld(hWnd, message, wParam, lParam);
        }

        /// <summary>
        /// Sends an empty request event and does nothing locally.
        /// </summary>
        internal void AI_NEW()
        {
            EventOnAiNewPPt eventAI = new EventOnAiNewPPt();
            eventAI.Send();
        }
        /// <summary>
        /// Logs the action over the event channel, then reveals the active file in Explorer.
        /// </summary>
        internal void OpenFileDir()
        {
            SendLog("OpenFileDir");
            OnTestOpenFileDir();
        }

        /// <summary>
        /// Logs, then sends the same build request as the menu and button paths in
        /// TestActionCommon.
        /// </summary>
        internal void AipptBuild()
        {
            SendLog("start_AipptBuild");
            AipptBuild2();
        }
        internal void AipptBuild2()
        {
            EventOpenAipptBuild eventPing = new EventOpenAipptBuild();

            eventPing.Send();
        }

        /// <summary>
        /// Only the equal-cell indication check box is handled, and any exception is swallowed;
        /// other ids are ignored.
        /// </summary>
        internal void OnCheckBox(object sender, IRibbonControl control, bool pressed)
        {
            if (control.Id == "adxRCheckBox_IndicationEqualCell")
            {
                try
                {
                    SendLog(control.Id);
                    if (quickRetValue == null)
                    {
                        quickRetValue = new QuickRetValue();
                    }
                    quickRetValue.setExeclApp(module.ExcelApp);
                    quickRetValue.IndicationEqualCell(pressed);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Log lines are sent over the event channel as events rather than written to the local
        /// logger.
        /// </summary>
        internal void SendLog(String strLog)
        {
            EventSendLog eventPing = new EventSendLog();
            eventPing.Data.strlog = strLog;
            eventPing.Send();
        }

        /// <summary>
        /// For each non-null host, reveals the active file in Explorer, or shows a message box when
        /// that full name is not a file on disk, as with a file never saved.
        /// </summary>
        internal void OnTestOpenFileDir()
        {
            Excel.Application excelApp = module.ExcelApp;
            if (excelApp != null)
            {
                string fn = excelApp.ActiveWorkbook.FullName;
                if (System.IO.File.Exists(fn))
                {
                    // Explorer's "/select," argument highlights the file in its folder; the quotes
                    // keep paths with spaces together.
                    System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + fn + "\"");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("先保存文件", "友情提示");
                }
            }

            Word.Application wordApp = module.WordApp;
            if (wordApp != null)
            {
                string fn = wordApp.ActiveDocument.FullName;
                if (System.IO.File.Exists(fn))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + fn + "\"");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("先保存文件", "友情提示");
                }
            }

            PowerPoint.Application pptApp = module.PptApp;
            if (pptApp != null)
            {
                string fn = pptApp.ActivePresentation.FullName;
                if (System.IO.File.Exists(fn))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + fn + "\"");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("先保存文件", "友情提示");
                }
                return;
            }
        }

        /// <summary>
        /// Sets the selected Excel range to text format "@" or back to "General"; a selection that
        /// isn't a Range, such as a shape, casts to null and nothing changes.
        /// </summary>
        internal void OnTxtConvNum(bool bConvTxt)
        {
            Excel.Application excelApp = module.ExcelApp;
            if (excelApp != null)
            {
                Excel.Range curcell = excelApp.Selection as Excel.Range;
                if (curcell == null)
                {
                    return;
                }
                if (bConvTxt)
                {
                    curcell.NumberFormat = "@";
                }
                else
                {
                    curcell.NumberFormat = "General";
                }
                return;
            }
        }

        /// <summary>
        /// Word only. A selection that is not a normal text range, such as a bare insertion point,
        /// sends an empty comment event; a normal selection with text sends that text. Errors are
        /// swallowed.
        /// </summary>
        internal void OnSelectionChange()
        {
            Word.Application wordApp = module.WordApp;
            if (wordApp != null)
            {
                try
                {
                    Word.Document doc = wordApp.ActiveDocument;
                    Word.Selection sel = wordApp.Selection;
                    if(sel.Type!=Word.WdSelectionType.wdSelectionNormal)
                    {
                        EventNoSelCommentSend _eventCommSel = new EventNoSelCommentSend();
                        _eventCommSel.Data.selComm = "";
                        _eventCommSel.Send();
                        return;
                    }

                    // Second guard: a normal selection whose text is empty sends nothing at all.
                    if (sel.Range.Text != "") 
                    { 
                        EventSelCommentSend _eventCommSel = new EventSelCommentSend();
                        _eventCommSel.Data.selComm = sel.Range.Text;
                        _eventCommSel.Send();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Works out the frame and document handles for the activated window per host, records them
        /// against the frame in _wndProc, and sends an activation event. For Excel it also
        /// re-announces existing side panes the first time a document handle is seen. Always
        /// returns false.
        /// </summary>
        internal bool OnWindowActivate(object sender, object hostObj, object window)
        {
            if (window is PowerPoint.DocumentWindow)
            {
                PowerPoint.DocumentWindow _window = window as PowerPoint.DocumentWindow;
                // PowerPoint: frame from the helper, document from the window's HWND, and the
                // child of class "paneClassDC" titled "Slide" as pane, which is zero when absent.
                _directhWnd = HwndCommon.GetDirectHWnd(_window.Application);
                _documenthWnd = (IntPtr)_window.HWND;

                _PanehWnd = Native.User32.FindWindowEx(_documenthWnd, IntPtr.Zero, "paneClassDC", "Slide");


            }
            else if (window is Word.Window)
            {
                //修复Word窗口消失事件，导致响应函数被清除后无法响应的问题
                IntPtr hWndFound = IntPtr.Zero;
                // Word: the active window is used when its class is OpusApp; failing that, the
                // desktop is searched for another Word frame.
                IntPtr hWndActive = Native.User32.GetActiveWindow();
                if (Native.User32.GetWindowClass(hWndActive) == "OpusApp")
                    hWndFound = hWndActive;

                //遍历查找
                if (!Native.User32.IsWindow(hWndFound))
                {
                    List<IntPtr> wndList = new List<IntPtr>();

                    Native.User32.EnumDesktopWindowsDelegate del =
                        (hWnd, lParam) =>
                        {
                            if (Native.User32.GetWindowClass(hWnd) == "OpusApp")
                            {
                                wndList.Add(hWnd);
                            }
                            return true;
                        };

                    // A candidate must be visible, belong to this UI thread
                    // (GetWindowThreadProcessId returns a thread id) and not yet have a _wndProc
                    // record, so the first frame not seen before wins.
                    uint threadId = Native.User32.GetCurrentThreadId();
                    Native.User32.EnumDesktopWindows(
                        Native.User32.GetThreadDesktop(threadId),
                        del,
                        IntPtr.Zero);

                    foreach (IntPtr hWnd in wndList)
                    {
                        //isvisible & createby current thread & notinset
                        if (Native.User32.IsWindowVisible(hWnd) &&
                            Native.User32.GetWindowThreadProcessId(hWnd, IntPtr.Zero) == threadId &&
                            !_wndProc.ContainsKey(hWnd))
                        {
                            hWndFound = hWnd;
                            break;
                        }
                    }

                }
                // When no frame is found, _directhWnd and _documenthWnd keep their previous
                // values, and the event below repeats the previous frame.
                if (Native.User32.IsWindow(hWndFound))
                {
                    _directhWnd = hWndFound;
                    IntPtr hWndDoc = _directhWnd;
                    _documenthWnd = FindWordDocumentHandle(hWndDoc);
                }

            }
            else if (window is Excel.Window)
            {
                Excel.Window _window = window as Excel.Window;
                // Excel: document is the EXCEL7 child under XLDESK; if either level is missing,
                // _documenthWnd keeps its previous value.
                _directhWnd = (IntPtr)_window.Application.Hwnd;
                IntPtr oChild = _directhWnd;
                oChild = Native.User32.FindWindowEx(oChild, IntPtr.Zero, "XLDESK", null);
                
                if (oChild != IntPtr.Zero)
                {
                    oChild = Native.User32.FindWindowEx(oChild, IntPtr.Zero, "EXCEL7", null);
                }
                if (oChild != IntPtr.Zero)
                {
                    _documenthWnd = oChild;
                }

            }

            // The record is created once per frame and its handles refreshed on each activation.
            if (_directhWnd != IntPtr.Zero)
            {
                WndProcRecord _wr2 = null;
                if (!_wndProc.ContainsKey(_directhWnd))
                {

                    _wr2 = new WndProcRecord();
                    _wndProc[_directhWnd] = _wr2;
                }
                else
                    _wr2 = _wndProc[_directhWnd];
                _wr2.hostHwnd = _directhWnd;
                _wr2.docHwnd = _documenthWnd;
                _wr2.paneHwnd = _PanehWnd;


                EventOnWindowActivate eventActive = new EventOnWindowActivate();
                eventActive.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
                // Example: activating documents A, B, then A again reports NewDocument true, true,
                // false.
                eventActive.Data.DocumentHwnd = (uint)_documenthWnd;
                eventActive.Data.NewDocument = !fWndDocList.ContainsKey(_documenthWnd);
                fWndDocList[_documenthWnd] = true;
                // SideHwnd is 0 when no pane is registered for this frame.
                if (_sideList.ContainsKey((IntPtr)eventActive.Data.DirectHwnd))
                {
                    eventActive.Data.SideHwnd = (uint)_sideList[(IntPtr)eventActive.Data.DirectHwnd].handle;
                }
                else
                {
                    eventActive.Data.SideHwnd = 0;
                }
                eventActive.Send();

                uint nSideLeftHwnd = 0;
                if (_sideLeftList.ContainsKey((IntPtr)eventActive.Data.DirectHwnd))
                {
                    nSideLeftHwnd = (uint)_sideLeftList[(IntPtr)eventActive.Data.DirectHwnd].handle;
                }
                else
                {
                    nSideLeftHwnd = 0;
                }

                // On the first activation of an Excel document whose frame already has a live
                // pane, the pane-created events are sent again carrying the new document handle,
                // then the left pane follows when one is registered.
                if ((window is Excel.Window) && eventActive.Data.NewDocument)
                {
                    if (Native.User32.IsWindow((IntPtr)eventActive.Data.SideHwnd))
                    {
                        EventOnExcelSideCreated etSide = new EventOnExcelSideCreated();

                        etSide.Data.DirectHwnd = eventActive.Data.DirectHwnd;
                        etSide.Data.DocumentHwnd = eventActive.Data.DocumentHwnd;
                        etSide.Data.SideHwnd = eventActive.Data.SideHwnd;
                        etSide.Send();

                        if(nSideLeftHwnd>0)
                        {
                            EventOnExcelSideLeftCreated etSideLeft = new EventOnExcelSideLeftCreated();

                            etSideLeft.Data.DirectHwnd = eventActive.Data.DirectHwnd;
                            etSideLeft.Data.DocumentHwnd = eventActive.Data.DocumentHwnd;
                            etSideLeft.Data.SideHwnd = nSideLeftHwnd;
                            etSideLeft.Send();
                        }
                    }
                }
            }

            // Updated even when no frame was found, so the last-active fields always mirror the
            // current shared handles.
            fLastActiveDirectHwnd = _directhWnd;
            fLastActiveDocumentHwnd = _documenthWnd;

            return false;
        }

        /// <summary>
        /// PowerPoint only. The deactivate event is sent only when the window still reports itself
        /// active at this moment; for any other window the method returns at once.
        /// </summary>
        internal void OnWindowDeactivate(object sender, object hostObj, object window)
        {
            PowerPoint.DocumentWindow _window = window as PowerPoint.DocumentWindow;
            if (_window == null)
            {
                return;
            }

            IntPtr directHwnd = HwndCommon.GetDirectHWnd(_window.Application);
            int documentHwnd = _window.HWND;

            if (_window.Active == Office.MsoTriState.msoTrue)
            {
                EventOnWindowDeActivate eventDeActive = new EventOnWindowDeActivate();
                eventDeActive.Data.DirectHwnd = (uint)directHwnd.ToInt64();
                eventDeActive.Data.DocumentHwnd = (uint)documentHwnd;
                eventDeActive.Send();
            }
        }


        /// PPT侧边栏资源
        internal void OnFrmPptResourceTaskPanesHandleCreated(FrmPPTResourceTaskPane sender)
        {
            WndSideRecord record = new WndSideRecord();

            record.handle = sender.Handle;
            record.frmPane = sender;
            record.host = OfficeHostEnum.POWERPOINT;

            _sideList[sender.CurrentPowerPointWindowHandle] = record;
        }

        /// <summary>
        /// Keyed by the last activated frame, or the Excel application's Hwnd when no activation
        /// has happened yet. The created event goes out at once with the last document handle,
        /// which may still be zero.
        /// </summary>
        internal void OnFrmExcelResourceTaskPanesHandleCreated(FrmExcelResourceTaskPane sender)
        {
            WndSideRecord record = new WndSideRecord();

            record.handle = sender.Handle;
            record.frmPane = sender;
            record.host = OfficeHostEnum.EXCEL;
            if (fLastActiveDirectHwnd == IntPtr.Zero)
            {
                fLastActiveDirectHwnd = (IntPtr)module.ExcelApp.Hwnd;
            }
            _sideList[fLastActiveDirectHwnd] = record;

            SybeNix.Event.Events.EventOnExcelSideCreated _event = new SybeNix.Event.Events.EventOnExcelSideCreated();

            _event.Data.DirectHwnd = (uint)fLastActiveDirectHwnd;
            _event.Data.DocumentHwnd = (uint)fLastActiveDocumentHwnd;
            _event.Data.SideHwnd = (uint)(IntPtr)sender.Handle;
            _event.Send();

        }
        internal void OnFrmExcelLeftResourceTaskPanesHandleCreated(FrmExcelTaskPaneLeft sender)
        {
        }

        /// Word侧边栏资源
        internal void OnFrmWordResourceTaskPanesHandleCreated(SybeNix.Addin.WordFile.FrmWordResourceTaskPane sender)
        {
            WndSideRecord record = new WndSideRecord();

            record.handle = sender.Handle;
            record.frmPane = sender;
            record.host = OfficeHostEnum.WORD;

            _sideList[sender.CurrentWordWindowHandle] = record;


            // Word侧边栏加载的同时，发送一次OnWordDocumentOpen事件，确保DotNet和JavaScript数据同步。
            //       虽然发送OnWordNewDocument或者OnWordDocumentOpen都能实现该目的，但发送OnWordDocumentOpen显得更自然。
            SendWordDocumentOpen(false);
        }

        /// <summary>
        /// Sends a ribbon action with extra data. The id comes from RibbonMap alone, without the
        /// NameToId fallback, and a 0 id is sent as is. Always returns true.
        /// </summary>
        internal bool OnRibbonActionCommon2(IRibbonControl control,string strKey)
        {
            uint nId = 0;

            nId = RibbonMap.getInstance().getValueByKey(control.Id);

            EventOnRibbonActionCommon _event = new EventOnRibbonActionCommon();

            _event.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
            _event.Data.DocumentHwnd = (uint)_documenthWnd.ToInt64();
            _event.Data.RibbonName = control.Id;
            _event.Data.RibbonId = nId;
            _event.Data.Tag = control.Tag;
            _event.Data.extdata = strKey;
            _event.Send();
            return true;
        }
        /// <summary>
        /// Reformats every paragraph of every open Word document. The first non-empty one becomes a
        /// 22-point bold centred title. Numbered headings get 16 to 18 point bold, and everything
        /// else becomes 14-point body text with a two-character first-line indent and no spacing.
        /// An exception stops the pass where it occurs, and paragraphs already changed stay
        /// changed.
        /// </summary>
        internal void WordAutoLayout()
        {
            if (module.WordApp==null)
            {
                return;
            }
            try
            {
                foreach (Word.Document doc in module.WordApp.Documents)
                {
                    bool bTitLe = false;
                    foreach(Word.Paragraph p in doc.Paragraphs)
                    {
                        if (p.Range.Text.Length> 0)
                        {
                            if(!bTitLe)
                            {
                                bTitLe = true;
                                p.Range.Font.Size = 22;
                                p.Range.Font.Name = "宋体";
                                p.Range.Font.Bold = 1;
                                p.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                continue;
                            }
                            // Matches one or more Chinese numerals then a space, so text starting
                            // with 三 or 十二 followed by a space takes 18 points.
                            if(Regex.Match(p.Range.Text, @"^[一二三四五六七八九十]+ ").Success)
                            {
                                p.Range.Font.Size = 18;
                                p.Range.Font.Name = "仿宋体";
                                p.Range.Font.Bold = 1;
                                continue;
                            }
                            // Matches a number in ASCII or full-width parentheses; each side is
                            // its own class, so "(3)", "（3）" and "(3）" all match.
                            if (Regex.Match(p.Range.Text, @"^[\(（]\d+[\)）]").Success)
                            {
                                p.Range.Font.Size = 16;
                                p.Range.Font.Name = "仿宋体";
                                p.Range.Font.Bold = 1;
                                continue;
                            }
                            // Digits followed by a space: "12 text" matches, "12.text" does not.
                            if (Regex.Match(p.Range.Text, @"^\d+ ").Success)
                            {
                                p.Range.Font.Size = 15;
                                p.Range.Font.Name = "仿宋体";
                                p.Range.Font.Bold = 1;
                                continue;
                            }

                            p.Range.Font.Size = 14;
                            p.Range.Font.Name = "仿宋体";
                            // The indent is counted in characters, so 2 means two characters.
                            p.CharacterUnitFirstLineIndent = 2;
                            p.LineUnitAfter = 0;
                            p.LineUnitBefore = 0;
                        }
                    }
                }
            }catch (Exception)
            {

            }
        }

        /// <summary>
        /// Handles ribbon ids that are served locally and returns true when one was consumed. The
        /// order is data conversion, open folder, AI build, then the Excel function runner for any
        /// id it recognises.
        /// </summary>
        internal bool TestActionCommon(String id)
        {
            bool bRet = false;
            if (id == "adxRBtn_DataType_Conv")
            {
                SendLog(id);
                bRet = true;
                if (convGenTxt == null)
                {
                    convGenTxt = new ConvGenTxt(module.ExcelApp);
                }

                // When TipDlg reports a blank selection, the warning is shown in place of the
                // dialog; the id still counts as handled.
                if (convGenTxt != null && convGenTxt.TipDlg())
                {
                    MessageBox.Show("不能选择空白单元格", "友情提示");
                    return bRet;
                }
                convGenTxt.Show();

                return bRet;
            }else if(id == "adxRBtn_Open_Curr_Dir" || id== "adxRBtn_Ppt_Open_Curr_Dir" || id== "adxRBtn_Word_Open_Curr_Dir")
            {
                SendLog(id);
                OnTestOpenFileDir();
                return true;
            }
            else if (id == "adxRBtn_AiPPT_Build" || id== "Menu_RBtn_AiPPT_Build")
            {
                SendLog(id);
                AipptBuild2();
                return true;
            }
            else if (module.ExcelApp != null && excelMgrRun.FuncRun(id, module.ExcelApp))
            {
                SendLog(id);
                return true;
            }
            return bRet;
        }

        /// <summary>
        /// Flow: local handlers first, then id lookup through RibbonMap and then NameToId, with 0
        /// meaning unhandled. Auto-layout runs locally. Every other id builds one common event,
        /// enriches it by id range, sends it, then sends any follow-up link, tool or menu event.
        /// </summary>
        internal bool OnRibbonActionCommon(IRibbonControl control)
        {
            if (TestActionCommon(control.Id))
            {
                return true;
            }
            uint nId = 0;

            nId = RibbonMap.getInstance().getValueByKey(control.Id);
            if (nId == 0)
            {//RibbonMap ==0时
                nId = RibbonIds.NameToId(control.Id);
                if (nId == 0)
                    return false;
            }
            // Auto-layout returns before any event is built or sent.
            if (nId == RibbonIds.RibbonMenu_AutoLayout)
            {
                WordAutoLayout();
                return true;
            }


            EventOnRibbonActionCommon _event = new EventOnRibbonActionCommon();

            _event.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
            _event.Data.DocumentHwnd = (uint)_documenthWnd.ToInt64();
            _event.Data.RibbonName = control.Id;
            _event.Data.RibbonId = nId;
            _event.Data.Tag = control.Tag;

            // The side pane handle is filled only for the open-side command; other ids leave it
            // unset.
            if (nId == SybeNix.Addin.Ribbon.RibbonIds.Ribbon_PPT_OpenSide)
            {
                if (_sideList.ContainsKey((IntPtr)_event.Data.DirectHwnd))
                {
                    _event.Data.SideHwnd = (uint)_sideList[(IntPtr)_event.Data.DirectHwnd].handle;
                }
                else
                {
                    _event.Data.SideHwnd = 0;
                }
            }

            // PDF export runs locally for every non-null host, and the common event is still sent
            // afterward.
            if (nId == RibbonIds.RibbonButton_PPT_PDF)
            {
                PowerPoint.Application pptApp = module.PptApp;
                if (pptApp != null)
                {
                    new SybeNix.Helper.Export.ExportPwdPpt().PwdPPTClick(pptApp);
                }

                Word.Application wordApp = module.WordApp;
                if (wordApp != null)
                {
                    new SybeNix.Helper.Export.ExportPwdPpt().PwdWordConverPDF(wordApp);
                }

                Excel.Application excelApp = module.ExcelApp;
                if (excelApp != null)
                {
                    new SybeNix.Helper.Export.ExportPwdPpt().PwdExcelConverPDF(excelApp);
                }

            }
            // The offset from the first id picks the entry. For example, nId = Ribbon_Design_More1
            // + 3 reads data[3] and copies its pid and cid; when the list is shorter, pid and cid
            // stay unset.
            if (nId >= RibbonIds.Ribbon_Design_More1 && nId <= RibbonIds.Ribbon_Design_More18)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Design_More1);

                if (_ribbonResMore !=null)
                {
                    if(_ribbonResMore.Data.data != null && _ribbonResMore.Data.data.Count > index)
                    {
                        EventRibbonResMore.TagData._Data data = _ribbonResMore.Data.data[index];

                        _event.Data.pid = (uint)data.pid;
                        _event.Data.cid = (uint)data.cid;
                    }
                }
            }
            else if (nId >= RibbonIds.Ribbon_Word_Design_More1 && nId <= RibbonIds.Ribbon_Word_Design_More18)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Word_Design_More1);

                if (_ribbonResMore != null)
                {
                    if (_ribbonResMore.Data.data != null && _ribbonResMore.Data.data.Count > index)
                    {
                        EventRibbonResMore.TagData._Data data = _ribbonResMore.Data.data[index];

                        _event.Data.pid = (uint)data.pid;
                        _event.Data.cid = (uint)data.cid;
                    }
                }
            }else if (nId >= RibbonIds.Ribbon_Excel_Design_More1 && nId <= RibbonIds.Ribbon_Excel_Design_More18)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Excel_Design_More1);

                if (_ribbonResMore != null)
                {
                    if (_ribbonResMore.Data.data != null && _ribbonResMore.Data.data.Count > index)
                    {
                        EventRibbonResMore.TagData._Data data = _ribbonResMore.Data.data[index];

                        _event.Data.pid = (uint)data.pid;
                        _event.Data.cid = (uint)data.cid;
                    }
                }
            }
            else if (nId >= RibbonIds.Ribbon_PPT_HotWord01 && nId <= RibbonIds.Ribbon_PPT_HotWord4)
            {
                // Same offset scheme over hotkey strings: HotWord01 reads hotkey[0], and the
                // chosen string travels in extdata.
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_PPT_HotWord01);

                if (_ribbonHotword != null)
                {
                    if (_ribbonHotword.Data.hotkey.Count > index)
                    {
                        string strhotkey = _ribbonHotword.Data.hotkey[index];
                        _event.Data.extdata = strhotkey;
                    }
                }
            }
            else if (nId >= RibbonIds.Ribbon_Word_HotWord01 && nId <= RibbonIds.Ribbon_Word_HotWord4)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Word_HotWord01);

                if (_ribbonHotword != null)
                {
                    if (_ribbonHotword.Data.hotkey.Count > index)
                    {
                        string strhotkey = _ribbonHotword.Data.hotkey[index];
                        _event.Data.extdata = strhotkey;
                    }
                }
            }
            else if (nId >= RibbonIds.Ribbon_Excel_HotWord01 && nId <= RibbonIds.Ribbon_Excel_HotWord4)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Excel_HotWord01);

                if (_ribbonHotword != null)
                {
                    if (_ribbonHotword.Data.hotkey.Count > index)
                    {
                        string strhotkey = _ribbonHotword.Data.hotkey[index];
                        _event.Data.extdata = strhotkey;
                    }
                }
            }

            // extdata becomes the active file's full name for the first non-null host; errors are
            // swallowed so the event is sent anyway.
            if(nId== RibbonIds.Ribbon_SendToWechat || nId== RibbonIds.Ribbon_SendToWechat2)
            {
                try
                {
                    if (module.PptApp != null)
                    {
                        PowerPoint.Application pptApp = module.PptApp;
                        if (pptApp.Presentations.Count > 0)
                        {
                            if(pptApp.ActivePresentation!=null)
                            {
                                _event.Data.extdata = pptApp.ActivePresentation.FullName;
                            }
                        }
                    }
                    else if (module.WordApp != null)
                    {
                        Word.Application wordApp = module.WordApp;
                        if (wordApp.Documents.Count > 0)
                        {
                            if (wordApp.ActiveDocument != null)
                            {
                                _event.Data.extdata = wordApp.ActiveDocument.FullName;
                            }
                        }
                    }
                    else if (module.ExcelApp != null)
                    {
                        Excel.Application excelApp = module.ExcelApp;
                        if (excelApp.Workbooks.Count > 0)
                        {
                            if (excelApp.ActiveWorkbook != null)
                            {
                                _event.Data.extdata = excelApp.ActiveWorkbook.FullName;
                            }
                        }
                    }
                }catch(Exception)
                {
                }
            }

            // The common event goes out before the follow-ups below, so the receiver sees the
            // click before any link or tool detail.
            _event.Send();

            // All five link families index the same liner list, and the group id comes from
            // _ribbonMore2 (0 when null). For example, Ribbon_PPT_MoreLink1 + 2 sends data[2]'s
            // title and url as the popup fields.
            if (nId >= RibbonIds.Ribbon_PPT_MoreLink1 && nId <= RibbonIds.Ribbon_PPT_MoreLink5)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_PPT_MoreLink1);

                if (_ribbonMoreLinersFuncs != null)
                {
                    if (_ribbonMoreLinersFuncs.Data.data.Count > index)
                    {
                        EventMoreLinerFuncs.TagData._Data data = _ribbonMoreLinersFuncs.Data.data[index];

                        EventRibbonMoreLinkClick _eventLink = new EventRibbonMoreLinkClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.title;
                        _eventLink.Data.popup_link = data.url;
                        _eventLink.Send();
                    }
                }
            }
            if (nId >= RibbonIds.Ribbon_Word_MoreLink1 && nId <= RibbonIds.Ribbon_Word_MoreLink5)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Word_MoreLink1);

                if (_ribbonMoreLinersFuncs != null)
                {
                    if (_ribbonMoreLinersFuncs.Data.data.Count > index)
                    {
                        EventMoreLinerFuncs.TagData._Data data = _ribbonMoreLinersFuncs.Data.data[index];

                        EventRibbonMoreLinkClick _eventLink = new EventRibbonMoreLinkClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.title;
                        _eventLink.Data.popup_link = data.url;
                        _eventLink.Send();
                    }
                }
            }
            if (nId >= RibbonIds.Ribbon_Excel_MoreLink1 && nId <= RibbonIds.Ribbon_Excel_MoreLink5)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Excel_MoreLink1);

                if (_ribbonMoreLinersFuncs != null)
                {
                    if (_ribbonMoreLinersFuncs.Data.data.Count > index)
                    {
                        EventMoreLinerFuncs.TagData._Data data = _ribbonMoreLinersFuncs.Data.data[index];

                        EventRibbonMoreLinkClick _eventLink = new EventRibbonMoreLinkClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.title;
                        _eventLink.Data.popup_link = data.url;
                        _eventLink.Send();
                    }
                }
            }

            if (nId >= RibbonIds.Ribbon_PPT_Start_MoreLink1 && nId <= RibbonIds.Ribbon_PPT_Start_MoreLink5)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_PPT_Start_MoreLink1);

                if (_ribbonMoreLinersFuncs != null)
                {
                    if (_ribbonMoreLinersFuncs.Data.data.Count > index)
                    {
                        EventMoreLinerFuncs.TagData._Data data = _ribbonMoreLinersFuncs.Data.data[index];

                        EventRibbonMoreLinkClick _eventLink = new EventRibbonMoreLinkClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.title;
                        _eventLink.Data.popup_link = data.url;
                        _eventLink.Send();
                    }
                }
            }
            if (nId >= RibbonIds.Ribbon_PPT_Cumtos_MoreLink1 && nId <= RibbonIds.Ribbon_PPT_Cumtos_MoreLink5)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_PPT_Cumtos_MoreLink1);

                if (_ribbonMoreLinersFuncs != null)
                {
                    if (_ribbonMoreLinersFuncs.Data.data.Count > index)
                    {
                        EventMoreLinerFuncs.TagData._Data data = _ribbonMoreLinersFuncs.Data.data[index];

                        EventRibbonMoreLinkClick _eventLink = new EventRibbonMoreLinkClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.title;
                        _eventLink.Data.popup_link = data.url;
                        _eventLink.Send();
                    }
                }
            }

            // The tool families share one list; runpath and packurl are carried in the popup_title
            // and popup_link fields, together with the version.
            if (nId >= RibbonIds.Ribbon_PPT_MoreTools1 && nId <= RibbonIds.Ribbon_PPT_MoreTools6)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_PPT_MoreTools1);

                if (_ribbonMoreToolsFuncs != null)
                {
                    if (_ribbonMoreToolsFuncs.Data.data!= null && _ribbonMoreToolsFuncs.Data.data.Count > index)
                    {
                        EventMoreToolsFuncs.TagData._Data data = _ribbonMoreToolsFuncs.Data.data[index];

                        EventRibbonMoreToolsClick _eventLink = new EventRibbonMoreToolsClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.runpath;
                        _eventLink.Data.popup_link = data.packurl;
                        _eventLink.Data.ver = data.ver;
                        _eventLink.Send();
                    }
                }
            }
            if (nId >= RibbonIds.Ribbon_Word_MoreTools1 && nId <= RibbonIds.Ribbon_Word_MoreTools6)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Word_MoreTools1);

                if (_ribbonMoreToolsFuncs != null)
                {
                    if (_ribbonMoreToolsFuncs.Data.data != null && _ribbonMoreToolsFuncs.Data.data.Count > index)
                    {
                        EventMoreToolsFuncs.TagData._Data data = _ribbonMoreToolsFuncs.Data.data[index];

                        EventRibbonMoreToolsClick _eventLink = new EventRibbonMoreToolsClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.runpath;
                        _eventLink.Data.popup_link = data.packurl;
                        _eventLink.Data.ver = data.ver;
                        _eventLink.Send();
                    }
                }
            }
            if (nId >= RibbonIds.Ribbon_Excel_MoreTools1 && nId <= RibbonIds.Ribbon_Excel_MoreTools6)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Excel_MoreTools1);

                if (_ribbonMoreToolsFuncs != null)
                {
                    if (_ribbonMoreToolsFuncs.Data.data != null && _ribbonMoreToolsFuncs.Data.data.Count > index)
                    {
                        EventMoreToolsFuncs.TagData._Data data = _ribbonMoreToolsFuncs.Data.data[index];

                        EventRibbonMoreToolsClick _eventLink = new EventRibbonMoreToolsClick();
                        _eventLink.Data.groupid = _ribbonMore2 == null ? 0 : _ribbonMore2.Data.id;
                        _eventLink.Data.id = data.id;
                        _eventLink.Data.popup_title = data.runpath;
                        _eventLink.Data.popup_link = data.packurl;
                        _eventLink.Data.ver = data.ver;
                        _eventLink.Send();
                    }
                }
            }

            // More1 to More6 index _ribbonMore. This returns true even without a model, so the
            // click counts as handled after the common event.
            if (nId >= RibbonIds.Ribbon_More1 && nId <= RibbonIds.Ribbon_More6)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_More1);

                if (_ribbonMore != null)
                {
                    if (_ribbonMore.Data.data != null && _ribbonMore.Data.data.Count > index)
                    {
                        EventRibbonMore.TagData._Data data = _ribbonMore.Data.data[index];

                        EventRibbonMoreClick _eventMore = new EventRibbonMoreClick();
                        _eventMore.Data.groupid = _ribbonMore.Data.id;
                        _eventMore.Data.id = data.id;
                        _eventMore.Data.popup_title = data.popup_title;
                        _eventMore.Data.popup_link = data.popup_link;
                        _eventMore.Data.popup_openmode = data.popup_openmode;
                        _eventMore.Send();
                    }
                }
                return true;
            }
            else if (nId == RibbonIds.Ribbon_More7)
            {
                if (_ribbonMore2 != null)
                {
                    if (_ribbonMore2.Data.data != null && _ribbonMore2.Data.data.Count > 0)
                    {
                        EventRibbonMore2.TagData._Data data = _ribbonMore2.Data.data[0];

                        EventRibbonMoreClick _eventMore = new EventRibbonMoreClick();
                        _eventMore.Data.groupid = _ribbonMore2.Data.id;
                        _eventMore.Data.id = data.id;
                        _eventMore.Data.popup_title = data.popup_title;
                        _eventMore.Data.popup_link = data.popup_link;
                        _eventMore.Data.popup_openmode = data.popup_openmode;
                        _eventMore.Send();
                    }
                }
                return true;
            } 
            else if (nId >= RibbonIds.Ribbon_Word_More11 && nId <= RibbonIds.Ribbon_Word_More16)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Word_More11);

                if (_ribbonMore != null)
                {
                    if (_ribbonMore.Data.data != null && _ribbonMore.Data.data.Count > index)
                    {
                        EventRibbonMore.TagData._Data data = _ribbonMore.Data.data[index];

                        EventRibbonMoreClick _eventMore = new EventRibbonMoreClick();
                        _eventMore.Data.groupid = _ribbonMore.Data.id;
                        _eventMore.Data.id = data.id;
                        _eventMore.Data.popup_title = data.popup_title;
                        _eventMore.Data.popup_link = data.popup_link;
                        _eventMore.Data.popup_openmode = data.popup_openmode;
                        _eventMore.Send();
                    }
                }
                return true;
            }
            else if (nId == RibbonIds.Ribbon_Word_More17)
            {
                if (_ribbonMore2 != null)
                {
                    if (_ribbonMore2.Data.data != null && _ribbonMore2.Data.data.Count > 0)
                    {
                        EventRibbonMore2.TagData._Data data = _ribbonMore2.Data.data[0];

                        EventRibbonMoreClick _eventMore = new EventRibbonMoreClick();
                        _eventMore.Data.groupid = _ribbonMore2.Data.id;
                        _eventMore.Data.id = data.id;
                        _eventMore.Data.popup_title = data.popup_title;
                        _eventMore.Data.popup_link = data.popup_link;
                        _eventMore.Data.popup_openmode = data.popup_openmode;
                        _eventMore.Send();
                    }
                }
                return true;
            }
            else if (nId >= RibbonIds.Ribbon_Excel_More11 && nId <= RibbonIds.Ribbon_Excel_More16)
            {
                int index = Convert.ToInt32(nId - RibbonIds.Ribbon_Excel_More11);

                if (_ribbonMore != null)
                {
                    if (_ribbonMore.Data.data != null && _ribbonMore.Data.data.Count > index)
                    {
                        EventRibbonMore.TagData._Data data = _ribbonMore.Data.data[index];

                        EventRibbonMoreClick _eventMore = new EventRibbonMoreClick();
                        _eventMore.Data.groupid = _ribbonMore.Data.id;
                        _eventMore.Data.id = data.id;
                        _eventMore.Data.popup_title = data.popup_title;
                        _eventMore.Data.popup_link = data.popup_link;
                        _eventMore.Data.popup_openmode = data.popup_openmode;
                        _eventMore.Send();
                    }
                }
                return true;
            }
            else if (nId == RibbonIds.Ribbon_Excel_More17)
            {
                if (_ribbonMore2 != null)
                {
                    if (_ribbonMore2.Data.data != null && _ribbonMore2.Data.data.Count > 0)
                    {
                        EventRibbonMore2.TagData._Data data = _ribbonMore2.Data.data[0];

                        EventRibbonMoreClick _eventMore = new EventRibbonMoreClick();
                        _eventMore.Data.groupid = _ribbonMore2.Data.id;
                        _eventMore.Data.id = data.id;
                        _eventMore.Data.popup_title = data.popup_title;
                        _eventMore.Data.popup_link = data.popup_link;
                        _eventMore.Data.popup_openmode = data.popup_openmode;
                        _eventMore.Send();
                    }
                }
                return true;
            }
            // Ids outside the menu ranges return false even though the common event was already
            // sent.
            return false;
        }

        /// <summary>
        /// Marks the channel connected and announces the handles known so far together with the log
        /// file name. If a frame is known, it then replays an activation so the receiver learns the
        /// current window, without consulting fWndDocList.
        /// </summary>
        internal bool OnConnected()
        {
            _bConnected = true;
            LoggerCommon.Instance.Info("[AppController] app OnConnected");

            {
                EventConnected eventConnected = new EventConnected();
                if (_directhWnd != IntPtr.Zero)
                {
                    eventConnected.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
                }
                if (_documenthWnd != IntPtr.Zero)
                {
                    eventConnected.Data.DocumentHwnd = (uint)_documenthWnd;
                }
                eventConnected.Data.LogFile = LoggerCommon.FileName;
                eventConnected.Send();
            }

            if (_directhWnd != IntPtr.Zero)
            {
                EventOnWindowActivate eventActive = new EventOnWindowActivate();
                eventActive.Data.DirectHwnd = (uint)_directhWnd.ToInt64();
                eventActive.Data.DocumentHwnd = (uint)_documenthWnd;
                eventActive.Send();
            }

            return false;
        }

        /// <summary>
        /// Only clears the flag, which stops WndProcDelegateCall from reporting activations and
        /// destructions.
        /// </summary>
        internal bool OnDisconnected()
        {
            _bConnected = false;
            return false;
        }

        /// <summary>
        /// Synthesises an activation message on the current frame; when that frame's procedure is
        /// WndProcDelegateCall and the channel is connected, this produces a window-active event.
        /// </summary>
        internal void SendRibbonActive()
        {
            if (_directhWnd != IntPtr.Zero)
            {
                // The wParam packs WA_CLICKACTIVE in the low word and 1 in the high word.
                // WndProcDelegateCall reads the low word as nState and a non-zero high word as
                // bMinimized.
                // Where user32 is missing (Mono) the failure is logged, so the ribbon update that called this goes on.
                try
                {
                    Native.User32.SendMessage(_directhWnd, (int)Native.WMessages.WM_ACTIVATE, (1 << 16) + (int)Native.WAParameters.WA_CLICKACTIVE, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    LoggerCommon.Instance.Error(ex, "[AppController] SendRibbonActive");
                }
            }
        }

        /// <summary>
        /// Skips everything when the process was started with arguments (args[0] is the
        /// executable). For PowerPoint, a background thread polls every 200 ms for a visible
        /// PPTFrameClass window and stops on the first one found or after 10 seconds.
        /// </summary>
        internal void OnAddinStartupComplete(object sender, EventArgs e)
        {
            string[] args = Environment.GetCommandLineArgs();

            if (args.Length > 1)
            {
                return;
            }

            AddinModule _module = sender as AddinModule;
            if (_module != null && _module.PptApp != null)
            {
                Thread t = new Thread(x =>
                    {
                        uint dwStart = Native.User32.GetTickCount();

                        while (true)
                        {
                            List<IntPtr> wndList = new List<IntPtr>();

                            Native.User32.EnumDesktopWindowsDelegate del =
                                (hWnd, lParam) =>
                                {
                                    if (Native.User32.GetWindowClass(hWnd) == "PPTFrameClass" &&
                                        Native.User32.IsWindowVisible(hWnd))
                                    {
                                        wndList.Add(hWnd);
                                        // Returning false ends the enumeration at the first
                                        // visible frame.
                                        return false;
                                    }
                                    return true;
                                };

                            Native.User32.EnumDesktopWindows(Native.User32.GetThreadDesktop(Native.User32.GetCurrentThreadId()),
                                del,
                                IntPtr.Zero);

                            // The unsigned subtraction gives the right elapsed time even if the
                            // tick count wraps around.
                            if (wndList.Count > 0 || (Native.User32.GetTickCount() - dwStart) > 10 * 1000)
                            {
                                break;
                            }

                            Native.User32.Sleep(200);
                        }
                    });
                t.Start();
            }
        }

        /// <summary>
        /// Announces a new presentation with its frame handle, active window handle when it has one
        /// (otherwise the default is kept), side pane and path.
        /// </summary>
        internal void OnAfterNewPresentation(object sender, object hostObj)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation pres = hostObj as Microsoft.Office.Interop.PowerPoint.Presentation;
            if (pres != null)
            {
                EventOnAfterNewPresentation _event = new EventOnAfterNewPresentation();

                _event.Data.DirectHwnd = pres.Application.HWND;
                if (
                    pres.Windows.Count > 0 &&
                    pres.GetActiveWindow() != null)
                {
                    _event.Data.DocumentHwnd = pres.GetActiveWindow().HWND;
                }
                if (_sideList.ContainsKey((IntPtr)_event.Data.DirectHwnd))
                {
                    _event.Data.SideHwnd = (int)_sideList[(IntPtr)_event.Data.DirectHwnd].handle;
                }
                else
                {
                    _event.Data.SideHwnd = 0;
                }

                _event.Data.Path = pres.Path;
                _event.Data.FullName = pres.FullName;

                _event.Send();
            }
        }

        /// <summary>
        /// Presentations registered through AddOnePageFileName are skipped. Otherwise an open event
        /// goes out like the new-presentation one, with the extra blank-presentation flag.
        /// </summary>
        internal void OnAfterPresentationOpen(object sender, object hostObj)
        {
            SendLog("app_OnAfterPresentationOpen");
            Microsoft.Office.Interop.PowerPoint.Presentation pres = hostObj as Microsoft.Office.Interop.PowerPoint.Presentation;
            if (pres != null)
            {
                string strfilename = pres.FullName;
                if (bExistOnePage(strfilename))
                {
                    return;
                }
                EventOnAfterPresentationOpen _event = new EventOnAfterPresentationOpen();

                _event.Data.DirectHwnd = pres.Application.HWND;
                if (
                    pres.Windows.Count > 0 &&
                    pres.GetActiveWindow() != null)
                {
                    _event.Data.DocumentHwnd = pres.GetActiveWindow().HWND;
                }
                if (_sideList.ContainsKey((IntPtr)_event.Data.DirectHwnd))
                {
                    _event.Data.SideHwnd = (int)_sideList[(IntPtr)_event.Data.DirectHwnd].handle;
                }
                else
                {
                    _event.Data.SideHwnd = 0;
                }

                _event.Data.Path = pres.Path;
                _event.Data.FullName = pres.FullName;
                _event.Data.IsBank = pres.IsBank();

                _event.Send();
            }
        }

        /// <summary>
        /// The frame handle is stored before the skip check, so fClosePresentation is updated even
        /// for skipped files.
        /// </summary>
        internal void OnPresentationCloseFinal(object sender, object presentation)
        {
            PowerPoint.Presentation Pre = presentation as PowerPoint.Presentation;
            if (Pre == null)
            {
                return;
            }
            fClosePresentation = Pre.Application.HWND;
            string strfilename = Pre.FullName;
            if (bExistOnePage(strfilename))
            {
                return;
            }
            EventOnPresentationCloseFinal etevent = new EventOnPresentationCloseFinal();

            etevent.Data.DirectHwnd = fClosePresentation;
            if (_sideList.ContainsKey((IntPtr)etevent.Data.DirectHwnd))
            {
                etevent.Data.SideHwnd = (int)_sideList[(IntPtr)etevent.Data.DirectHwnd].handle;
            }
            else
            {
                etevent.Data.SideHwnd = 0;
            }

            etevent.Send();
        }

        /// <summary>
        /// Returns the NetUIHWND child of the frame's FullpageUIHost child, or zero when either is
        /// missing; OnPopNewPage uses it for all three hosts.
        /// </summary>
        internal IntPtr GetPPTChildIntPtr(IntPtr parent)
        {
            IntPtr oChild = IntPtr.Zero;
            oChild = Native.User32.FindWindowEx(parent, IntPtr.Zero, "FullpageUIHost", "");
            if (oChild != IntPtr.Zero)
            {
                oChild = Native.User32.FindWindowEx(oChild, IntPtr.Zero, "NetUIHWND", "");
                return oChild;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Maps each announced full-page window to its frame so it is announced only once; dead
        /// handles are pruned while polling.
        /// </summary>
        private Dictionary<IntPtr, IntPtr> nNewPageMap = new Dictionary<IntPtr, IntPtr>();

        /// <summary>
        /// Starts one worker thread for the current host. It looks up the first top-level window of
        /// the host's frame class, sends a pop-page event for a full-page child not yet announced,
        /// and stops after that or after the retry limit.
        /// </summary>
        internal void OnPopNewPage()
        {
            if (module.PptApp != null)
            {
                int nCount = 0;

                Thread t = new Thread(new ParameterizedThreadStart((x) =>
                {
                    while (true)
                    {
                        if (bExistthread)
                        {
                            break;
                        }
                        IntPtr oChild = Native.User32.FindWindow("PPTFrameClass", null);
                        if (oChild != IntPtr.Zero)
                        {
                            // The found page handle is kept in a local, as in every branch, so
                            // fLastActiveDirectHwnd stays the frame that the UI thread set.
                            IntPtr pageHwnd = GetPPTChildIntPtr(oChild);
                            if (pageHwnd != IntPtr.Zero && !nNewPageMap.ContainsKey(pageHwnd))
                            {
                                nNewPageMap[pageHwnd] = oChild;
                                EventPopNewPage eventPopNw = new EventPopNewPage();
                                eventPopNw.Data.DirectHwnd = (int)oChild;
                                eventPopNw.Data.DocumentHwnd = (int)pageHwnd;
                                eventPopNw.Send();
                                break;
                            }
                        }
                        // nCount is local to this call. The check runs after each probe, so there
                        // are at most 11 probes about one second apart.
                        if (++nCount > 10)
                        {
                            break;
                        }
                        // Pruning lets a handle value reused after its window died be announced
                        // again.
                        foreach (IntPtr key in nNewPageMap.Keys.ToList())
                        {
                            if (!Native.User32.IsWindow(key))
                            {
                                nNewPageMap.Remove(key);
                            }
                        }
                        Native.User32.Sleep(1000);
                    }

                }));

                t.Start();
            }
            else if (module.WordApp != null)
            {
                int nCount = 0;
                Thread t = new Thread(new ParameterizedThreadStart((x) =>
                {
                    while (true)
                    {
                        if (bExistthread)
                        {
                            break;
                        }
                        IntPtr oChild = Native.User32.FindWindow("OpusApp", null);
                        if (oChild != IntPtr.Zero)
                        {
                            IntPtr pageHwnd = GetPPTChildIntPtr(oChild);
                            if (pageHwnd != IntPtr.Zero && !nNewPageMap.ContainsKey(pageHwnd))
                            {
                                nNewPageMap[pageHwnd] = oChild;
                                EventPopNewPage eventPopNw = new EventPopNewPage();
                                eventPopNw.Data.DirectHwnd = (int)oChild;
                                eventPopNw.Data.DocumentHwnd = (int)pageHwnd;
                                eventPopNw.Send();
                                break;
                            }
                        }
                        if (++nCount > 10)
                        {
                            break;
                        }
                        foreach (IntPtr key in nNewPageMap.Keys.ToList())
                        {
                            if (!Native.User32.IsWindow(key))
                            {
                                nNewPageMap.Remove(key);
                            }
                        }
                        Native.User32.Sleep(1000);
                    }

                }));

                t.Start();
            }
            else if (module.ExcelApp != null)
            {
                int nCount = 0;

                Thread t = new Thread(new ParameterizedThreadStart((x) =>
                {
                    while (true)
                    {
                        if (bExistthread)
                        {
                            break;
                        }
                        IntPtr oChild = Native.User32.FindWindow("XLMAIN", null);
                        if (oChild != IntPtr.Zero)
                        {
                            IntPtr pageHwnd = GetPPTChildIntPtr(oChild);
                            if (pageHwnd != IntPtr.Zero && !nNewPageMap.ContainsKey(pageHwnd))
                            {
                                nNewPageMap[pageHwnd] = oChild;
                                EventPopNewPage eventPopNw = new EventPopNewPage();
                                eventPopNw.Data.DirectHwnd = (int)oChild;
                                eventPopNw.Data.DocumentHwnd = (int)pageHwnd;
                                eventPopNw.Send();
                                break;
                            }
                        }
                        if (++nCount > 10)
                        {
                            break;
                        }
                        foreach (IntPtr key in nNewPageMap.Keys.ToList())
                        {
                            if (!Native.User32.IsWindow(key))
                            {
                                nNewPageMap.Remove(key);
                            }
                        }
                        Native.User32.Sleep(1000);
                    }

                }));

                t.Start();
            }

        }

        /// <summary>
        /// bOpenDoc is true for an opened document and false for a new one.
        /// </summary>
        internal void OnWordDocumentOpen(object sender, object hostObj)
        {
            SendWordDocumentOpen(true);
        }
        internal void OnWordNewDocument(object sender, object hostObj)
        {
            SendWordDocumentOpen(false);
        }

        /// <summary>
        /// Passes the model to the module's ribbon method for the current host; an unrecognised
        /// host type updates nothing. The Update methods below follow the same pattern.
        /// </summary>
        private void UpdateRibbonMore()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdateRibbonMore(_ribbonMore);
            }
            else if(AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonWordUpdateRibbonMore(_ribbonMore);
            }
            else if(AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonExcelUpdateRibbonMore(_ribbonMore);
            }
        }
        private void UpdateRibbonMore2()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdateRibbonMore2(_ribbonMore2);
            }
            else if (AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonWordUpdateRibbonMore2(_ribbonMore2);
            }
            else if (AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonExcelUpdateRibbonMore2(_ribbonMore2);
            }
        }
        private void UpdateRibbonResMore()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdateDesignMore(_ribbonResMore);
            }else if (AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonWordUpdateDesignRibbonMore(_ribbonResMore);
            }
            else if (AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonExcelUpdateRibbonMore(_ribbonResMore);
            }
        }
        private void UpdateRibbonChat()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdatechat(_ribbonChatGpt);
            }
            else if (AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonWordUpdatechat(_ribbonChatGpt);
            }
            else if (AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonExcelUpdatechat(_ribbonChatGpt);
            }
        }
        private void UpdateRibbonMoreToolsFuncs()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdateMoreTools(_ribbonMoreToolsFuncs);
            }
            else if (AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonUpdateWordMoreTools(_ribbonMoreToolsFuncs);
            }
            else if (AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonUpdateExcelMoreTools(_ribbonMoreToolsFuncs);
            }
        }
        private void UpdateRibbonMoreLinersFuncs()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdateMoreLiners(_ribbonMoreLinersFuncs);
            }
            else if (AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonUpdateWordMoreLiners(_ribbonMoreLinersFuncs);
            }
            else if (AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonUpdateExcelMoreLiners(_ribbonMoreLinersFuncs);
            }
        }
        private void UpdateRibbonHotWord()
        {
            if (AppEnv.HostType == OfficeHostEnum.POWERPOINT)
            {
                module.RibbonUpdateRibbonHotWord(_ribbonHotword);
            }
            if (AppEnv.HostType == OfficeHostEnum.WORD)
            {
                module.RibbonUpdateWordRibbonHotWord(_ribbonHotword);
            }
            if (AppEnv.HostType == OfficeHostEnum.EXCEL)
            {
                module.RibbonUpdateExcelRibbonHotWord(_ribbonHotword);
            }
        }

        /// <summary>
        /// A null model deletes the file and any other model overwrites it, so the file always
        /// follows the last applied model; IO errors are swallowed. The other TrySave methods work
        /// the same way on their own files.
        /// </summary>
        private void TrySaveRibbonMore()
        {
            try
            {
                if (!_ribbonMoreFile.Contains(".cfg"))
                {
                    _ribbonMoreFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "rbmore.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "rbwordmore.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "rbexcelmore.cfg" : "");
                }
                if (_ribbonMore == null)
                {
                    File.Delete(_ribbonMoreFile);
                }
                else
                {
                    _ribbonMore.SaveToFile(_ribbonMoreFile);
                }
            }
            catch (Exception)
            {
            }
        }
        private void TrySaveRibbonMore2()
        {
            try
            {
                if (!_ribbonMoreFile2.Contains(".cfg"))
                {
                    _ribbonMoreFile2 = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "rbmore2.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "rbwordmore2.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "rbexcelmore2.cfg" : "");
                }
                if (_ribbonMore2 == null)
                {
                    File.Delete(_ribbonMoreFile2);
                }
                else
                {
                    _ribbonMore2.SaveToFile(_ribbonMoreFile2);
                }
            }
            catch (Exception)
            {
            }
        }
        private void TrySaveRibbonHot()
        {
            try
            {
                if (!_ribbonHotWordFile.Contains(".cfg"))
                {
                    _ribbonHotWordFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "hotppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "hotword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "hotexcel.cfg" : "");
                }
                if (_ribbonHotword == null)
                {
                    File.Delete(_ribbonHotWordFile);
                }
                else
                {
                    _ribbonHotword.SaveToFile(_ribbonHotWordFile);
                }
            }
            catch (Exception)
            {
            }
        }

        private void TrySaveRibbonResMore()
        {
            try
            {
                if (!_ribbonResMoreFile.Contains(".cfg"))
                {
                    _ribbonResMoreFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "resppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "resword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "resexcel.cfg" : "");
                }
                if (_ribbonResMore == null)
                {
                    File.Delete(_ribbonResMoreFile);
                }
                else
                {
                    _ribbonResMore.SaveToFile(_ribbonResMoreFile);
                }
            }
            catch (Exception)
            {
            }
        }

        private void TrySaveRibbonChatGpt()
        {
            try
            {
                if (!_ribbonChatgptFile.Contains(".cfg"))
                {
                    _ribbonChatgptFile = Path.Combine(AppConfig.DataFolder, AppEnv.HostType == OfficeHostEnum.POWERPOINT ? "chatppt.cfg" : AppEnv.HostType == OfficeHostEnum.WORD ? "chatword.cfg" : AppEnv.HostType == OfficeHostEnum.EXCEL ? "chatexcel.cfg" : "");
                }
                if (_ribbonChatGpt == null)
                {
                    File.Delete(_ribbonChatgptFile);
                }
                else
                {
                    _ribbonChatGpt.SaveToFile(_ribbonChatgptFile);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends a Word open or new event. Missing last-active handles are filled from the active
        /// OpusApp window and its document child, and stored back so later calls reuse them.
        /// </summary>
        private void SendWordDocumentOpen(bool bOpenDoc)
        {
            EventOnWordDocumentOpen eventOnWordDocumentOpen = new EventOnWordDocumentOpen();

            if (fLastActiveDirectHwnd == IntPtr.Zero)
            {
                //AddinMain如果尚未wordAppEvent_WindowActivate，fLastActiveDirectHwnd无法赋值
                //此时，用当前的活动窗口进行赋值
                try
                {
                    IntPtr hWndActive = Native.User32.GetActiveWindow();
                    if (Native.User32.GetWindowClass(hWndActive) == "OpusApp")
                        fLastActiveDirectHwnd = hWndActive;
                }
                catch (Exception ex)
                {
                    LoggerCommon.Instance.Error(ex, "");
                }
            }

            if (fLastActiveDocumentHwnd == IntPtr.Zero)
            {
                fLastActiveDocumentHwnd = FindWordDocumentHandle(fLastActiveDirectHwnd);
            }

            eventOnWordDocumentOpen.Data.DirectHwnd = (uint)fLastActiveDirectHwnd;
            eventOnWordDocumentOpen.Data.DocumentHwnd = (uint)fLastActiveDocumentHwnd;
            if (_sideList.ContainsKey(fLastActiveDirectHwnd))
            {
                eventOnWordDocumentOpen.Data.SideHwnd = (uint)_sideList[fLastActiveDirectHwnd].handle;
            }
            else
            {
                eventOnWordDocumentOpen.Data.SideHwnd = 0;
            }
            eventOnWordDocumentOpen.Data.bOpenDoc = bOpenDoc;
            eventOnWordDocumentOpen.Send();
        }

        /// <summary>
        /// Adding a name already present, in any letter case, does nothing.
        /// </summary>
        internal void AddOnePageFileName(string strPath)
        {
            if (OnePagefilename.ContainsKey(strPath))
            {
                return;
            }
            OnePagefilename.Add(strPath, 1);
        }

        bool bExistOnePage(string strPath)
        {
            if (OnePagefilename.ContainsKey(strPath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks _WwF, then _WwB, then _WwG under the Word frame and returns the _WwG window, or
        /// zero as soon as one level is missing.
        /// </summary>
        private IntPtr FindWordDocumentHandle(IntPtr wndWw)
        {
            IntPtr wndTarget = IntPtr.Zero;
            wndWw = Native.User32.FindWindowEx(wndWw, IntPtr.Zero, "_WwF", null);
            if (wndWw != IntPtr.Zero)
            {
                wndWw = Native.User32.FindWindowEx(wndWw, IntPtr.Zero, "_WwB", null);
            }
            if (wndWw != IntPtr.Zero)
            {
                wndWw = Native.User32.FindWindowEx(wndWw, IntPtr.Zero, "_WwG", null);
            }
            if (wndWw != IntPtr.Zero)
            {
                wndTarget = wndWw;
            }
            return wndTarget;
        }

    }
}
