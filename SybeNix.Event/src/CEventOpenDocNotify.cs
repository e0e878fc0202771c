/*
 * Message for EEventOpenDocNotify describing one document in Data: its window handles, application
 * type, paths, file name, modification time and size. Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventOpenDocNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventOpenDocNotify():base(EventIds.EEventOpenDocNotify){}

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32 DocHwnd = 0;
            public UInt32 dlgHwnd = 0;
            /// <summary>
            /// These fields match DataDocInfo in CEventAllDocInfoNotify except for bFocusDoc, with
            /// the same defaults of 1, 16 and false, so a change to one shape may need the other.
            /// </summary>
            public int nAppType = 1;
            public int OfficeVer = 16;

            public String strPicPath;
            public String strDocPath;
            public String strFileName;
            public Int64 uModiTime;
            public Int64 uFileSize;
            public bool bOnlyFile = false;
        }
    }
}
