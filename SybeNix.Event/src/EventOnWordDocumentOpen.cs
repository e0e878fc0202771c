/*
 * An EventBaseTpl event whose Data struct carries an open flag and three uint window handles;
 * zero-initialization leaves bOpenDoc false and every handle 0.
 */
namespace SybeNix.Event.Events
{
    public class EventOnWordDocumentOpen : EventBaseTpl
    {
        public EventOnWordDocumentOpen() : base(EventIds.EEventOnWordDocumentOpen) { }

        public struct TagData
        {
            public bool bOpenDoc { get; set; }
            public uint DirectHwnd { get; set; }
            public uint DocumentHwnd { get; set; }
            public uint SideHwnd { get; set; }
        }

        public TagData Data = new TagData();
    }
}
