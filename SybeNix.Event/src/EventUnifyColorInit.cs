/*
 * Request-and-reply event that sends an id and ppthWnd and receives an int array colors, which
 * stays null if the reply omits it.
 */
namespace SybeNix.Event.Events
{
    public class EventUnifyColorInit : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();
        public class TagData
        {
            public int[] colors ;
        };

        public class TagRecvData
        {
            public int id;
            public int ppthWnd;
        }

        public EventUnifyColorInit() : base((uint)EventIds.EEventUnifyColorInit) { }
    };
}
