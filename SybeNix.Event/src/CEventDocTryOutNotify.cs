/*
 * Message for EEventDocTryOutNotify. Data pairs a document window handle, zero by default, with an
 * integer nState, and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventDocTryOutNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventDocTryOutNotify():base(EventIds.EEventDocTryOutNotify){}    

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32 DocHwnd = 0;
            public int nState;
        }
    }
}
