/*
 * An EventBaseTpl event whose Data struct reports two window handles, as uint values, and a log
 * file path.
 */
namespace SybeNix.Event.Events
{
    public class EventConnected : EventBaseTpl
    {
        public EventConnected() : base(EventIds.EEventConnected) { }

        public struct TagData
        {
            public uint DirectHwnd { get; set; }
            public uint DocumentHwnd { get; set; }
            public string LogFile { get; set; }
        }

        public TagData Data = new TagData();
    }
}
