/*
 * Request-and-reply event that sends an id and receives the full font list plus the Chinese and
 * English unify fonts. The array and names stay null until a reply fills them.
 */
namespace SybeNix.Event.Events
{
    public class EventUnifyFontInit : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();
        public class TagData
        {
            /** 全部字体列表*/
            public string[] fontNames;

            /** 中文统一字体*/
            public string cnFontName;

            /** 英文统一字体*/
            public string enFontName;
        };

        public class TagRecvData
        {
            public int id;
        };

        public EventUnifyFontInit() : base((uint)EventIds.EEventUnfiyFontInit) { }
    };
}
