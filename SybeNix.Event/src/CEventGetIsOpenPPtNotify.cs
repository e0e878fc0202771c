/*
 * Message for EEventGetIsOpenPPTNotify. Data carries document and application window handles, and
 * Response has only an integer code, so any answer must fit in that int.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventGetIsOpenPPtNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventGetIsOpenPPtNotify() : base(EventIds.EEventGetIsOpenPPTNotify)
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
