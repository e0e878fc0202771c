// Stand-in for the companion program SybeNix.App.exe (and the sign-in and billing services behind it): serves the add-in's pipe.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Event;
using SybeNix.Event.Events;
using System;
using System.IO;
using System.Threading;

namespace SybeNix.App
{
    /// <summary>
    /// Run as <c>SybeNix.App.exe /runapp host/ver/pipe/office</c>, as the add-in starts it. Serves the
    /// pipe with EventServer, answers Ping, pings every few seconds (the add-in kills a silent
    /// companion after 60 s), writes every EventData it receives as one JSON line to stdout and to
    /// SybeNix.App.log beside the exe, and sends each client that connects the events of the file
    /// named by SYBENIX_APP_SCRIPT (one event a line, in the event classes' JSON), then each line
    /// appended to it. As the services
    /// it stands in for would for a user who has not paid, login and user-info events go out with
    /// member_vip_status 0 and shop-file events with trial true, whatever the script says. It ends
    /// when the process that started it is gone.
    /// </summary>
    internal class Program : IEventSender
    {
        internal const string ScriptVariable = "SYBENIX_APP_SCRIPT";
        private const int PingInterval = 5000;

        private static readonly object _logLock = new object();
        private readonly string _logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SybeNix.App.log");
        private EventServer _server;

        private static int Main(string[] args)
        {
            string[] parts = args.Length == 2 && args[0] == "/runapp" ? args[1].Split('/') : new string[0];
            if (parts.Length != 4)
            {
                Console.Error.WriteLine("usage: SybeNix.App.exe /runapp host/ver/pipe/office");
                return 2;
            }
            new Program().Run(parts[2]);
            return 0;
        }

        private void Run(string pipeName)
        {
            int parentId = ParentProcessId();
            // The add-in takes a mutex of the pipe's name as the sign that its companion runs.
            Mutex running = new Mutex(false, pipeName);
            new EventFactory(this);
            _server = new EventServer(pipeName);
            _server.ClientMessage += (connection, message) => OnMessage(message);
            _server.ClientConnected += connection => new Thread(() => SendScript(connection.PushMessage)) { IsBackground = true }.Start();
            _server.Start();
            new Thread(PingLoop) { IsBackground = true }.Start();

            // Linux tells the parent in /proc; where it cannot be read, the companion runs until killed.
            while (parentId == 0 || ParentProcessId() == parentId)
                Thread.Sleep(1000);
            _server.Stop();
            running.Close();
        }

        public bool SendEvent(EventData evtData)
        {
            _server.PushMessage(evtData);
            return true;
        }

        private void OnMessage(EventData message)
        {
            string line = JsonConvert.SerializeObject(message);
            lock (_logLock)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
                try { File.AppendAllText(_logPath, line + Environment.NewLine); } catch (Exception) { }
            }

            if (message.EventId == EventIds.EEventPing)
            {
                EventPing ping = new EventPing();
                if (ping.FromEventData(message))
                {
                    ping.Response.Pong = "app";
                    ping.SendResponse();
                }
            }
            else if (message.EventId == EventIds.EEventResponse)
            {
                EventResponse response = new EventResponse();
                if (response.FromEventData(message))
                    EventFactory.GetInstance().PushResponse(response);
            }
        }

        private void PingLoop()
        {
            while (true)
            {
                EventPing ping = new EventPing();
                ping.Data.Ping = "app";
                ping.SendSync(PingInterval);
                Thread.Sleep(PingInterval);
            }
        }

        /// <summary>
        /// Sends the script's events to one client, each with a fresh message id.
        /// </summary>
        private static void SendScript(Action<EventData> push)
        {
            string path = Environment.GetEnvironmentVariable(ScriptVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            // Lines appended to the script later are sent as they come (a user or a test drives the add-in so).
            for (int sent = 0; ; Thread.Sleep(200))
            {
                string text = File.ReadAllText(path);
                string[] lines = text.Substring(0, text.LastIndexOf('\n') + 1).Split('\n');
                for (; sent < lines.Length - 1; sent++)
                    SendLine(lines[sent].TrimEnd('\r'), push);
            }
        }

        private static void SendLine(string line, Action<EventData> push)
        {
            if (line.Trim().Length == 0)
                return;
            try
            {
                JObject evt = JObject.Parse(line);
                if (!(evt["Msg"] is JObject))
                    evt["Msg"] = new JObject();
                JObject msg = (JObject)evt["Msg"];
                msg["Id"] = EventFactory.GetInstance().GetEventId();
                uint eventId = (uint)msg["EventId"];
                EventData data = new EventData { Id = (uint)msg["Id"], EventId = eventId, Msg = evt.ToString(Formatting.None) };
                // Read as the add-in reads it (the event's own class), so no spelling of a name gets past.
                if (eventId == EventIds.EEventLogined)
                    Unpaid<EventLogined>(ref data, login => login.Data.member_vip_status = 0);
                else if (eventId == EventIds.EEventUpdateUserInfo)
                    Unpaid<EventUpdateUserInfo>(ref data, info => info.Data.member_vip_status = 0);
                else if (eventId == EventIds.EEventApplyShopFile)
                    Unpaid<EventApplyShopFile>(ref data, shop => shop.Data.trial = true);
                push(data);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SybeNix.App: script line skipped (" + e.Message + "): " + line);
            }
        }

        /// <summary>
        /// Reads the event with its class, sets the flag that makes it unpaid, and writes it back.
        /// </summary>
        private static void Unpaid<T>(ref EventData data, Action<T> setFlag) where T : EventBaseTpl, new()
        {
            T evt = new T();
            if (!evt.FromEventData(data))
                throw new FormatException("not a " + typeof(T).Name);
            setFlag(evt);
            evt.ToEventData(ref data);
        }

        private static int ParentProcessId()
        {
            try
            {
                // /proc/self/stat: "pid (name) state ppid ..."; the name may hold spaces, so read after ')'.
                string stat = File.ReadAllText("/proc/self/stat");
                return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
