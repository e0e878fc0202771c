/*
 * Notice for EEventOffline with no Response; its Data struct holds only a string placeholder, null
 * by default.
 */
namespace SybeNix.Event.Events
{
    public class EventOffline : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOffline() : base(EventIds.EEventOffline) { }

        public struct TagData
        {
            public string unused { get; set; }
        }
    }
}
