/*
 * Login notice for EEventLogined. It derives from EventBaseTpl, so it carries only Data: a user
 * id, name, avatar and a membership status code, all zero or null by default.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventLogined : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventLogined() : base(EventIds.EEventLogined) { }

        public struct TagData
        {
            public Int64 id { get; set; }
            public string name { get; set; }
            public Int32 member_vip_status { get; set; } //0非会员 1试用 2正常 3赠送
            public string avatar { get; set; }

        }
    }
}
