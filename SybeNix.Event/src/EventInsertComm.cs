/*
 * Wraps two strings, onePagePaths and strcomm, in an EventSyncTpl event tagged EEventInsertComm;
 * both are null until a caller assigns them.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventInsertComm : EventSyncTpl
    {
        public TagData Data = new TagData();
        public EventInsertComm()
        : base(EventIds.EEventInsertComm) { }

        // 定义 struct
        public struct TagData
        {
            public string onePagePaths { get; set; }

            public string strcomm { get; set; }
        }
    };
};
