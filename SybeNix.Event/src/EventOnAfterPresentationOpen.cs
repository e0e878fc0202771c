/*
 * Notice for EEventOnAfterPresentationOpen with the same fields as EventOnAfterNewPresentation
 * plus IsBank, which is false by default. The handles here are Int32, while most other messages
 * use UInt32.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnAfterPresentationOpen : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnAfterPresentationOpen() : base(EventIds.EEventOnAfterPresentationOpen) { }

        public struct TagData
        {
            public Int32 DirectHwnd { get; set; }
            public Int32 DocumentHwnd { get; set; }
            public Int32 SideHwnd { get; set; }
            public string Path { get; set; }
            public string FullName { get; set; }
            public bool IsBank { get; set; }
        }
    }
}
