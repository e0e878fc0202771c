/*
 * Table of numeric message ids that the event classes pass to their base constructors, grouped in
 * blocks: 0 to 2, 10000 to 10053, 20000 to 20072, and single ids at 30000, 35000 and 36000. Every
 * value in the table is distinct, so an id names one message type, and a new entry must take a
 * number not already listed. The fields are static readonly rather than const, so they are not
 * compile-time constants and cannot be case labels in a switch; compare them with if or use them
 * as dictionary keys. Being internal, they are visible only inside this assembly.
 */
using System;

namespace SybeNix.Event.Events
{
    internal static class EventIds
    {
        internal static readonly UInt32 EEventBase = 0;
        /// <summary>
        /// EventResponse registers under 1 and EventPing under 2.
        /// </summary>
        internal static readonly UInt32 EEventResponse = 1;//<*回包
        internal static readonly UInt32 EEventPing = 2;

        //sync task common
        internal static readonly UInt32 EEventOnWindowActivate = 10000;
        /// <summary>
        /// The values in this block run without gaps from 10000 to 10053. In this run the window,
        /// ribbon and login notices such as EventOnWindowActivate (10000) and
        /// EventOnRibbonActionCommon (10001) derive from EventBaseTpl.
        /// </summary>
        internal static readonly UInt32 EEventOnRibbonActionCommon = 10001;
        internal static readonly UInt32 EEventGetDirectHwnd =  10002;
        internal static readonly UInt32 EEventLogined = 10003;
        internal static readonly UInt32 EEventLoginout = 10004;
        internal static readonly UInt32 EEventApplyRes = 10005;
        internal static readonly UInt32 EEventUpdateUserInfo = 10006;
        internal static readonly UInt32 EEventAutoLogin = 10007;
        internal static readonly UInt32 EEventOffline = 10008;
        internal static readonly UInt32 EEventConnected = 10009;
        internal static readonly UInt32 EEventOnWindowDeActivate = 10010;
        internal static readonly UInt32 EEventOnWindowPosChanging = 10011;
        internal static readonly UInt32 EEventOnWin32WindowActive = 10012;
        internal static readonly UInt32 EEventOnWin32WindowDestroy = 10013;
        /// <summary>
        /// EventOnQuerySaveState (10014) and EventOnSaveFileAs (10015) derive from EventSyncTpl and
        /// carry a Response, unlike the classes shown for 10000 to 10013, which carry Data only.
        /// </summary>
        internal static readonly UInt32 EEventOnQuerySaveState = 10014;
        internal static readonly UInt32 EEventOnSaveFileAs = 10015;
        internal static readonly UInt32 EEventPopNewPage = 10016;
		internal static readonly UInt32 EEventOnFirstPptFrameCreated = 10017;
        internal static readonly UInt32 EEventOnAfterNewPresentation = 10018;
        internal static readonly UInt32 EEventOnAfterPresentationOpen = 10019;
        internal static readonly UInt32 EEventOnPresentationCloseFinal = 10020;
        internal static readonly UInt32 EEventOnUpdateSideRes = 10021;
        internal static readonly UInt32 EEventOnInsertPicFromPhone = 10022;
        internal static readonly UInt32 EEventOnQueryFileState = 10023;
        internal static readonly UInt32 EEventRibbonMore = 10024;
        internal static readonly UInt32 EEventRibbonMoreClick = 10025;
        /// <summary>
        /// EventApplyShopFile uses 10026, EventJsBindOpenNewdoc uses 10028 and CEventNewDocNotify
        /// uses EEventNewdoc at 10029.
        /// </summary>
        internal static readonly UInt32 EEventApplyShopFile = 10026;
        internal static readonly UInt32 EEventShowOpenLocalDoc = 10027;
        internal static readonly UInt32 EEventJsBindOpenNewdoc = 10028;
        internal static readonly UInt32 EEventNewdoc = 10029;
        internal static readonly UInt32 EEventShareUserModule = 10030;
        internal static readonly UInt32 EEventSharePartConfig = 10031;
        /// <summary>
        /// EventQueryActivePresentation, declared in EventSyncTaskCommon.cs, uses this id.
        /// </summary>
        internal static readonly UInt32 EEventQueryActivePresentation =  10032;
        internal static readonly UInt32 EEventJsBindSendNotifyevent = 10033;
        internal static readonly UInt32 EEventWriteFileHistory = 10034;
        internal static readonly UInt32 EEventOnWordDocumentOpen = 10035;
        internal static readonly UInt32 EEventOnExcelSideCreated = 10036;
        internal static readonly UInt32 EEventRibbonResMore = 10037;
        internal static readonly UInt32 EEventBuyResourceSuccess = 10038;
        /// <summary>
        /// EventGiveVip is spelled without the EEvent prefix, so a search on that prefix misses it.
        /// </summary>
        internal static readonly UInt32 EventGiveVip = 10039;
        // 10016, 10040-10053 and 20067-20072 are free numbers given to the messages that the code
        // names without a number of their own.
        internal static readonly UInt32 EEventDelPopNewPage = 10040;
        /// <summary>
        /// Names ending in 2 are separate ids from their unsuffixed counterparts:
        /// EEventJsBindOpenNewdoc2 is 10041 against 10028, and EEventRibbonMore2 is 10044 against
        /// 10024. A handler for one does not receive the other.
        /// </summary>
        internal static readonly UInt32 EEventJsBindOpenNewdoc2 = 10041;
        internal static readonly UInt32 EEventOnExcelSideLeftCreated = 10042;
        internal static readonly UInt32 EEventOnUpdateLeftSideRes = 10043;
        internal static readonly UInt32 EEventRibbonMore2 = 10044;
        internal static readonly UInt32 EEventRibbonHotword = 10045;
        internal static readonly UInt32 EEventRibbonChatGpt = 10046;
        internal static readonly UInt32 EEventRibbonMoreToolFuncs = 10047;
        internal static readonly UInt32 EEventRibbonMoreLinerFuncs = 10048;
        internal static readonly UInt32 EEventRibbonMoreToolClick = 10049;
        internal static readonly UInt32 EEventRibbonMoreLinkClick = 10050;
        internal static readonly UInt32 EEventRibbonSendLog = 10051;
        internal static readonly UInt32 EEventRibbonOpenAiPptBuild = 10052;
        internal static readonly UInt32 EEventOnAiNewPpt = 10053;
        
