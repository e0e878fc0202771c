/*
 * Message for EEventColseDocNotify, with the id name spelled as it stands in EventIds. Data holds
 * document and application window handles, zero until set, and Response holds an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventCloseDocNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventCloseDocNotify():base(EventIds.EEventColseDocNotify){}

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
