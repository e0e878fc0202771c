/*
 * Notice for EEventOnWindowDeActivate carrying the direct and document window handles as UInt32,
 * both zero by default, with no Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnWindowDeActivate : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnWindowDeActivate() : base(EventIds.EEventOnWindowDeActivate) { }

        public struct TagData
        {
            public UInt32 DirectHwnd { get; set; }
            public UInt32 DocumentHwnd { get; set; }
        }
    }
}
