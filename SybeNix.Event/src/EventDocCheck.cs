/*
 * Declares a family of EventSyncTpl events whose payloads describe slides, elements, fonts,
 * paragraph values and colors; each is created with a Response object and a Data object. In these
 * classes the reply type is named TagData and the Data field holds TagRecvData. Check payloads
 * carry arrays of per-slide records, some nesting per-element arrays. Several small events share
 * one code-plus-DirectHwnd shape and differ only in their EventIds constant.
 */
using System;

namespace SybeNix.Event.Events
{
    //检查初始化
    public class EventDocCheckInit : EventSyncTpl
    {
        /// <summary>
        /// Response type of the init event; with EventFactory's JSON settings, a null fontNames or
        /// path is left out of the serialized output rather than written as null.
        /// </summary>
        public class TagData
        {
            public Int32 code;
            public string[] fontNames;
            public string strXmlPath; // 所有xml文件路径用分号隔开
            public string strpicPath; // 图片路径
        }

        /// <summary>
        /// Has the same three Int32 members as EventDocOptiPara.TagParaInfo but is a distinct type,
        /// so moving values between the two means copying them member by member.
        /// </summary>
        public class TagParaInfo
        {
            public Int32 nHandJu;
            public Int32 nDuanJu1;
            public Int32 nDuanJu2;
        }

        public class TagFontInfo
        {
            public string strcnFontName;
            public string strenFontName;
        }

        /// <summary>
        /// Type of Data. Nothing here constructs paraInfo or fontInfo, so they start null and need
        /// instances before their members are set.
        /// </summary>
        public class TagRecvData
        {
            public Int32 nCheckType;
            public EventDocCheckInit.TagParaInfo paraInfo;
            public EventDocCheckInit.TagFontInfo fontInfo;
            public string strXmlPath;
            /// <summary>
            /// Int32 here, whereas EventConnected and EventGetDirectHwnd carry DirectHwnd as
            /// unsigned, so a handle above 2147483647 does not fit this field.
            /// </summary>
            public Int32 DirectHwnd;
        }

        /// <summary>
        /// Each constructor in this group only forwards its EventIds constant; the field
        /// initializers create Response and Data.
        /// </summary>
        public EventDocCheckInit() : base(EventIds.EEventDocCheckInit) { }

        public EventDocCheckInit.TagData Response = new EventDocCheckInit.TagData();
        public EventDocCheckInit.TagRecvData Data = new EventDocCheckInit.TagRecvData();
    }

    //字体检查
    public class EventDocCheckFont : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        /// <summary>
        /// One element record: an id, a name and an array of font names that is null until
        /// assigned.
        /// </summary>
        public class TagEleData
        {
			public Int32 nEleID;
            public string strEleName;
            public string[] strFontNames;
        }

        /// <summary>
        /// Per-slide record holding a picture path and the nested element array, so Data forms a
        /// two-level tree of slides and then their elements.
        /// </summary>
        public class TagSlideData
        {
            public Int32 nSlideID;
            public string strPicPath;
            public EventDocCheckFont.TagEleData[] eles;
        }

        /// <summary>
        /// nGradeNum sits in Data here, while EventDocOptiFont puts nGradeNum in its Response type.
        /// </summary>
        public class TagRecvData
        {
            public Int32 nGradeNum;
            public Int32 DirectHwnd;
            public EventDocCheckFont.TagSlideData[] slidesData;
			/// <summary>
			/// The same value an Int32 field would get without the initializer.
			/// </summary>
			public Int32 InitData = 0;
        }

        public EventDocCheckFont() : base(EventIds.EEventDocCheckFont) { }

