/*
 * An EventSyncTpl event whose Response and Data each hold a single Int32 code, both starting at 0
 * because neither type sets a default.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOpenChartEdit : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
        }

        public class TagRecvData
        {
            public Int32 code;
        }

        public EventOpenChartEdit() : base(EventIds.EEventOpenEditChart) { }

        public EventOpenChartEdit.TagData Response = new EventOpenChartEdit.TagData();
        public EventOpenChartEdit.TagRecvData Data = new EventOpenChartEdit.TagRecvData();
    }

}
