/*
 * An EventBaseTpl event whose Data struct reports timing and process details, all as strings, so
 * the time format is up to whoever fills them.
 */
namespace SybeNix.Event.Events
{
    public class EventLoadingTime : EventBaseTpl
    {
        public EventLoadingTime() : base(EventIds.EEventLoadingTime) { }

        public struct TagData
        {
            public string starttime { set; get; }
            public string duration { set; get; }
            public string endtime { set;get; }
            public string processName { set; get; }
            public string Officever { set; get; }
        }
        public TagData Data = new TagData();
    }
}
