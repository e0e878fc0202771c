using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using Xunit;

namespace SybeNix.Tests
{
    public class EventTests : IDisposable
    {
        private const int Wait = 10000;

        // Each test builds an EventFactory of its own; the add-in loaded in this process by other
        // tests (PowerPointHost) gets its factory back afterwards.
        private readonly EventFactory previous = EventFactory.GetInstance();

        public void Dispose()
        {
            // The singleton field is put back by reflection, because each test's new EventFactory
            // replaces it.
            typeof(Singleton<EventFactory>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, previous);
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
            // Each test makes a fresh factory, which becomes the singleton until Dispose.
            new EventFactory(null);
            // A fresh name keeps this server and client apart from any other pipe in the run.
            string name = Guid.NewGuid().ToString();
            EventServer server = new EventServer(name);
            // The server answers each ping with "re: " plus its text, which proves traffic in both
            // directions.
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
                // The client is stopped before the server so the server does not outlive its peer.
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
            // The second server takes the same name but starts only after the client has noticed
            // that the first is gone.
            EventServer second = new EventServer(name);
            BlockingCollection<EventData> received = new BlockingCollection<EventData>();
            second.ClientMessage += (c, m) => received.Add(m);
            try
            {
                Assert.True(client.WaitForConnection(Wait));
                first.Stop();
                Assert.True(lost.WaitOne(Wait));
                // Once Disconnected has fired, IsConnected has to report false.
                Assert.False(client.IsConnected());
                second.Start();
                // AutoReconnect has to find the second server with no call from the test.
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
    }
}
