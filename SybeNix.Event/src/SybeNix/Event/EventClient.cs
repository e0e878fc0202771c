/*
 * A named-pipe client typed to EventData; the constructor forwards the name, plus ".", to the
 * base.
 */
namespace SybeNix.Event
{
    using SybeNix.Ipc;
    using System;

    [Serializable]
    public class EventClient : NamedPipeClient<EventData>
    {
        public EventClient(string name) : base(name, ".")
        {
        }

        ~EventClient()
        {
        }
    }
}
