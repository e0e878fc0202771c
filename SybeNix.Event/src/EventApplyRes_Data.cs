/*
 * Adds to the partial EventApplyRes the TagData struct that its Data field holds: a path, integer
 * type codes and two boolean switches.
 */
namespace SybeNix.Event.Events
{
    public partial class EventApplyRes : EventSyncTpl
    {
        public struct TagData
        {
            public string path { set;get; }
            public int resType { set;get; }
            public bool insertNew { set; get; }
            public bool applyAll { set; get; }
            public int appType { set; get; }
        }
    }
}
