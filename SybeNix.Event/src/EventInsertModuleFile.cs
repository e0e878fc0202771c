/*
 * Bundles five page paths, a strcomm string and a bNewPPt flag under the EEventInsertModule
 * identifier, on an EventSyncTpl base.
 */
using SybeNix.Event;

namespace SybeNix.Event.Events
{
    public class EventInsertModuleFile : EventSyncTpl
    {
        /// <summary>
        /// Data is a field holding a struct, so members can be set in place; the strings start null
        /// and bNewPPt starts false.
        /// </summary>
        public TagData Data = new TagData();
        public EventInsertModuleFile()
        : base(EventIds.EEventInsertModule) { }

        // 定义 struct
        public struct TagData
        {
            public string strcomm { get; set; }
            public string pathHomePage;

            public string pathDirectoryPage;

            public string pathSerialNumberPage;

            public string patNumberContentPage;

            public string pathTailPage;

            public bool bNewPPt;
        }
    };
};
