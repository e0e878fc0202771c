/*
 * An EventSyncTpl event with a handle in both Data and Response; the Response type reports itself
 * invalid when the returned handle is 0.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventGetDirectHwnd : EventSyncTpl
    {
        public class TagData
        {
            //Direct实例窗口Handle
            public UInt32 DirectHwnd{ get; set; }
        }

        public class TagResponse
        {
            public UInt32 DirectHwnd { get; set; }

            /// <summary>
            /// EventBaseTpl.CheckVaild inspects only the field named Data, so it doesn't call this.
            /// </summary>
            public bool CheckVaild()
            {
                return 0 != DirectHwnd;
            }
        }

        public EventGetDirectHwnd() : base(EventIds.EEventGetDirectHwnd) { }

        public TagData Data = new TagData();
        public TagResponse Response = new TagResponse();
    }
}
