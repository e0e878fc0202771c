/*
 * An EventBaseTpl event whose Data struct carries three uint window handles, which can be set in
 * place because Data is a field, not a property.
 */
namespace SybeNix.Event.Events
{
    public class EventOnExcelSideCreated : EventBaseTpl
    {
        public EventOnExcelSideCreated() : base(EventIds.EEventOnExcelSideCreated) { }

        public struct TagData
        {
            public uint DirectHwnd { get; set; }
            public uint DocumentHwnd { get; set; }
            public uint SideHwnd { get; set; }
        }

        public TagData Data = new TagData();
    }
}
