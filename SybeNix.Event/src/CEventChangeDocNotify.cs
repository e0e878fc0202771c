/*
 * Message for EEventChangeDocNotify. Data carries a document and an application window handle,
 * both zero until set, and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventChangeDocNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventChangeDocNotify():base(EventIds.EEventChangeDocNotify){}

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32 DocHwnd = 0;
            public UInt32 appHwnd = 0;
        }
    }
}
