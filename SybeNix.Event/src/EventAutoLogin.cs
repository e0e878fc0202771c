/*
 * An EventBaseTpl event, sent with Send, whose Data struct holds a single string member named
 * unused.
 */
namespace SybeNix.Event.Events
{
    public class EventAutoLogin : EventBaseTpl
    {
        public EventAutoLogin() : base(EventIds.EEventAutoLogin) { }

        public struct TagData
        {
            public string unused { set; get; }
        }
        public TagData Data = new TagData();
    }
}
