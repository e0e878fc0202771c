/*
 * Message for id EEventAllDocInfoNotify. Data carries an array of per-document records and
 * Response returns one integer code. Both fields are set inline, so they are non-null on a new
 * instance.
 */
using System;

namespace SybeNix.Event.Events
{
    public class CEventAllDocInfoNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventAllDocInfoNotify() : base(EventIds.EEventAllDocInfoNotify)
        { }

        /// <summary>
        /// Despite its name, this is the reply type held by Response; the request payload is
        /// TagRecvData, held by Data.
        /// </summary>
        public class TagData
        {
            public int code;
        }

        public class DataDocInfo
        {
            public UInt32 DocHwnd = 0;
            public UInt32 dlgHwnd = 0;
            /// <summary>
            /// nAppType and OfficeVer start at 1 and 16 and bOnlyFile at false, so a record the
            /// sender never fills holds those values rather than zero.
            /// </summary>
            public int nAppType = 1;
            public int OfficeVer = 16;

            public string strPicPath;
            public string strDocPath;
            public string strFileName;
            public Int64 uModiTime;
            public Int64 uFileSize;
            public bool bOnlyFile = false;
            public bool bFocusDoc;
        }

        public class TagRecvData
        {
            /// <summary>
            /// The array is null until assigned, so readers must handle null as well as an empty
            /// array.
            /// </summary>
            public DataDocInfo[] docInfoVec;
        }
    }
}
