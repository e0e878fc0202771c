/*
 * Notice for EEventOnWindowPosChanging whose Data holds a single UInt32 DirectHwnd; it has no
 * Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnWindowPosChanging : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnWindowPosChanging() : base(EventIds.EEventOnWindowPosChanging) { }

        public struct TagData
        {
            public UInt32 DirectHwnd{get;set;}
        }
    }
}
