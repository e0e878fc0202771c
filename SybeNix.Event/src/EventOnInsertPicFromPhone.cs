/*
 * Sync message for EEventOnInsertPicFromPhone. The path list in the Data struct is null until
 * assigned, because a default struct leaves reference fields null. Response errcode starts at -1.
 */
using System;
using System.Collections.Generic;

namespace SybeNix.Event.Events
{
    public class EventOnInsertPicFromPhone : EventSyncTpl
    {
        public TagResponse Response = new TagResponse();
        public TagData Data = new TagData();

        public EventOnInsertPicFromPhone() : base(EventIds.EEventOnInsertPicFromPhone) { }

        public class TagResponse
        {
            public Int32 errcode = -1;
        }

        public struct TagData
        {
            public List<string> path { get; set; }
        }
    }
}
