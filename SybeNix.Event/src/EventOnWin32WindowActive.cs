/*
 * Notice for EEventOnWin32WindowActive carrying an nState integer, a minimized flag and two UInt32
 * handles, hWnd and wndOther; it has no Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnWin32WindowActive : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnWin32WindowActive() : base(EventIds.EEventOnWin32WindowActive) { }

        public struct TagData
        {
            public Int32 nState { get; set; }
            public bool bMinimized { get; set; }
            public UInt32 wndOther { get; set; }
            public UInt32 hWnd { get; set; }
        }
    }
}
