/*
 * Request-and-reply event whose Data has the same flags and slide range as EventUnifyColor plus an
 * array of ColorInfo1 records. Each record pairs colorValue with nNewColorValue, adds a theme flag
 * and lists ColorItem1 entries with a slide index, names and a colour.
 */
namespace SybeNix.Event.Events
{
    /** 非阻塞通知 */
    public class EventUnifyColorNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public class TagData
        {
            public int id;
        };

        public class ColorItem1
        {
            public int colorType;  //选择类别
            public string strname;  //选择名称
            public string strParentName;
            public int nSlideIndex;
            public int colorValue;
        };

        public struct ColorInfo1
        {
            public int colorValue;
            public int nNewColorValue;
            public bool bThmemColor;  // 是否关联主题色
            public ColorItem1[] colorItems;
        };

        /// <summary>
        /// A struct with no constructor, so every flag starts false, nSlideRange starts at 0, and
        /// strings and arrays start null, unlike EventUnifyColor's defaults.
        /// </summary>
        public struct TagRecvData
        {
            public int DirectHwnd;
            public bool bfill;
            public bool bline;
            public bool btext;
            public bool bthreeD;
            public bool bshade;
            public int nSlideRange;
            public string strSlideNo;
            public bool bContain;
            public ColorInfo1[] colorInfos;
        };

        public EventUnifyColorNotify() : base((uint)EventIds.EEventUnifyColorNotify) { }
    };
}
