using Newtonsoft.Json.Linq;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace SybeNix.Tests
{
    public class EventTests : IDisposable
    {
        private const int Wait = 10000;

        // Each test builds an EventFactory of its own; the add-in loaded in this process by other
        // tests (PowerPointHost) gets its factory and its companion's script back afterwards.
        private readonly EventFactory previous = EventFactory.GetInstance();
        private readonly string previousScript = Environment.GetEnvironmentVariable("SYBENIX_APP_SCRIPT");

        public void Dispose()
        {
            typeof(Singleton<EventFactory>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, previous);
            Environment.SetEnvironmentVariable("SYBENIX_APP_SCRIPT", previousScript);
        }

        private class Sender : IEventSender
        {
            public EventClient Client;
            public bool SendEvent(EventData evtData) { Client.PushMessage(evtData); return true; }
        }

        private static EventData Ping(string text)
        {
            EventPing ping = new EventPing();
            ping.Data.Ping = text;
            EventData data = new EventData();
            Assert.True(ping.ToEventData(ref data));
            return data;
        }

        private static string PingText(EventData data)
        {
            EventPing ping = new EventPing();
            Assert.True(ping.FromEventData(data));
            return ping.Data.Ping;
        }

        [Fact]
        public void MessagesGoBothWaysBetweenClientAndServer()
        {
            new EventFactory(null);
            string name = Guid.NewGuid().ToString();
            EventServer server = new EventServer(name);
            server.ClientMessage += (c, m) => server.PushMessage(Ping("re: " + PingText(m)));
            EventClient client = new EventClient(name);
            BlockingCollection<EventData> received = new BlockingCollection<EventData>();
            client.ServerMessage += (c, m) => received.Add(m);
            server.Start();
            client.Start();
            try
            {
                Assert.True(client.WaitForConnection(Wait));
                client.PushMessage(Ping("hi"));
                Assert.True(received.TryTake(out EventData reply, Wait));
                Assert.Equal("re: hi", PingText(reply));
            }
            finally
            {
                client.Stop();
                server.Stop();
            }
        }

        [Fact]
        public void ClientConnectsAgainWhenTheServerComesBack()
        {
            new EventFactory(null);
            string name = Guid.NewGuid().ToString();
            EventServer first = new EventServer(name);
            first.Start();
            EventClient client = new EventClient(name) { AutoReconnect = true };
            ManualResetEvent lost = new ManualResetEvent(false);
            client.Disconnected += c => lost.Set();
            client.Start();
            EventServer second = new EventServer(name);
            BlockingCollection<EventData> received = new BlockingCollection<EventData>();
            second.ClientMessage += (c, m) => received.Add(m);
            try
            {
                Assert.True(client.WaitForConnection(Wait));
                first.Stop();
                Assert.True(lost.WaitOne(Wait));
                Assert.False(client.IsConnected());
                second.Start();
                Assert.True(client.WaitForConnection(Wait));
                client.PushMessage(Ping("back"));
                Assert.True(received.TryTake(out EventData message, Wait));
                Assert.Equal("back", PingText(message));
            }
            finally
            {
                client.Stop();
                second.Stop();
            }
        }

        [Fact]
        public void CompanionAnswersPingAndSendsScriptUnpaid()
        {
            string name = Guid.NewGuid().ToString();
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "{\"Data\":{\"id\":7,\"name\":\"Ann\",\"member_vip_status\":2},\"Msg\":{\"EventId\":10003}}\n");
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(EventTests).Assembly.CodeBase).LocalPath), "SybeNix.App.exe");
            EventClient client = new EventClient(name) { AutoReconnect = true };
            new EventFactory(new Sender { Client = client });
            BlockingCollection<EventData> received = new BlockingCollection<EventData>();
            client.ServerMessage += (c, m) =>
            {
                EventResponse response = new EventResponse();
                if (m.EventId == EventIds.EEventResponse && response.FromEventData(m))
                    EventFactory.GetInstance().PushResponse(response);
                else
                    received.Add(m);
            };
            // As AppManager.runAppClient starts it.
            Environment.SetEnvironmentVariable("SYBENIX_APP_SCRIPT", script);
            Process app = Process.Start(exe, string.Format("/runapp {0}/{1}/{2}/{3}", "powerpoint", "16.0", name, "office"));
            Environment.SetEnvironmentVariable("SYBENIX_APP_SCRIPT", null);
            client.Start();
            try
            {
                EventData message;
                do Assert.True(received.TryTake(out message, Wait));
                while (message.EventId != EventIds.EEventLogined);
                EventLogined login = new EventLogined();
                Assert.True(login.FromEventData(message));
                Assert.Equal(message.Id, (uint)JObject.Parse(message.Msg)["Msg"]["Id"]);
                Assert.Equal("Ann", login.Data.name);
                Assert.Equal(0, login.Data.member_vip_status);

                EventPing ping = new EventPing();
                ping.Data.Ping = "test";
                Assert.True(ping.SendSync(Wait));
                Assert.Equal("app", ping.Response.Pong);
            }
            finally
            {
                client.Stop();
                app.Kill();
                File.Delete(script);
            }
        }
    }
}