        public EventDocCheckFont.TagData Response = new EventDocCheckFont.TagData();
        public EventDocCheckFont.TagRecvData Data = new EventDocCheckFont.TagRecvData();
    }

    //字体优化
    public class EventDocOptiFont : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
            public Int32 nGradeNum;
        }

        /// <summary>
        /// Holds one strCnFontName and one strEnFontName per element, instead of the array that
        /// EventDocCheckFont.TagEleData carries.
        /// </summary>
        public class TagEleData
        {
			public Int32 nEleID;
            public string strCnFontName;
            public string strEnFontName;
        }

        /// <summary>
        /// Slide record whose tagEleDatas array is null until assigned; one slide can list several
        /// elements.
        /// </summary>
        public class TagSlideData
        {
            public Int32 nSlideID;
            public EventDocOptiFont.TagEleData[] tagEleDatas;
        }

        /// <summary>
        /// Unlike the font check payload, it has no nGradeNum or InitData.
        /// </summary>
        public class TagRecvData
        {
            public Int32 DirectHwnd;
            public EventDocOptiFont.TagSlideData[] tagSlideDatas;
        }

        public EventDocOptiFont() : base(EventIds.EEventDocOptiFont) { }

        public EventDocOptiFont.TagData Response = new EventDocOptiFont.TagData();
        public EventDocOptiFont.TagRecvData Data = new EventDocOptiFont.TagRecvData();
    }

    //段落检查
    public class EventDocCheckPara : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        /// <summary>
        /// Carries nEleCount instead of an element array, so each slide is described by three
        /// scalar values.
        /// </summary>
        public class TagSlideData
        {
            public Int32 nSlideID;
            public Int32 nEleCount;
            public string strPicPath;
        }

        public class TagRecvData
        {
            public Int32 nGradeNum;
            public Int32 DirectHwnd;
            public EventDocCheckPara.TagSlideData[] slidesData;
			public Int32 InitData = 0;
        }

        public EventDocCheckPara() : base(EventIds.EEventDocCheckPara) { }

        public EventDocCheckPara.TagData Response = new EventDocCheckPara.TagData();
        public EventDocCheckPara.TagRecvData Data = new EventDocCheckPara.TagRecvData();
    }

    //段落优化
    public class EventDocOptiPara : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
            public Int32 nGradeNum;
        }

        /// <summary>
        /// Member for member the same as EventDocCheckInit.TagParaInfo, yet a separate type.
        /// </summary>
        public class TagParaInfo
        {
            public Int32 nHandJu;
            public Int32 nDuanJu1;
            public Int32 nDuanJu2;
        }

        /// <summary>
        /// Despite its name, each record is keyed by nSlideID and holds a paraInfo that starts
        /// null.
        /// </summary>
        public class TagEleData
        {
            public Int32 nSlideID;
            public EventDocOptiPara.TagParaInfo paraInfo;
        }

        public class TagRecvData
        {
            /// <summary>
            /// An array of TagEleData, one record per slide id, under a slide-style name.
            /// </summary>
            public EventDocOptiPara.TagEleData[] tagSlideDatas;
            public Int32 DirectHwnd;
        }

        public EventDocOptiPara() : base(EventIds.EEventDocOptiPara) { }

        public EventDocOptiPara.TagData Response = new EventDocOptiPara.TagData();
        public EventDocOptiPara.TagRecvData Data = new EventDocOptiPara.TagRecvData();
    }

    //颜色检查
    public class EventDocCheckColor : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        /// <summary>
        /// Two picture paths per slide instead of one.
        /// </summary>
        public class TagSlideData
        {
            public Int32 nSlideID;
            public string strPicPath1;
            public string strPicPath2;
        }

        /// <summary>
        /// Shares nGradeNum, DirectHwnd and InitData with the font and paragraph check payloads;
        /// only the slide record type differs.
        /// </summary>
        public class TagRecvData
        {
            public Int32 nGradeNum;
            public Int32 DirectHwnd;
            public EventDocCheckColor.TagSlideData[] slidesData;
			public Int32 InitData = 0;
        }

        public EventDocCheckColor () : base(EventIds.EEventDocCheckColor) { }

        public EventDocCheckColor.TagData Response = new EventDocCheckColor.TagData();
        public EventDocCheckColor.TagRecvData Data = new EventDocCheckColor.TagRecvData();
    }

    //颜色优化
    public class EventDocOptiColor : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
            public Int32 nGradeNum;
        }

        /// <summary>
        /// Each slide is paired with an XML path rather than with picture paths.
        /// </summary>
        public class TagSlideData
        {
            public Int32 nSlideID;
            public string strXmlPath;
        }

        public class TagRecvData
        {
            public Int32 DirectHwnd;
            public EventDocOptiColor.TagSlideData[] slidesData;
        }

        public EventDocOptiColor () : base(EventIds.EEventDocOptiColor) { }

        public EventDocOptiColor.TagData Response = new EventDocOptiColor.TagData();
        public EventDocOptiColor.TagRecvData Data = new EventDocOptiColor.TagRecvData();
    }

    /// <summary>
    /// Sends with EEventDocCheckFinish; its Data carries only DirectHwnd and its Response only
    /// code.
    /// </summary>
    public class CEventCheckFinish : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        public class TagRecvData
        {
            public Int32 DirectHwnd;
        }

        public CEventCheckFinish () : base(EventIds.EEventDocCheckFinish) { }

        public CEventCheckFinish.TagData Response = new CEventCheckFinish.TagData();
        public CEventCheckFinish.TagRecvData  Data = new CEventCheckFinish.TagRecvData();
    }

    //模板应用
    public class EventDocOptiSkin : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        /// <summary>
        /// Data carries strPptPath and a handle, and the Response is a bare code.
        /// </summary>
        public class TagRecvData
        {
            public string strPptPath;
            public Int32 DirectHwnd;
        }

        public EventDocOptiSkin () : base(EventIds.EEventDocOptiSkin) { }

        public EventDocOptiSkin.TagData Response = new EventDocOptiSkin.TagData();
        public EventDocOptiSkin.TagRecvData  Data = new EventDocOptiSkin.TagRecvData();
    }

    //检查文本退回
    public class CEventBackDoc : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        public class TagRecvData
        {
            public Int32 DirectHwnd;
        }

        /// <summary>
        /// Same shapes as CEventCheckFinish, CEventCloseNotify, CEventDocSendCheckNoDlg and
        /// CEventDocFinishNoDlg, so only the EventIds constant tells these messages apart.
        /// </summary>
        public CEventBackDoc () : base(EventIds.EEventBackDoc) { }

        public CEventBackDoc.TagData Response = new CEventBackDoc.TagData();
        public CEventBackDoc.TagRecvData  Data = new CEventBackDoc.TagRecvData();
    }

    //检查关闭通知
    public class CEventCloseNotify : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        public class TagRecvData
        {
            public Int32 DirectHwnd;
        }

        public CEventCloseNotify () : base(EventIds.EEventCloseNotify) { }

        public CEventCloseNotify.TagData Response = new CEventCloseNotify.TagData();
        public CEventCloseNotify.TagRecvData  Data = new CEventCloseNotify.TagRecvData();
    }

    //一键检查，无检查框显示，发送检查
    public class CEventDocSendCheckNoDlg : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        public class TagRecvData
        {
            public Int32 DirectHwnd;
        }

        public CEventDocSendCheckNoDlg () : base(EventIds.EEventDocSendCheckNoDlg) { }

        public CEventDocSendCheckNoDlg.TagData Response = new CEventDocSendCheckNoDlg.TagData();
        public CEventDocSendCheckNoDlg.TagRecvData  Data = new CEventDocSendCheckNoDlg.TagRecvData();
    }

    //一键检查，无检查框显示，检查中间过程
    public class CEventDocCheckNoDlg : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        /// <summary>
        /// Adds nGradeNum to the otherwise shared code-plus-DirectHwnd shape.
        /// </summary>
        public class TagRecvData
        {
            public Int32 nGradeNum;
            public Int32 DirectHwnd;
        }

        public CEventDocCheckNoDlg () : base(EventIds.EEventDocCheckNoDlg) { }

        public CEventDocCheckNoDlg.TagData Response = new CEventDocCheckNoDlg.TagData();
        public CEventDocCheckNoDlg.TagRecvData  Data = new CEventDocCheckNoDlg.TagRecvData();
    }

    //一键检查，无检查框显示，检查完成
    public class CEventDocFinishNoDlg : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        public class TagRecvData
        {
            public Int32 DirectHwnd;
        }

        /// <summary>
        /// The class name and the constant differ in wording: this class passes
        /// EEventDocCheckFinishNoDlg.
        /// </summary>
        public CEventDocFinishNoDlg () : base(EventIds.EEventDocCheckFinishNoDlg) { }

        public CEventDocFinishNoDlg.TagData Response = new CEventDocFinishNoDlg.TagData();
        public CEventDocFinishNoDlg.TagRecvData  Data = new CEventDocFinishNoDlg.TagRecvData();
    }
}
