/*
 * Message for EEventOpenTrialModelNotify. Data carries a document window handle and an application
 * window handle, both zero until set, and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventOpenTrialModelNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventOpenTrialModelNotify():base(EventIds.EEventOpenTrialModelNotify){}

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
