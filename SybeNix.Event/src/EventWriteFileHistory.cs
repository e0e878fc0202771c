/*
 * Event on EventBaseTpl whose only payload is the string data. A list of history entries is first
 * turned into JSON text and then carried as that single string value inside the event.
 */
namespace SybeNix.Event.Events
{
    public class EventWriteFileHistory : EventBaseTpl
    {
        public TagData Data = new TagData() ;
        /**
        * func: proc
        * dir: o --> c
        * des: 添加／更新 历史，当保存时需要发送该事件
        * @param:{"data":"[{“file_path”:”E:\\01SourceCode\\office_helper\\tmd.ppt”,”thumb_path”:”E:\\01SourceCode\\office_helper\\tmd_.ppt”,”edit_time”:”2018-11-27 12:20:18”,”file_flag”:”2”}]”}
        * @ret:
        * time: 2019/3/8
        **/
        public struct TagData
        {
            public string data { get; set; }
        }

        public EventWriteFileHistory() : base((uint)EventIds.EEventWriteFileHistory) { }
    };
}
