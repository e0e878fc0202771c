/*
 * Message for EEventExistPPTNotify whose Data class has no fields at all. Only the id and the
 * integer code in Response carry information.
 */
namespace SybeNix.Event.Events
{
    public class CEventExistPPtNotify : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventExistPPtNotify() : base(EventIds.EEventExistPPTNotify)
        { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {}
    }
}
