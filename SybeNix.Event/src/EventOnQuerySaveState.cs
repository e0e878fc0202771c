/*
 * Sync message for EEventOnQuerySaveState. Data gives the host and document handles as IntPtr.
 * Response has the same fields as EventOnQueryFileState plus bReadOnly and nAppType; nAppType
 * defaults to 1, as it does in the open-document messages, and the strings and flags stay null or
 * false until a reply fills them.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnQuerySaveState : EventSyncTpl
    {
        public TagData Data = new TagData();
        public TagResponse Response = new TagResponse();

        public EventOnQuerySaveState() : base(EventIds.EEventOnQuerySaveState) { }

        public class TagData
        {
            public IntPtr hostHwnd;
            public IntPtr docHwnd;
        }
        
        public class TagResponse
        {
            public string Name = null;
            public string FullName = null;
            public string Path = null;
            public bool bSaved = false;
            public bool bReadOnly = false;
            public bool bSuccess = false;
            public int nAppType = 1;
        }
    }
}
