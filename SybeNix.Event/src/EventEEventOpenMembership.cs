/*
 * An EventBaseTpl event whose Data, typed TagRecvData, carries a single uint buttonId.
 */
namespace SybeNix.Event.Events
{
    public class EventEEventOpenMembership : EventBaseTpl
    {
        public class TagRecvData
        {
            public uint buttonId;
        }

        public EventEEventOpenMembership() : base(EventIds.EEventOpenMembership) { }
        public TagRecvData Data = new TagRecvData();
    }
}
