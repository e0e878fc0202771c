/*
 * The envelope that ToEventData fills: the two ids copied from Msg plus the event's JSON text.
 */
namespace SybeNix.Event
{
    using System;

    [Serializable]
    public class EventData
    {
        public uint Id;
        public uint EventId;
        public string Msg;
    }
}
