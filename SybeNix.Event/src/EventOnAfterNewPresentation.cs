/*
 * Notice for EEventOnAfterNewPresentation carrying three window handles as Int32 and two strings.
 * Because Data is a field, evt.Data.Path can be set in place, but a local copy of the struct
 * changes only that copy.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnAfterNewPresentation : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnAfterNewPresentation() : base(EventIds.EEventOnAfterNewPresentation) { }

        public struct TagData
        {
            public Int32 DirectHwnd { get; set; }
            public Int32 DocumentHwnd { get; set; }
            public Int32 SideHwnd { get; set; }
            public string Path { get; set; }
            public string FullName { get; set; }
        }
    }
}
