/*
 * Pairs request values (a data type, two integer ids and a key string) with a Response object,
 * under the EEventJsBindOpenNewdoc2 identifier.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventJsBindOpenNewdoc2 : EventSyncTpl
    {
        public EventJsBindOpenNewdoc2.TagResponse Response = new EventJsBindOpenNewdoc2.TagResponse(); public class TagResponse
        {
            /// <summary>
            /// Starts at -1 when the event is constructed and keeps that value until something
            /// writes to it.
            /// </summary>
            public int errcode = -1;
        }

        public TagData Data = new TagData();
        public EventJsBindOpenNewdoc2()
        : base(EventIds.EEventJsBindOpenNewdoc2) { }

        // 定义 struct
        public struct TagData
        {
            public int nDataType { get; set; }
            public int nPid { get; set; }
            public int nCid { get; set; }
            public string strkey { get; set; }
        }
    };
};
