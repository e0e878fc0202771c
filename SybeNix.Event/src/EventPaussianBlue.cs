/*
 * Sync message for EEventPaussianBlue. Data sends one integer, xuhuaValue. Here TagRecvData is the
 * reply type held by Response, with a single int nRet, which is the reverse of the CEvent classes.
 */
namespace SybeNix.Event.Events
{
    public class EventPaussianBlue : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();

        public EventPaussianBlue() : base(EventIds.EEventPaussianBlue) { }


        public class TagRecvData
        {
            public int nRet;
        }

        public class TagData
        { 
            public int xuhuaValue;
        }

    }
}
