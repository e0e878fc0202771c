/*
 * Notice for EEventOnPresentationCloseFinal carrying only two Int32 handles, DirectHwnd and
 * SideHwnd, both zero by default, with no Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnPresentationCloseFinal : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnPresentationCloseFinal() : base(EventIds.EEventOnPresentationCloseFinal) { }

        public struct TagData
        {
            public Int32 DirectHwnd { get; set; }
            public Int32 SideHwnd { get; set; }
        }
    }
}
