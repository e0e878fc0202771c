/*
 * Request-and-reply event that sends a slide number, a type, a colour value and bContain, and
 * receives one integer code whose values are listed above TagData.
 */
namespace SybeNix.Event.Events
{
    public class EventUnifyColorProPos : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();
        /* code = 0 询问成功
         * code = 1 询问撤销
         * code = -1 信息不完整
         * code = -2 询问失败
         */ 
        public class TagData
        {
            public int code;
        };

        public class TagRecvData
        {
            public int nSlideNo;
            public int nType;
            public int nColor;
            public bool bContain;
        }

        public EventUnifyColorProPos() : base((uint)EventIds.EEventUnifyColorProPos) { }
    };
}
