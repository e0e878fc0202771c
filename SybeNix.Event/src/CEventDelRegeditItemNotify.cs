/*
 * Message for EEventDelRegeditItemNotify. Data carries two strings, strregpath and strregitem,
 * both null until set, and Response returns an integer code.
 */
namespace SybeNix.Event.Events
{
    public class CEventDelRegeditItemNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventDelRegeditItemNotify() : base(EventIds.EEventDelRegeditItemNotify) { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public string strregpath;
            public string strregitem;
        }
    }
}
