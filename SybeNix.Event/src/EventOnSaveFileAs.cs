/*
 * Sync message for EEventOnSaveFileAs. Data names the host and document windows and a target path,
 * with bCopy false by default. Response reports only bSuccess, which stays false until set. Both
 * payloads are classes, so changes through Data reach the shared instance.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnSaveFileAs : EventSyncTpl
    {
        public TagData Data = new TagData();
        public TagResponse Response = new TagResponse();

        public EventOnSaveFileAs() : base(EventIds.EEventOnSaveFileAs) { }

        public class TagData
        {
            public IntPtr hostHwnd { get; set; }
            public IntPtr docHwnd { get; set; }
            public string path { get; set; }
            public bool bCopy = false;
        }

        public class TagResponse
        {
            public bool bSuccess = false;
        }
    }
}
