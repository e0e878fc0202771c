/*
 * Carries DirectHwnd and DocumentHwnd as signed int handles, unlike the uint handles in
 * EventOnAiNewPPt, under the EEventPopNewPage identifier.
 */
namespace SybeNix.Event.Events
{
    public class EventPopNewPage : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventPopNewPage()
        : base(EventIds.EEventPopNewPage) { }

        // 定义 struct
        public struct TagData
        {
            public int DirectHwnd { get; set; }

            public int DocumentHwnd { get; set; }
        };
    };
};
