/*
 * Declares two EventSyncTpl events. The export event's Data holds a path, a slideType, a bContain
 * flag and a slideNO string, paired with an integer nRet reply type. The preparatory event holds
 * an id in Data and a slideName in Response.
 */
using System;

namespace SybeNix.Event.Events
{
    //全量导出幻灯片
    public class EventExportAllPPT : EventSyncTpl
    {
        public class TagRecvData
        {
            public Int32 nRet;
        }

        public class TagData
        {
            public string path;
            public uint slideType;
            public bool bContain;
            public string slideNO;
        }

        public EventExportAllPPT() : base(EventIds.EEventExportAllPpt) { }
        /// <summary>
        /// Here Response is TagRecvData and Data is TagData, the reverse of the pairing in the init
        /// event below.
        /// </summary>
        public EventExportAllPPT.TagRecvData Response = new EventExportAllPPT.TagRecvData();
        public EventExportAllPPT.TagData Data = new EventExportAllPPT.TagData();
    }

    //全量导出准备工作
    public class EventExportAllPPTInit : EventSyncTpl
    {
        public class TagData
        {
            public string slideName;
        }

        public class TagRecvData
        {
            public Int32 id;
        }

        public EventExportAllPPTInit() : base(EventIds.EEventExportAllPptInit) { }
        public EventExportAllPPTInit.TagData Response = new EventExportAllPPTInit.TagData();
        public EventExportAllPPTInit.TagRecvData Data = new EventExportAllPPTInit.TagRecvData();
    }
}
