/*
 * Payload types for ribbon "more" menus and resource-market columns, each an EventBaseTpl subclass
 * with a public Data struct. The PowerPoint, Word and Excel menu events share one layout: an id
 * plus a list of popup entries. EventRibbonMoreClick carries a single entry, and
 * EventRibbonResMore lists columns with their icons. Every TagData here is a struct, so reading
 * Data into a local gives a copy. Edits must go through the Data field itself, for example
 * evt.Data.id = 5. The lists start out null.
 */
using System.Collections.Generic;

namespace SybeNix.Event.Events
{
    /**
     * PPT 更多功能
     */
    public class EventRibbonMore : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonMore() : base((uint)EventIds.EEventRibbonMore) { }

        public struct TagData
        {
            public long id { get; set; }
            /// <summary>
            /// Starts null because new TagData() on a struct leaves the list unset, so check it or
            /// assign a new List before adding entries.
            /// </summary>
            public List<_Data> data { get; set; }
            /// <summary>
            /// One popup entry: an id, button text, link, title, picture path and an integer open
            /// mode.
            /// </summary>
            public struct _Data
            {
                public long id { get; set; }
                public string popup_btn_font { get; set; }
                public string popup_link { get; set; }
                public string popup_title { get; set; }
                public string popup_picture_path { get;set; }
                public int popup_openmode { get; set; }
            }
        }
    }


    /**
    * WORD 更多功能
    */
    public class EventRibbonWordMore : EventBaseTpl
    {
        public TagData Data = new TagData();
        /// <summary>
        /// Uses the same EEventRibbonMore id as EventRibbonMore; only the C# class differs.
        /// </summary>
        public EventRibbonWordMore() : base((uint)EventIds.EEventRibbonMore) { }

        public struct TagData
        {
            public long id { get; set; }
            public List<_Data> data { get; set; }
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
    }

    /**
    * EXECL 更多功能
    */
    public class EventRibbonExcelMore : EventBaseTpl
    {
        public TagData Data = new TagData();
        /// <summary>
        /// Also uses the EEventRibbonMore id, the same as the PowerPoint and Word variants.
        /// </summary>
        public EventRibbonExcelMore() : base((uint)EventIds.EEventRibbonMore) { }

        public struct TagData
        {
            public long id { get; set; }
            public List<_Data> data { get; set; }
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
    }

    /// <summary>
    /// Has its own id, EEventRibbonMoreClick. It carries a subset of one popup entry's fields (id,
    /// link, title, open mode) together with groupid, but no button text or picture path.
    /// </summary>
    public class EventRibbonMoreClick : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonMoreClick() : base((uint)EventIds.EEventRibbonMoreClick) { }

        public struct TagData
        {
            public long groupid { get; set; }
            public long id { get; set; }
            public string popup_link { get; set; }
            public string popup_title { get; set; }
            public int popup_openmode { get; set; }
        }
    }



    /** 资源市场栏目 */
    public class EventRibbonResMore : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventRibbonResMore() : base((uint)EventIds.EEventRibbonResMore) { }

        public struct TagData
        {
            /// <summary>
            /// Null by default, like the other lists in this file.
            /// </summary>
            public List<_Data> data { get; set; }
            public struct _Data
            {
                public long id { get; set; }
                public string title { get; set; }
                public long type { get; set; }
                public long pid { get; set; }
                public long cid { get; set; }
                /// <summary>
                /// icon and iconpath are separate lists, and nothing here keeps their lengths
                /// equal.
                /// </summary>
                public List<string> icon { get; set; }
                public List<string> iconpath { get; set; }
            }
        }
    };

}
