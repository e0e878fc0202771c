/*
 * Message for EEventExistExcelNotify. Data holds only a placeholder field named undefined, so the
 * id itself carries the meaning, and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventExistExcelNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventExistExcelNotify() : base(EventIds.EEventExistExcelNotify)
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
