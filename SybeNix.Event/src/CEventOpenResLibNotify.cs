/*
 * Message for EEventOpenResLibNotify. Data holds only a placeholder field named undefined, and
 * Response returns an integer code to the sender.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventOpenResLibNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventOpenResLibNotify() : base(EventIds.EEventOpenResLibNotify)
        { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32 undefined;
        }
    }
}
