/*
 * Message for EEventExistWordNotify. Data holds a single placeholder field named undefined, and
 * the reply is the integer code in Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventExistWordNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventExistWordNotify() : base(EventIds.EEventExistWordNotify){ }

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