        /// <summary>
        /// The 20000 block starts here; EventPaussianBlue uses 20005.
        /// </summary>
        internal static readonly UInt32 EEventPlugins = 20000;
        internal static readonly UInt32 EEventUnifyFont = 20001;
        internal static readonly UInt32 EEventUnfiyParag = 20002;
        internal static readonly UInt32 EEventUnfiyColor = 20003;
        internal static readonly UInt32 EEventUnfiyFontInit = 20004;
        internal static readonly UInt32 EEventPaussianBlue = 20005;
        internal static readonly UInt32 EEventExportPic = 20006;
        internal static readonly UInt32 EEventExportAllPpt = 20007;
        internal static readonly UInt32 EEventExportOnlyReadPpt = 20008;
        internal static readonly UInt32 EEventExportVideo = 20009;
        internal static readonly UInt32 EEventExportPicInit = 20010;
        internal static readonly UInt32 EEventExportVideoInit = 20011;
        internal static readonly UInt32 EEventExportAllPptInit = 20012;
        internal static readonly UInt32 EEventExportOnlyReadPptInit = 20013;
        internal static readonly UInt32 EEventExportZipPpt = 20014;
        internal static readonly UInt32 EEventExportZipPicComp = 20015;
        internal static readonly UInt32 EEventExportZipPptInit = 20016;

        /// <summary>
        /// Numbering resumes at 20017 right after 20016, so the blank lines only group names and do
        /// not skip numbers.
        /// </summary>
        internal static readonly UInt32 EEventUnifyColorInit = 20017;
        internal static readonly UInt32 EEventUnifyColorNotify = 20018;
        internal static readonly UInt32 EEventTipInfoNotify = 20019;
        internal static readonly UInt32 EEventUnfiyParagInit = 20020;

        internal static readonly UInt32 EEventEditChartInitData = 20021;
        internal static readonly UInt32 EEventEditChart = 20022;
        internal static readonly UInt32 EEventEditChartCommonData = 20023;
        internal static readonly UInt32 EEventEditChartGroupData = 20024;
        internal static readonly UInt32 EEventEditChartOtherData = 20025;
        internal static readonly UInt32 EEventEditChartOpenChartLib = 20026;
        internal static readonly UInt32 EEventOpenEditChart = 20027;

