/*
 * Message for EEventDocUseUnityFontNotify, whose name differs from the class name. Data pairs a
 * document window handle, zero by default, with an integer nState, and Response returns an integer
 * code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventUseUnifyFontNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventUseUnifyFontNotify() : base(EventIds.EEventDocUseUnityFontNotify)
        { }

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
