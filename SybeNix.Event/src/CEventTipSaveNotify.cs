/*
 * Message for EEventDocTipSaveNotify. It has the same Data shape as CEventColseTipSaveNotify
 * (document and application handles) but a separate id, 20053 against 20054, and returns an
 * integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventTipSaveNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventTipSaveNotify() : base(EventIds.EEventDocTipSaveNotify)
        { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32  dochWnd;
            public UInt32  apphWnd;
        }
    }
}
