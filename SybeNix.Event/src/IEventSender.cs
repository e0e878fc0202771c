/*
 * Contract for an object that sends an EventData and reports success as a bool.
 */
namespace SybeNix.Event.Events
{
    public interface IEventSender
    {
        bool SendEvent(EventData evtData);
    }
}
