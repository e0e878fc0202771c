/*
 * Notice for EEventOnRibbonActionCommon describing one ribbon action: its name, numeric id and
 * tag, three window handles, an extdata string, and pid and cid. It derives from EventBaseTpl and
 * has no Response, and every Data field starts at zero or null.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventOnRibbonActionCommon : EventBaseTpl
    {
        public TagData Data = new TagData();

        public EventOnRibbonActionCommon() : base(EventIds.EEventOnRibbonActionCommon) { }

        public struct TagData
        {
            public string RibbonName { get; set; }
            public UInt32 RibbonId { get; set; }
            public string Tag { get; set; }
            public UInt32 DirectHwnd { get; set; }
            public UInt32 DocumentHwnd { get; set; }
            public UInt32 SideHwnd { get; set; }
            public string extdata { get; set; }
            public UInt32 pid { get; set; }
            public UInt32 cid { get; set; }
        }
    }
}
