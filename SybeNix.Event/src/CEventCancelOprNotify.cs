/*
 * Message for id EEventCancelOptNotify, whose name differs from the class name. Data carries a
 * document and an application window handle, and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventCancelOprNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventCancelOprNotify() : base(EventIds.EEventCancelOptNotify)
        { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32 dochWnd;
            public UInt32 apphWnd;
        }
    }
}
