namespace SybeNix.Event.Events
{
    public partial class EventAIToolSmartChange
    {
        /// <summary>
        /// Outgoing part of the request. Its fields are not in this tree and nothing sends the event,
        /// so it is written empty.
        /// </summary>
        public class TagData
        {
        }
    }
}
