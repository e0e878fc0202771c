/*
 * Carries two unsigned window handles, DirectHwnd and DocumentHwnd, on an EventBaseTpl event
 * tagged EEventOnAiNewPpt; both read zero until set.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventOnAiNewPPt : EventBaseTpl
    {
        public TagData Data = new TagData();
        public EventOnAiNewPPt()
        : base(EventIds.EEventOnAiNewPpt) { }

        // 定义 struct
        public struct TagData
        {
            public uint DirectHwnd { get; set; }

            public uint DocumentHwnd { get; set; }
        }
    };
};
