/*
 * Request-and-reply event whose Data is a set of attribute flags plus a slide range and window
 * handle, and whose Response holds one integer id.
 */
namespace SybeNix.Event.Events
{
    /** 统一颜色 */
    public class EventUnifyColor : EventSyncTpl
    {
        public TagRecvData Data = new TagRecvData();
        public TagData Response = new TagData();
        public class TagRecvData
        {
            public bool bfill;
            public bool bline;
            public bool btext;
            public bool bthreeD;
            public bool bshade;

            public int nSlideRange;
            public string strSlideNo;
            public bool bContain;
            public int DirectHwnd;

            /// <summary>
            /// Defaults turn on fill, line, text and 3-D with nSlideRange 1. bshade is not set and
            /// stays false, DirectHwnd stays 0, and strSlideNo starts empty rather than null.
            /// </summary>
            public TagRecvData()
            {
                bfill = true;
                bline = true;
                btext = true;
                bthreeD = true;
                nSlideRange = 1;
                strSlideNo = "";
                bContain = false;
            }
        }

        public class TagData
        {
            public int id = 0;
        };

        public EventUnifyColor() : base((uint)EventIds.EEventUnfiyColor) { }
    };
}
