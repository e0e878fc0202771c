/*
 * Holds a single strcomm string on an EventSyncTpl event tagged EEventReplaceInsertComm; it is
 * null until a caller assigns it.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventReplaceInsertComm : EventSyncTpl
    {
        public TagData Data = new TagData();
        public EventReplaceInsertComm()
        : base(EventIds.EEventReplaceInsertComm) { }

        // 定义 struct
        public struct TagData
        {
            public string strcomm { get; set; }
        }
    };
};
