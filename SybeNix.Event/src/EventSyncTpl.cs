/*
 * Adds a request-and-reply mode to EventBaseTpl events. SendSync marks the message synchronous and
 * registers it with the shared EventFactory. It then sends the message and blocks until
 * Msg.ResetEvent is signalled or the timeout passes. SendResponse turns the public Response field
 * into JSON and sends it in an EventResponse tagged with the original message id. ResponseFromJson
 * goes the other way and writes reply JSON into the existing Response object. Subclasses only
 * declare Data and Response fields and a constructor.
 */
using System;
using Newtonsoft.Json;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;

namespace SybeNix.Event.Events
{
    [Serializable]
    public class EventSyncTpl : EventBaseTpl
    {
        protected EventSyncTpl(uint uEventId) : base(uEventId) { }

        /// <summary>
        /// 同步发送消息
        /// </summary>
        public virtual bool SendSync(Int32 msTimeout = 5000)
        {
            Msg.Sync = true;
            bool bRet = false;
            EventFactory eventFactory = Singleton<EventFactory>.GetInstance();
            // If registration fails, nothing is sent and false is returned without calling
            // DeleteWaitEvent.
            if (false == eventFactory.NewWaitEvent(this)) return false;
            // The single-pass do-while lets break leave early. DeleteWaitEvent below then runs
            // whether the send fails, the wait times out or the wait succeeds.
            do
            {
                if(false == _Send()) break;
                try
                {
                    // True only if the event is signalled within msTimeout milliseconds; the
                    // default blocks for at most 5000 ms. A negative timeout other than -1 makes
                    // WaitOne throw, and the catch turns that into false.
                    bRet = Msg.ResetEvent.WaitOne((int)msTimeout);
                }
                catch (Exception) {
                    bRet = false;
                }

            } while (false);
            eventFactory.DeleteWaitEvent(this);
            return bRet;
        }

        /// <summary>
        /// 同步消息回复
        /// </summary>
        public virtual bool SendResponse()
        {
            // Replies are refused unless Msg.Sync is set, which SendSync does.
            if (false == Msg.Sync) return false;
            EventResponse evtRes = new EventResponse();
            evtRes.Data.ResponseId = Msg.Id;
            // May be null if the Response field cannot be read or fails its check; the reply is
            // still sent.
            evtRes.Data.ResponseMsg = ResponseToJson();
            return evtRes.Send();
        }

        /// <summary>
        /// 返回数据的 Json
        /// </summary>
        /// <returns></returns>
        internal virtual string ResponseToJson()
        {
            try
            {
                object objResponse = null;
                // Fetches the subclass's field by the name "Response" and returns null when that
                // fails.
                if (false == RxGetFieldObj("Response", ref objResponse)) return null;
                bool bExist = true;
                // bExist starts true, so null comes back only when the check ran and reported the
                // object as absent.
                if (InvokeCheckVaild(objResponse, ref bExist) && false == bExist) return null;
                return JsonConvert.SerializeObject(objResponse);
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal virtual bool ResponseFromJson(string msg)
        {
            try
            {
                object objResponse = null;
                if (false == RxGetFieldObj("Response", ref objResponse)) return false;
                // PopulateObject writes into the existing Response instance. Members missing from
                // msg therefore keep their previous values rather than being reset.
                JsonConvert.PopulateObject(msg, objResponse);
                bool bExist = true;
                if (InvokeCheckVaild(objResponse, ref bExist) && false == bExist) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool CheckVaild()
        {
            if (false == base.CheckVaild()) return false;
            return true;
        }
    }
}
