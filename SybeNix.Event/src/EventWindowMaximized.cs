namespace SybeNix.Event.Events
{
    public class EventWindowMaximized : EventSyncTpl
    {
        /// <summary>
        /// This class declares no Response field, so ResponseToJson and ResponseFromJson fail for
        /// it even though the documented reply carries ret.
        /// </summary>
        public TagData Data = new TagData() ;

        /**
         * func: proc
         * dir: c --> o
         * des: ppt窗口进入放映时会发送该消息
         * @param:{"id":301}
         * @ret:{"ret":1} 2:不需要通知  !2:需要通知
         * time: 2019/3/11
         **/
        public struct TagData
        {
            public long id { get; set; }
        }

        public EventWindowMaximized() : base((uint)EventIds.EEventWindowMaximized) { }
    }
}
