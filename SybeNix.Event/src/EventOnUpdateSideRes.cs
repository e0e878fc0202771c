/*
 * Notice for EEventOnUpdateSideRes carrying three UInt32 handles, DirectHwnd, SideHwnd and
 * SideResHwnd, all zero by default, with no Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnUpdateSideRes : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnUpdateSideRes() : base(EventIds.EEventOnUpdateSideRes) { }

        public struct TagData
        {
            public UInt32 DirectHwnd { get; set; }
            public UInt32 SideHwnd { get; set; }
            public UInt32 SideResHwnd { get; set; }
        }
    }
}
