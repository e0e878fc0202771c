/*
 * Message for EEventGetAllDocInfoNotify. Data holds only an int placeholder, and Response returns
 * an integer code; the document array travels in CEventAllDocInfoNotify instead.
 */
namespace SybeNix.Event.Events
{
    public class CEventGetAllDocInfoNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventGetAllDocInfoNotify() : base(EventIds.EEventGetAllDocInfoNotify)
        { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public int undefined;
        }
    }
}
