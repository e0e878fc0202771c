/*
 * Message registered under EEventDocTipCloseNotify, not under an id named after this class. Data
 * carries document and application window handles, and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventColseTipSaveNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventColseTipSaveNotify() : base(EventIds.EEventDocTipCloseNotify)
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
