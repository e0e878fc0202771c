/*
 * Message for EEventApplyShopFile. Data gives a file path and a trial flag that is false by
 * default. Response errcode starts at -1, so a reply that never sets it reads as -1.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventApplyShopFile : EventSyncTpl
    {
        public TagRecvData Data = new TagRecvData();
        public TagResponse Response = new TagResponse();

        public EventApplyShopFile() : base(EventIds.EEventApplyShopFile) { }

        public class TagRecvData
        {
            public String filePath;
            public bool trial = false;
        }

        public class TagResponse
        {
            public Int32 errcode = -1;
        }
    }
}
