using System;
using System.IO.Pipes;
using System.Threading;

namespace SybeNix.Ipc
{
    /// <summary>
    /// Client end of a named pipe carrying messages of type T both ways. Start connects on a worker
    /// thread, trying again until the server is there; Connected, ServerMessage and Disconnected are
    /// raised on the pipe's own threads. With AutoReconnect the client connects again each time the
    /// server goes away; without it, it stops after the first connection ends.
    /// </summary>
    public class NamedPipeClient<T> where T : class
    {
        private const int ConnectTimeout = 1000;
        private const int RetryDelay = 200;

        private readonly string _pipeName;
        private readonly string _serverName;
        private readonly ManualResetEvent _connectedEvent = new ManualResetEvent(false);
        private NamedPipeConnection<T, T> _connection;
        private volatile bool _stopped;

        public bool AutoReconnect { get; set; }

        public event ConnectionEventHandler<T, T> Connected;
        public event ConnectionEventHandler<T, T> Disconnected;
        public event ConnectionMessageEventHandler<T, T> ServerMessage;

        public NamedPipeClient(string pipeName, string serverName)
        {
            _pipeName = pipeName;
            _serverName = serverName;
        }

        public void Start()
        {
            _stopped = false;
            new Thread(Run) { IsBackground = true, Name = "pipe client " + _pipeName }.Start();
        }

        public void Stop()
        {
            _stopped = true;
            _connection?.Close();
        }

        public bool IsConnected()
        {
            NamedPipeConnection<T, T> connection = _connection;
            return connection != null && connection.IsConnected;
        }

        /// <summary>
        /// Queues the message on the current connection; without one it is dropped.
        /// </summary>
        public void PushMessage(T message)
        {
            _connection?.PushMessage(message);
        }

        public bool WaitForConnection(int millisecondsTimeout)
        {
            return _connectedEvent.WaitOne(millisecondsTimeout) && IsConnected();
        }

        private void Run()
        {
            bool first = true;
            while (!_stopped && (first || AutoReconnect))
            {
                NamedPipeClientStream stream = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
                try
                {
                    stream.Connect(ConnectTimeout);
                }
                catch (Exception)
                {
                    // No server yet (timeout, or no pipe of that name): try again.
                    stream.Dispose();
                    Thread.Sleep(RetryDelay);
                    continue;
                }
                first = false;

                ManualResetEvent ended = new ManualResetEvent(false);
                NamedPipeConnection<T, T> connection = new NamedPipeConnection<T, T>(stream);
                connection.ReceiveMessage += (c, message) => ServerMessage?.Invoke(c, message);
                connection.Disconnected += c =>
                {
                    _connectedEvent.Reset();
                    ended.Set();
                };
                _connection = connection;
                _connectedEvent.Set();
                // Connected comes before the first ServerMessage: reading starts after it.
                PipeEvent.Raise(() => Connected?.Invoke(connection));
                connection.Open();
                if (_stopped)
                    connection.Close();

                ended.WaitOne();
                ended.Close();
                PipeEvent.Raise(() => Disconnected?.Invoke(connection));
                if (!_stopped)
                    Thread.Sleep(RetryDelay);
            }
        }
    }
}
