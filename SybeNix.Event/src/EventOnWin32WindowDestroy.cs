/*
 * Notice for EEventOnWin32WindowDestroy carrying one UInt32 window handle, with no Response
 * object.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnWin32WindowDestroy : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnWin32WindowDestroy() : base(EventIds.EEventOnWin32WindowDestroy) { }

        public struct TagData
        {
            public UInt32 hWnd { get; set; }
        }
    }
}
