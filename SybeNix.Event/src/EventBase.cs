/*
 * Abstract base for events: a TagMsg header holding a per-instance message id drawn from
 * EventFactory and the event type id. Subclasses implement the abstract send and EventData
 * conversion members.
 */
namespace SybeNix.Event.Events
{
    using Newtonsoft.Json;
    using SybeNix.Common;
    using System;
    using System.ComponentModel;
    using System.Threading;

    [Serializable]
    public abstract class EventBase
    {
        [JsonObject(MemberSerialization = MemberSerialization.OptOut)]
        public class TagMsg
        {
            public uint Id { get; set; }
            public uint EventId { get; set; }
            [DefaultValue(false)]
            public bool Sync { get; set; } //事件发送是否需要同步等待响应

            internal ManualResetEvent ResetEvent { get; set; }

            public bool CheckVaild()
            {
                // Both ids must be nonzero, so a header whose JSON carries Id 0 fails here.
                return 0 < Id && 0 != EventId;
            }
        }

        protected EventBase(uint uEventId)
        {
            // Msg's field initializer has already run, so Msg is non-null here.
            Msg.Id = EventFactory.GetInstance().GetEventId();
            Msg.EventId = uEventId;
        }

        public TagMsg Msg = new TagMsg();

        public virtual bool CheckVaild()
        {
            if (!Msg.CheckVaild())
                return false;

            return true;
        }

        public abstract bool Send();

        public abstract bool ToEventData(ref EventData pEventData);

        public abstract bool FromEventData(EventData pEventData);
    }
}
