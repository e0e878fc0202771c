/*
 * Declares a picture export event and its init event. The export's Data carries a width, an output
 * path, a range code, slide-number text and a bContain flag; the init event pairs an id in Data
 * with a slideName in Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventExportPic : EventSyncTpl
    {
        public class TagRecvData
        {
            public Int32 nRet;
        }

        public class TagData
        {
            public Int32 picWidth;
            public string picPath;
            public Int32 nSlideRange;
            /// <summary>
            /// Text, unlike the integer nSlideRange above it, so each is set and read on its own.
            /// </summary>
            public string strSlideNo;
            public bool bContain;
        }

        public EventExportPic() : base(EventIds.EEventExportPic) { }
        public EventExportPic.TagRecvData Response = new EventExportPic.TagRecvData();
        public EventExportPic.TagData Data = new EventExportPic.TagData();
    }

    /// <summary>
    /// Same shape as the other export init events; only the EventIds constant differs.
    /// </summary>
    public class EventExportPicInit : EventSyncTpl
    {
        public class TagData
        {
            public string slideName;
        }

        public class TagRecvData
        {
            public Int32 id;
        }

        public EventExportPicInit() : base(EventIds.EEventExportPicInit) { }
        public EventExportPicInit.TagData Response = new EventExportPicInit.TagData();
        public EventExportPicInit.TagRecvData Data = new EventExportPicInit.TagRecvData();
    }
}
