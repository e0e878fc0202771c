/*
 * Notice for EEventResponse whose Data holds an unsigned ResponseId and a ResponseMsg string. It
 * has no Response object of its own.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventResponse : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventResponse() : base(EventIds.EEventResponse) { }

        public class TagData
        {
            public UInt32 ResponseId;
            public String ResponseMsg;
        }
    }
}
