/*
 * Request-and-reply event that sends an id and receives three float spacing values in Response,
 * which read 0 until a reply is written into them.
 */
namespace SybeNix.Event.Events
{
    public class EventUnifyParagInit : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();
        public class TagData
        {
            /** 段落行距*/
            public float spWithIn;

            /** 同一段落上下行距*/
            public float spAfter;

            /** 同一段落下行距*/
            public float spBefore;
        };

        public class TagRecvData
        {
            public int id;
        };

        public EventUnifyParagInit() : base((uint)EventIds.EEventUnfiyParagInit) { }
    };
}
