/*
 * Message for EEventGetVersionNotify. Data names document and application windows, and Response
 * carries two integers, code and ver; it is the only reply type here with a ver field.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventGetVersionNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventGetVersionNotify() : base(EventIds.EEventGetVersionNotify)
        { }

        public class TagData
        {
            public int code;
            public int ver;
        }

        public class TagRecvData
        {
            public UInt32 dochWnd;
            public UInt32 apphWnd;
        }
    }
}
