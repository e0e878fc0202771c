/*
 * Turns events into JSON: Json.NET serializes the whole object, header and payload, into
 * EventData.Msg, which is sent through EventFactory, and received text is populated back onto the
 * object. Sending and receiving both run CheckVaild, which checks the header and then calls a
 * CheckVaild method on the field named Data when one exists.
 */
namespace SybeNix.Event.Events
{
    using Newtonsoft.Json;
    using System;
    using System.Reflection;

    [Serializable]
    public class EventBaseTpl : EventBase
    {
        protected EventBaseTpl(uint uEventId) : base(uEventId)
        {
        }

        /// <summary>
        /// Returns null instead of throwing on failure, and ToEventData treats that null as
        /// failure.
        /// </summary>
        internal virtual string ToJson()
        {
            try
            {
                return JsonConvert.SerializeObject(this);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes only the members present in the JSON; null or malformed input is caught and
        /// returns false.
        /// </summary>
        internal virtual bool FromJson(string jsVal)
        {
            try
            {
                JsonConvert.PopulateObject(jsVal, this);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Clears Sync first, so the serialized header says false.
        /// </summary>
        public override bool Send()
        {
            Msg.Sync = false;
            return _Send();
        }

        protected bool _Send()
        {
            EventData evtData = new EventData();
            if (!ToEventData(ref evtData))
                return false;

            EventFactory evtFactory = EventFactory.GetInstance();
            return evtFactory.SendEvent(evtData);
        }

        /// <summary>
        /// Id and EventId are written before ToJson runs, so they stay set even when the result is
        /// false.
        /// </summary>
        public override bool ToEventData(ref EventData pEventData)
        {
            if (!CheckVaild()) return false;

            pEventData.Id = Msg.Id;
            pEventData.EventId = Msg.EventId;
            pEventData.Msg = ToJson();

            return null != pEventData.Msg;
        }

        /// <summary>
        /// The ids come from the JSON's Msg member, not from pEventData's own Id and EventId
        /// fields.
        /// </summary>
        public override bool FromEventData(EventData pEventData)
        {
            if (!FromJson(pEventData.Msg)) return false;
            return CheckVaild();
        }

        // 获取字段值对象，rxName为字段名
        internal bool RxGetFieldObj(string rxName, ref object obj)
        {
            try
            {
                FieldInfo pFieldInfo = this.GetType().GetField(rxName);
                if (null == pFieldInfo)
                    return false;

                obj = pFieldInfo.GetValue(this);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when the call can't be made, including for a null obj or an overloaded
        /// method name; invokeResult changes only when the call succeeds.
        /// </summary>
        internal bool InvokeCheckVaild(object obj, ref bool invokeResult)
        {
            try
            {
                MethodInfo methodInfo = obj.GetType().GetMethod("CheckVaild");
                if (null == methodInfo)
                    return false;

                invokeResult = (bool)methodInfo.Invoke(obj, null);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public override bool CheckVaild()
        {
            if (!base.CheckVaild())
                return false;

            // 检测本对象，执行并判断CheckVaild方法，

            object fieldObj = null;
            bool invokeResult = true;
            // A missing Data field, or a Data without a callable CheckVaild, counts as valid.
            if (RxGetFieldObj("Data", ref fieldObj)
                && InvokeCheckVaild(fieldObj, ref invokeResult))
            {
                if (!invokeResult) return false;
            }

            return true;
        }
    }
}
