/*
 * Message for EEventJsBindOpenNewdoc. Data is a struct with one placeholder int, and Response
 * errcode starts at -1 and stays there until a reply sets it.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventJsBindOpenNewdoc : EventSyncTpl
    {
        public TagResponse Response = new TagResponse();
        public TagData Data = new TagData();

        public EventJsBindOpenNewdoc()
            : base(EventIds.EEventJsBindOpenNewdoc)
        { }

        public class TagResponse
        {
            public Int32 errcode = -1;
        }

        public struct TagData
        {
            public Int32 unused { get; set; }
        }
    }
}
