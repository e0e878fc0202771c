/*
 * Three request-and-reply events with ExportZip ids. EventZipPptInit sends an id and receives
 * fileName with six per-category counts. EventZipPpt sends one flag per category plus a slide
 * range and receives those counts plus optiNum. EventPicCompre sends quality and strPath and
 * receives nRet.
 */
namespace SybeNix.Event.Events
{
    public class EventZipPpt : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public class TagRecvData
        {
            public int noLayoutNum;
            public int anmitNum;
            public int noDisCommNum;
            public int slideOutNum;
            public int remarkNum;
            public int postilNum;
            public int optiNum;
        }

        /// <summary>
        /// The empty constructor leaves every flag false, nSlideRange at 0 and strSlideNo null, so
        /// each option has to be set explicitly before sending.
        /// </summary>
        public class TagData
        {
            public bool Anmit;
            public bool NoLayout;
            public bool NoDisComm;
            public bool SlideOutComm;
            public bool Remark;
            public bool Postil;

            /// <summary>
            /// nSlideRange is a uint here, while the other slide-range requests in this document
            /// use int.
            /// </summary>
            public uint nSlideRange;
            public bool bContain;
            public string strSlideNo;

            public TagData(){ }
        }

        public EventZipPpt() : base((uint)EventIds.EEventExportZipPpt) { }
    }

    public class EventZipPptInit : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public class TagRecvData
        {
            public string fileName;

            public int noLayoutNum;
            public int anmitNum;
            public int noDisCommNum;
            public int slideOutNum;
            public int remarkNum;
            public int postilNum;
        };

        public class TagData
        {
           public int id;
        }

        public EventZipPptInit() : base((uint)EventIds.EEventExportZipPptInit) { }
    }

    public class EventPicCompre : EventSyncTpl
    {
        public TagRecvData Response = new TagRecvData();
        public TagData Data = new TagData();
        public class TagRecvData
        {
            public int nRet;
        };

        public class TagData
        {
            public int quality;
            public string strPath;
        };

        public EventPicCompre() : base((uint)EventIds.EEventExportZipPicComp) { }
    }
}
