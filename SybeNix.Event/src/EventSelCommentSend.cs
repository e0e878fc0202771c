/*
 * Holds one string, selComm, on an EventSyncTpl event tagged EEventSelCommentSend, the same shape
 * as EventNoSelCommentSend.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventSelCommentSend : EventSyncTpl
    {
        public TagData Data = new TagData();
        public EventSelCommentSend()
        : base(EventIds.EEventSelCommentSend) { }

        // 定义 struct
        public struct TagData
        {
            public string selComm;
        }
    };
};
