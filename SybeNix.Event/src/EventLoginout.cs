/*
 * Logout notice for EEventLoginout carrying the user id and name in a Data struct, with no
 * Response object.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventLoginout : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventLoginout() : base(EventIds.EEventLoginout) { }

        public struct TagData
        {
            public Int64 id { get; set; }
            public string name { get; set; }
        }
    }
}
