/*
 * Two request-and-reply events for a setting made of a flag, bAutoQidong, and an integer, nUnit.
 * EventSignToolSetInit sends an id and gets that pair back in Response. EventSignToolSet sends the
 * pair in Data and gets an integer nRet back.
 */
using SybeNix.Common;

namespace SybeNix.Event.Events
{
    public class EventSignToolSetInit : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();
        public class TagData
        {
            public bool bAutoQidong;
            public int nUnit;
        }

        public class TagRecvData
        {
            public int id;
        };

        public EventSignToolSetInit() : base((uint)EventIds.EEventSignToolSetInit) { }
    };

    /**获取重复播放*/
    public class EventSignToolSet : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public class TagRecvData
        {
            public int nRet;
        }

        public class TagData{
            public bool bAutoQidong;
            public int nUnit;
        };

        public EventSignToolSet() : base((uint)EventIds.EEventSignToolSet) { }
    };
}
