/*
 * Passes three unsigned handles, DirectHwnd, SideHwnd and SideResHwnd, on an EventBaseTpl event
 * tagged EEventOnUpdateLeftSideRes; unassigned handles read as zero.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventOnUpdateLeftSideRes : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventOnUpdateLeftSideRes()
        : base(EventIds.EEventOnUpdateLeftSideRes) { }

        // 定义 struct
        public struct TagData
        {
            public uint DirectHwnd { get; set; }

            public uint SideHwnd { get; set; }

            public uint SideResHwnd { get; set; }

        }
    };
};
