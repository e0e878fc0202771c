/*
 * A named-pipe server typed to EventData, constructed from a pipe name only.
 */
namespace SybeNix.Event
{
    using SybeNix.Ipc;
    using System;

    [Serializable]
    public class EventServer : NamedPipeServer<EventData>
    {
        public EventServer(string name) : base(name)
        {
        }

        ~EventServer()
        {
        }
    }
}
