/*
 * An EventSyncTpl event pairing the partial class's TagData struct as Data with a Response that
 * carries only an integer errcode, which starts at -1.
 */
namespace SybeNix.Event.Events
{
    public partial class EventApplyRes : EventSyncTpl
    {
        public class TagResponse
        {
            public int errcode = -1;
        }

        public EventApplyRes() : base(EventIds.EEventApplyRes) { }

        public EventApplyRes.TagResponse Response = new EventApplyRes.TagResponse();
        public TagData Data = new TagData();
    }
}
