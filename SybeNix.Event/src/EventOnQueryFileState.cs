/*
 * Sync message for EEventOnQueryFileState. Data holds one IntPtr placeholder, and Response returns
 * a name, full name, path, saved flag and success flag. All reply fields start null or false, so
 * bSuccess stays false unless the replying side sets it.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnQueryFileState : EventSyncTpl
    {
        public TagData Data = new TagData();
        public TagResponse Response = new TagResponse();

        public EventOnQueryFileState() : base(EventIds.EEventOnQueryFileState) { }

        public class TagData
        {
            public IntPtr unused;
        }

        public class TagResponse
        {
            public string Name = null;
            public string FullName = null;
            public string Path = null;
            public bool bSaved = false;
            public bool bSuccess = false;
        }
    }
}
