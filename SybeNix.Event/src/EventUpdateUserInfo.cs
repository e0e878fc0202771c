/*
 * Event on EventBaseTpl, so it has no SendSync. Its Data struct carries a user's id, name, avatar
 * string and an integer member_vip_status.
 */
namespace SybeNix.Event.Events
{
    public class EventUpdateUserInfo : EventBaseTpl
    {
        public TagData Data = new TagData();

        public struct TagData
        {
            public long id { get; set; }
            public string name { get; set; }
            public string avatar { get; set; }
            public int member_vip_status { get; set; }
        }
        public EventUpdateUserInfo() : base((uint)EventIds.EEventUpdateUserInfo) { }
    }
}
