/*
 * Carries a single tip string on an EventSyncTpl event tagged EEventVBATip; it is null until set.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventVBATip : EventSyncTpl
    {
        public TagData Data = new TagData();
        public EventVBATip()
        : base(EventIds.EEventVBATip) { }

        // 定义 struct
        public struct TagData
        {
            public string tip;
        }
    };
};
