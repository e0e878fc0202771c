/*
 * Carries one integer window handle, DirectHwnd, and passes the EEventDelPopNewPage identifier to
 * the EventBaseTpl constructor.
 */
namespace SybeNix.Event.Events
{
    public class EventDelPopNewPage : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventDelPopNewPage()
        : base(EventIds.EEventDelPopNewPage) { }

        // 定义 struct
        public struct TagData
        {
            public int DirectHwnd { get; set; }
        };
    };
};
