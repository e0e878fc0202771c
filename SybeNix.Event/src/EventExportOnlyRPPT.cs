/*
 * Declares two EventSyncTpl events. EventExportOnlyRPPTObj carries a path, pwd and bUsePwd in Data
 * with an integer nRet reply type. EventExportOnlyReadPPTInit pairs an id in Data with a slideName
 * in Response.
 */
using System;

namespace SybeNix.Event.Events
{
    //存放源文件
    public class EventExportOnlyRPPTObj : EventSyncTpl
    {
        public class TagRecvData
        {
            public Int32 nRet;
        }

        public class TagData
        {
            public string path;
            public string pwd;
            /// <summary>
            /// Kept apart from pwd, so whether pwd is used does not depend on its content.
            /// </summary>
            public bool bUsePwd;
        }

        /// <summary>
        /// The class name is shortened, but the constant passed is EEventExportOnlyReadPpt.
        /// </summary>
        public EventExportOnlyRPPTObj() : base(EventIds.EEventExportOnlyReadPpt) { }
        public EventExportOnlyRPPTObj.TagRecvData Response = new EventExportOnlyRPPTObj.TagRecvData();
        public EventExportOnlyRPPTObj.TagData Data = new EventExportOnlyRPPTObj.TagData();
    }

    //文件另存为结束模板
    public class EventExportOnlyReadPPTInit : EventSyncTpl
    {
        public class TagData
        {
            public string slideName;
        }

        public class TagRecvData
        {
            public Int32 id;
        }

        public EventExportOnlyReadPPTInit() : base(EventIds.EEventExportOnlyReadPptInit) { }
        public EventExportOnlyReadPPTInit.TagData Response = new EventExportOnlyReadPPTInit.TagData();
        public EventExportOnlyReadPPTInit.TagRecvData Data = new EventExportOnlyReadPPTInit.TagRecvData();
    }
}
