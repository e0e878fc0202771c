using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace SybeNix.Ipc
{
    /// <summary>
    /// Server end of a named pipe: after Start it accepts any number of clients on a worker thread,
    /// raises ClientConnected and ClientMessage on the pipe's own threads, and
    /// PushMessage sends a message to every connected client. Stop closes the pipe and all clients.
    /// </summary>
    public class NamedPipeServer<T> where T : class
    {
        private readonly string _pipeName;
        private readonly List<NamedPipeConnection<T, T>> _connections = new List<NamedPipeConnection<T, T>>();
        private volatile bool _stopped = true;
        private Thread _acceptThread;

        public event ConnectionEventHandler<T, T> ClientConnected;
        public event ConnectionMessageEventHandler<T, T> ClientMessage;

        public NamedPipeServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        public void Start()
        {
            _stopped = false;
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "pipe server " + _pipeName };
            _acceptThread.Start();
        }

        public void Stop()
        {
            if (_stopped)
                return;
            _stopped = true;
            // A waiting accept does not end when its stream is closed on every platform, so a
            // throw-away client wakes it up.
            try
            {
                using (NamedPipeClientStream waker = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut))
                    waker.Connect(500);
            }
            catch (Exception)
            {
            }
            _acceptThread.Join(2000);
            foreach (NamedPipeConnection<T, T> connection in Connections())
                connection.Close();
        }

        /// <summary>
        /// Sends the message to every client connected now.
        /// </summary>
        public void PushMessage(T message)
        {
            foreach (NamedPipeConnection<T, T> connection in Connections())
                connection.PushMessage(message);
        }

        private NamedPipeConnection<T, T>[] Connections()
        {
            lock (_connections)
                return _connections.ToArray();
        }

        private void AcceptLoop()
        {
            while (!_stopped)
            {
                NamedPipeServerStream stream = null;
                try
                {
                    stream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    stream.WaitForConnection();
                }
                catch (Exception)
                {
                    stream?.Dispose();
                    Thread.Sleep(200);
                    continue;
                }
                if (_stopped)
                {
                    stream.Dispose();
                    break;
                }

                NamedPipeConnection<T, T> connection = new NamedPipeConnection<T, T>(stream);
                connection.ReceiveMessage += (c, message) => ClientMessage?.Invoke(c, message);
                connection.Disconnected += c =>
                {
                    lock (_connections)
                        _connections.Remove(c);
                };
                lock (_connections)
                    _connections.Add(connection);
                PipeEvent.Raise(() => ClientConnected?.Invoke(connection));
                connection.Open();
            }
        }
    }
}
