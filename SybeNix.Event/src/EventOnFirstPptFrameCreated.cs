/*
 * Event on EventBaseTpl, with id EEventOnFirstPptFrameCreated, whose struct payload holds one
 * unsigned value, DirectHwnd.
 */
namespace SybeNix.Event.Events
{
    public class EventOnFirstPptFrameCreated : EventBaseTpl
    {
        public TagData Data = new TagData() ;
        public EventOnFirstPptFrameCreated() : base((uint)EventIds.EEventOnFirstPptFrameCreated) { }

        public struct TagData
        {
            public uint DirectHwnd { get; set; }
        }
    }
};
