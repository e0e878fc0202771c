/*
 * Request-and-reply event that sends three spacing floats and a slide range and receives an
 * integer nRet.
 */
namespace SybeNix.Event.Events
{
    /** 统一段落 */
    public class EventUnifyParag : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public class TagRecvData
        {
            public int nRet;
        };

        /// <summary>
        /// No constructor, so nSlideRange starts at 0 and strSlideNo at null, unlike the font and
        /// colour requests, which default to 1 and an empty string.
        /// </summary>
        public class TagData{
            public float rowledge;

            public float DisAfter;

            public float DisBefore;

            public int nSlideRange;
            public string strSlideNo;
            public bool bContain;
        };

        public EventUnifyParag() : base((uint)EventIds.EEventUnfiyParag) { }
    };
}
