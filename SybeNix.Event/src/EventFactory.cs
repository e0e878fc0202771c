/*
 * Issues message ids, forwards EventData to an IEventSender and matches responses to waiting
 * events. NewWaitEvent registers an event by Msg.Id with a fresh ManualResetEvent. PushResponse
 * finds that event by ResponseId, passes the reply text to the EventSyncTpl and sets the handle.
 * DeleteWaitEvent or ClearWaitEvent drops entries. One static lock covers both the counter and the
 * table.
 */
namespace SybeNix.Event.Events
{
    using Newtonsoft.Json;
    using SybeNix.Common;
    using System.Collections.Generic;
    using System.Threading;

    public class EventFactory : Singleton<EventFactory>
    {
        /// <summary>
        /// Static, so every instance shares it.
        /// </summary>
        static private readonly object _lock = new object();

        IEventSender _evtSender = null;

        /// <summary>
        /// Setting JsonConvert.DefaultSettings is process-wide, so later calls that use the default
        /// settings follow these, including EventBaseTpl's ToJson and FromJson.
        /// </summary>
        public EventFactory(IEventSender pSender)
        {
            _evtSender = pSender;

            // 配置Newtonsoft.Json，忽略[null]解析和转义
            JsonConvert.DefaultSettings = () =>
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            };
        }

        public bool SendEvent(EventData evtData)
        {
            // With no sender, sending fails instead of throwing.
            if (null == _evtSender) return false;

            return _evtSender.SendEvent(evtData);
        }

        uint _evtId = 0;
        public uint GetEventId()
        {
            lock (_lock)
            {
                // The first id is 1, and the lock keeps concurrent callers from getting the same
                // value.
                return ++_evtId;
            }
        }

        Dictionary<uint, EventBase> _WaitEvents = new Dictionary<uint, EventBase>();
        public bool NewWaitEvent(EventBase evtBase)
        {
            lock(_lock)
            {
                evtBase.Msg.ResetEvent = new ManualResetEvent(false);
                // Overwrites any entry with the same Id. Register before sending, because
                // PushResponse returns false for ids that are not in the table.
                _WaitEvents[evtBase.Msg.Id] = evtBase;
                return true;
            }
        }

        public bool DeleteWaitEvent(EventBase evtBase)
        {
            lock (_lock)
            {
                if (!_WaitEvents.ContainsKey(evtBase.Msg.Id)) return false;

                return _WaitEvents.Remove(evtBase.Msg.Id);
            }
        }

        public void ClearWaitEvent()
        {
            lock (_lock)
            {
                foreach (KeyValuePair<uint, EventBase> evtBaseItem in _WaitEvents)
                {
                    evtBaseItem.Value.Msg.ResetEvent.Close();
                }

                _WaitEvents.Clear();
            }
        }

        public bool PushResponse(EventResponse repResponse)
        {
            if (null == repResponse)
                return false;

            lock (_lock)
            {
                uint uWaitEvtId = repResponse.Data.ResponseId;
                if (!_WaitEvents.ContainsKey(uWaitEvtId))
                    return false;

                EventBase evtWaitEvent = _WaitEvents[uWaitEvtId];
                EventSyncTpl evtSyncTpl = evtWaitEvent as EventSyncTpl;
                if (null == evtSyncTpl)
                    return false;

                // The handle is set even if parsing fails, so a waiter wakes either way; the entry
                // stays until DeleteWaitEvent removes it.
                bool bRes = evtSyncTpl.ResponseFromJson(repResponse.Data.ResponseMsg);
                evtWaitEvent.Msg.ResetEvent.Set();

                return bRes;
            }
        }
    }
}
