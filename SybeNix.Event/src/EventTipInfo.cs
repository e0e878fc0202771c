/*
 * Request-and-reply event that sends nRabbonID, DirectHwnd and the text tipinfo in Data and
 * receives an integer nRet in Response.
 */
namespace SybeNix.Event.Events
{
    /**取消右键菜单提示信息*/
    public class EventTipInfo : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public class TagRecvData
        {
            public int nRet;
        };

        public class TagData{
            public int nRabbonID;
            public uint DirectHwnd;
            public string tipinfo;
        }

        public EventTipInfo() : base((uint)EventIds.EEventTipInfoNotify) { }
    };
}
