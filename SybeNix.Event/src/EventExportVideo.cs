/*
 * Declares a video export event and its init event. The export's Data carries a path, the btime
 * flag and the nHigh, nFrame, nQuali and nPageSec integers, with an nRet reply type; the init
 * event pairs an id in Data with a slideName in Response.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventExportVideo : EventSyncTpl
    {
        public class TagRecvData
        {
            public Int32 nRet;
        }

        public class TagData
        {
            public string path;
            public bool btime;
            public Int32 nHigh;
            public Int32 nFrame;
            public Int32 nQuali;
            public Int32 nPageSec;
        }

        public EventExportVideo() : base(EventIds.EEventExportVideo) { }
        public EventExportVideo.TagRecvData Response = new EventExportVideo.TagRecvData();
        public EventExportVideo.TagData Data = new EventExportVideo.TagData();
    }

    /// <summary>
    /// Identical in shape to EventExportPicInit and EventExportAllPPTInit; only
    /// EEventExportVideoInit sets it apart.
    /// </summary>
    public class EventExportVideoInit : EventSyncTpl
    {
        public class TagData
        {
            public string slideName;
        }

        public class TagRecvData
        {
            public Int32 id;
        }

        public EventExportVideoInit() : base(EventIds.EEventExportVideoInit) { }
        public EventExportVideoInit.TagData Response = new EventExportVideoInit.TagData();
        public EventExportVideoInit.TagRecvData Data = new EventExportVideoInit.TagRecvData();
    }
}
