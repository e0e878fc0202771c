/*
 * Defines payload classes for events whose identifiers all come from the EventIds ribbon values.
 * Each class passes its own identifier to its base constructor and creates a public Data field at
 * construction. Five of them hold struct payloads with Lists, and those Lists stay null until a
 * caller assigns them. EventSendLog and EventOpenAipptBuild use classes instead, and each adds a
 * Response object beside Data.
 */
using SybeNix.Event.Events;
using System.Collections.Generic;

namespace SybeNix.Event.Events
{
    public class EventRibbonMore2 : EventBaseTpl
    {
        /// <summary>
        /// Data is a field rather than a property, so Data.id can be assigned in place; a struct
        /// property would return a copy and the compiler would reject that assignment.
        /// </summary>
        public TagData Data = new TagData();
        public EventRibbonMore2()
        : base(EventIds.EEventRibbonMore2) { }

        // 定义 struct
        public struct TagData
        {
            public long id { get; set; }
            /// <summary>
            /// This list is null after new TagData(), so assign a list before adding items. Copying
            /// the struct copies only the list reference, so the copies share one list.
            /// </summary>
            public List<_Data> data { get; set; }
            /// <summary>
            /// Because _Data is a struct, data[i] returns a copy. To change an element, assign a
            /// modified copy back, since data[i].id = 5 does not compile.
            /// </summary>
            public struct _Data
            {
                public long id { get; set; }
                public string popup_btn_font { get; set; }
                public string popup_link { get; set; }
                public string popup_title { get; set; }
                public string popup_picture_path { get; set; }
                public int popup_openmode { get; set; }
            }
        }
    };

    public class EventRibbonHotword : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonHotword()
        : base(EventIds.EEventRibbonHotword) { }

        // 定义 struct
        public struct TagData
        {
            /// <summary>
            /// Starts null like the other list payloads, so a caller must assign a
            /// List&lt;string&gt; before adding entries.
            /// </summary>
            public List<string> hotkey { get; set; }
        }

    };

    public class EventRibbonMoreToolsClick : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonMoreToolsClick()
        : base(EventIds.EEventRibbonMoreToolClick) { }

        // 定义 struct
        public struct TagData
        {
            /// <summary>
            /// Carries both a group id and an item id, plus a ver string that the
            /// EventRibbonMoreLinkClick payload lacks.
            /// </summary>
            public long groupid { get; set; }
            public long id { get; set; }
            public string popup_link { get; set; }
            public string popup_title { get; set; }
            public string ver { get; set; }
        }

    };

    public class EventRibbonMoreLinkClick : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonMoreLinkClick()
        : base(EventIds.EEventRibbonMoreLinkClick) { }

        // 定义 struct
        public struct TagData
        {
            public long groupid { get; set; }
            public long id { get; set; }
            public string popup_link { get; set; }
            public string popup_title { get; set; }
        }

    };

    public class EventRibbonChatGpt : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonChatGpt()
        : base(EventIds.EEventRibbonChatGpt) { }

        // 定义 struct
        public struct TagData
        {
            /// <summary>
            /// Each entry mixes a nested icon list with value fields, so an entry's icon list is
            /// also null until it is assigned.
            /// </summary>
            public List<_Data> data { get; set; }
            public struct _Data
            {
                public long id { get; set; }
                public string title { get; set; }
                public List<string> icon { get; set; }

                public bool bInvalue { get; set; }
            }
        }
    };

    public class EventMoreToolsFuncs : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventMoreToolsFuncs()
        : base(EventIds.EEventRibbonMoreToolFuncs) { }

        // 定义 struct
        public struct TagData
        {
            /// <summary>
            /// Entries have the same shape as EventRibbonChatGpt's, but with packurl, runpath and
            /// ver strings in place of the bInvalue flag.
            /// </summary>
            public List<_Data> data { get; set; }
            public struct _Data
            {
                public long id { get; set; }
                public string title { get; set; }
                public List<string> icon { get; set; }

                public string packurl { get; set; }

                public string runpath { get; set; }

                public string ver { get; set; }
            }
        }
    };

    public class EventMoreLinerFuncs : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventMoreLinerFuncs()
        : base(EventIds.EEventRibbonMoreLinerFuncs) { }

        // 定义 struct
        public struct TagData
        {
            /// <summary>
            /// Entries carry a single url string instead of the package and run-path fields of
            /// EventMoreToolsFuncs.
            /// </summary>
            public List<_Data> data { get; set; }
            public struct _Data
            {
                public long id { get; set; }
                public string title { get; set; }

                public List<string> icon { get; set; }
                public string url { get; set; }
            }
        }
    };

    /// <summary>
    /// Unlike the struct payloads above, Data and Response are class instances here, so every
    /// holder of a reference sees the same object and its later writes.
    /// </summary>
    public class EventSendLog : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public EventSendLog()
        : base(EventIds.EEventRibbonSendLog) { }

        // 定义 class
        public class TagRecvData
        {
            /// <summary>
            /// Reads 0 until assigned, because Response is created together with the event.
            /// </summary>
            public int nRet;
        }
        public class TagData
        {
            public string strlog;
        }
    };

    /// <summary>
    /// Same layout as EventSendLog, including the strlog field name, but sent under
    /// EEventRibbonOpenAiPptBuild.
    /// </summary>
    public class EventOpenAipptBuild : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public EventOpenAipptBuild()
        : base(EventIds.EEventRibbonOpenAiPptBuild) { }

        // 定义 class
        public class TagRecvData
        {
            public int nRet;
        }
        public class TagData
        {
            public string strlog;
        }
    };
};
