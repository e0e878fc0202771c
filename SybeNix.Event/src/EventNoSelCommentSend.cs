/*
 * Holds one string, selComm, in an EventSyncTpl event tagged EEventNoSelCommentSend; it stays null
 * until a caller sets it.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventNoSelCommentSend : EventSyncTpl
    {
        public TagData Data = new TagData();
        public EventNoSelCommentSend()
        : base(EventIds.EEventNoSelCommentSend) { }

        // 定义 struct
        public struct TagData
        {
            public string selComm;
        }
    };
};