        internal static readonly UInt32 EEventUnifyColorProPos = 20028;

        internal static readonly UInt32 EEventSignToolSetInit = 20029;
        internal static readonly UInt32 EEventSignToolSet = 20030;
        internal static readonly UInt32 EEventAIToolSmartChange = 20031;

        internal static readonly UInt32 EEventDocCheckInit = 20032;
        internal static readonly UInt32 EEventDocCheckFont = 20033;
        internal static readonly UInt32 EEventDocOptiFont = 20034;
        internal static readonly UInt32 EEventDocCheckPara = 20035;
        internal static readonly UInt32 EEventDocOptiPara = 20036;
        internal static readonly UInt32 EEventDocCheckColor = 20037;
        internal static readonly UInt32 EEventDocOptiColor = 20038;
        internal static readonly UInt32 EEventDocCheckFinish = 20039;
        internal static readonly UInt32 EEventDocOptiSkin = 20040;
        internal static readonly UInt32 EEventBackDoc = 20041;
        internal static readonly UInt32 EEventCloseNotify = 20042;
        internal static readonly UInt32 EEventDocSendCheckNoDlg = 20043;
        internal static readonly UInt32 EEventDocCheckNoDlg = 20044;
        internal static readonly UInt32 EEventDocCheckFinishNoDlg = 20045;
        /// <summary>
        /// Most ids from 20046 to 20066 belong to the CEvent classes, but the id names do not
        /// always match the class names. For example, EEventColseDocNotify (20048) is used by
        /// CEventCloseDocNotify, EEventDocTipCloseNotify (20054) by CEventColseTipSaveNotify, and
        /// EEventCancelOptNotify (20056) by CEventCancelOprNotify.
        /// </summary>
        internal static readonly UInt32 EEventMainShowDlg = 20046;
        internal static readonly UInt32 EEventOpenDocNotify = 20047;
        internal static readonly UInt32 EEventColseDocNotify = 20048;
        internal static readonly UInt32 EEventChangeDocNotify = 20049;
        internal static readonly UInt32 EEventDocTryOutNotify = 20050;
        internal static readonly UInt32 EEventDocUnityFontDlgNotify = 20051;
        internal static readonly UInt32 EEventDocUseUnityFontNotify = 20052;
        internal static readonly UInt32 EEventDocTipSaveNotify = 20053;
        internal static readonly UInt32 EEventDocTipCloseNotify = 20054;
        internal static readonly UInt32 EEventSaveFileNotify = 20055;
        internal static readonly UInt32 EEventCancelOptNotify = 20056;
        internal static readonly UInt32 EEventGetVersionNotify = 20057;
        internal static readonly UInt32 EEventGetIsOpenPPTNotify = 20058;
        internal static readonly UInt32 EEventOpenResLibNotify = 20059;
        internal static readonly UInt32 EEventExistPPTNotify = 20060;
        /// <summary>
        /// 20061 and 20062 are separate messages: CEventGetAllDocInfoNotify carries only a
        /// placeholder, while CEventAllDocInfoNotify carries the document array.
        /// </summary>
        internal static readonly UInt32 EEventGetAllDocInfoNotify = 20061;
        internal static readonly UInt32 EEventAllDocInfoNotify = 20062;
        internal static readonly UInt32 EEventDelRegeditItemNotify = 20063;
        internal static readonly UInt32 EEventOpenTrialModelNotify = 20064;
        internal static readonly UInt32 EEventExistExcelNotify = 20065;
        internal static readonly UInt32 EEventExistWordNotify = 20066;
        internal static readonly UInt32 EEventInsertComm = 20067;
        internal static readonly UInt32 EEventInsertModule = 20068;
        internal static readonly UInt32 EEventReplaceInsertComm = 20069;
        internal static readonly UInt32 EEventSelCommentSend = 20070;
        internal static readonly UInt32 EEventNoSelCommentSend = 20071;
        internal static readonly UInt32 EEventVBATip = 20072;

        /// <summary>
        /// This id stands well apart from the blocks above, leaving 9927 free numbers from 20073 to
        /// 29999 for the 20000 block to grow into.
        /// </summary>
        internal static readonly UInt32 EEventOpenMembership = 30000;

        //汇报数据
        internal static readonly UInt32 EEventLoadingTime = 35000;
        internal static readonly UInt32 EEventWindowMaximized = 36000;
    }
}
