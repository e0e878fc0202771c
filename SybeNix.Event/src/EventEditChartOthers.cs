/*
 * Declares two EventSyncTpl events: one whose Data carries a code, nx and ny coordinates and a
 * window handle, and one whose Data carries only a code. Both start their Response code at -1.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventEditOtherData : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;

            internal TagData()
            {
                code = -1;
            }
        }

        public class TagRecvData
        {
            public Int32 code;
            public Int32 nx;
            public Int32 ny;
            /// <summary>
            /// The only property among these public fields; Json.NET serializes both kinds, so it
            /// appears in JSON alongside them.
            /// </summary>
            public UInt32 DirectHwnd { get; set; }
        }

        public EventEditOtherData() : base(EventIds.EEventEditChartOtherData) { }

        public EventEditOtherData.TagData Response = new EventEditOtherData.TagData();
        public EventEditOtherData.TagRecvData Data = new EventEditOtherData.TagRecvData();
    }

    public class EventOpenChartLib : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;

            internal TagData()
            {
                code = -1;
            }
        }

        public class TagRecvData
        {
            public Int32 code;
        }

        public EventOpenChartLib() : base(EventIds.EEventEditChartOpenChartLib) { }

        public EventOpenChartLib.TagData Response = new EventOpenChartLib.TagData();
        public EventOpenChartLib.TagRecvData Data = new EventOpenChartLib.TagRecvData();
    }
}
