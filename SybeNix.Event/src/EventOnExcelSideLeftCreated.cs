/*
 * Reports three unsigned window handles (direct, document and side) through an EventBaseTpl event
 * tagged EEventOnExcelSideLeftCreated; each reads zero until it is assigned.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventOnExcelSideLeftCreated : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventOnExcelSideLeftCreated()
        : base(EventIds.EEventOnExcelSideLeftCreated) { }

        // 定义 struct
        public struct TagData
        {
            public uint DirectHwnd { get; set; }

            public uint DocumentHwnd { get; set; }

            public uint SideHwnd { get; set; }
        }
    };
};
