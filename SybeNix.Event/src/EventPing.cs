/*
 * Sync message for EEventPing. A Ping string goes out in Data and a Pong string comes back in
 * Response, and each side has its own null check.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventPing : EventSyncTpl
    {
        public TagData Data = new TagData();
        public TagResponse Response = new TagResponse();

        public EventPing() : base(EventIds.EEventPing) { }

        public class TagData
        {
            public string Ping = null;

            /// <summary>
            /// Returns true for any non-null Ping, including an empty string; the content is not
            /// checked.
            /// </summary>
            public Boolean CheckVaild()
            {
                return (Ping != null);
            }
        }

        public class TagResponse
        {
            public string Pong=null;

            /// <summary>
            /// Pong starts null, so a fresh Response reports false until a reply assigns Pong.
            /// </summary>
            public Boolean CheckVaild()
            {
                return (Pong != null);
            }
        }
    }
}
