/*
 * Message for EEventNewdoc, the only CEvent class here whose id (10029) sits in the 10000 block
 * rather than the 20000 block. Data has a placeholder and Response an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventNewDocNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventNewDocNotify() : base(EventIds.EEventNewdoc)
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
