/*
 * An EventSyncTpl event tagged with its own EventIds constant, whose Response holds one Path
 * string and whose Data is created with the object.
 */
namespace SybeNix.Event.Events
{
    public partial class EventAIToolSmartChange : EventSyncTpl
    {
        public class TagResponse
        {
            public string Path { get; set; }
        }

        public EventAIToolSmartChange() : base(EventIds.EEventAIToolSmartChange) { }

        public EventAIToolSmartChange.TagResponse Response = new EventAIToolSmartChange.TagResponse();
        public TagData Data = new TagData();
    }
}
