/*
 * Holds two message classes. EventOnWindowActivate is a notice carrying three window handles and a
 * new-document flag. EventQueryActivePresentation is a sync query whose Response returns three
 * handles, with errcode starting at -1.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnWindowActivate : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnWindowActivate() : base(EventIds.EEventOnWindowActivate) { }

        public struct TagData
        {
            public UInt32 DirectHwnd { get; set; }
            public UInt32 DocumentHwnd { get; set; }
            public bool NewDocument { get; set; }
            public UInt32 SideHwnd { get; set; }
        }
    }
    /// <summary>
    /// The query sends only a placeholder int in Data. The answer travels in Response, whose
    /// handles stay zero and whose errcode stays -1 until a reply fills them.
    /// </summary>
    public class EventQueryActivePresentation : EventSyncTpl
    {
        public TagResponse Response = new TagResponse();
        public TagData Data = new TagData();

        public EventQueryActivePresentation() : base(EventIds.EEventQueryActivePresentation) { }

        public class TagResponse
        {
            public UInt32 DirectHwnd { get; set; }
            public UInt32 DocumentHwnd { get; set; }
            public UInt32 SideHwnd { get; set; }
            public Int32 errcode = -1;
        }

        public struct TagData
        {
            public Int32 unused;
        }
    }
}
