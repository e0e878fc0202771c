using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace SybeNix.Ipc
{
    public delegate void ConnectionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection)
        where TRead : class where TWrite : class;

    public delegate void ConnectionMessageEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, TRead message)
        where TRead : class where TWrite : class;

    internal static class PipeEvent
    {
        /// <summary>
        /// Runs an event's handlers on a pipe thread: a failing handler is its owner's matter, and
        /// the pipe goes on.
        /// </summary>
        internal static void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// One open pipe between a client and the server. Pipes here are byte streams (Unix has no
    /// message-mode pipes), so each message is framed: a 4-byte big-endian length, then that many
    /// bytes of the message's UTF-8 JSON. A reader thread raises ReceiveMessage for each message;
    /// a writer thread sends what PushMessage queues, so no caller waits on the peer.
    /// </summary>
    public class NamedPipeConnection<TRead, TWrite> where TRead : class where TWrite : class
    {
        private readonly PipeStream _stream;
        private readonly BlockingCollection<TWrite> _writeQueue = new BlockingCollection<TWrite>();
        private int _closed;

        public bool IsConnected => _closed == 0 && _stream.IsConnected;

        internal event ConnectionEventHandler<TRead, TWrite> Disconnected;
        internal event ConnectionMessageEventHandler<TRead, TWrite> ReceiveMessage;

        internal NamedPipeConnection(PipeStream stream)
        {
            _stream = stream;
        }

        internal void Open()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "pipe read" }.Start();
            new Thread(WriteLoop) { IsBackground = true, Name = "pipe write" }.Start();
        }

        public void PushMessage(TWrite message)
        {
            try
            {
                _writeQueue.TryAdd(message);
            }
            catch (InvalidOperationException)
            {
                // Closed: the message is dropped.
            }
        }

        public void Close()
        {
            if (Interlocked.Exchange(ref _closed, 1) != 0)
                return;
            _writeQueue.CompleteAdding();
            try { _stream.Dispose(); } catch (Exception) { }
            Disconnected?.Invoke(this);
        }

        private void ReadLoop()
        {
            try
            {
                byte[] header = new byte[4];
                while (_closed == 0 && ReadFull(header))
                {
                    int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
                    if (length < 0)
                        break;
                    byte[] body = new byte[length];
                    if (!ReadFull(body))
                        break;
                    TRead message = JsonConvert.DeserializeObject<TRead>(Encoding.UTF8.GetString(body));
                    if (message != null)
                        PipeEvent.Raise(() => ReceiveMessage?.Invoke(this, message));
                }
            }
            catch (Exception)
            {
                // A broken pipe or an unreadable frame ends the connection.
            }
            Close();
        }

        private bool ReadFull(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        private void WriteLoop()
        {
            try
            {
                foreach (TWrite message in _writeQueue.GetConsumingEnumerable())
                {
                    byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
                    byte[] frame = new byte[4 + body.Length];
                    frame[0] = (byte)(body.Length >> 24);
                    frame[1] = (byte)(body.Length >> 16);
                    frame[2] = (byte)(body.Length >> 8);
                    frame[3] = (byte)body.Length;
                    Buffer.BlockCopy(body, 0, frame, 4, body.Length);
                    _stream.Write(frame, 0, frame.Length);
                    _stream.Flush();
                }
            }
            catch (Exception)
            {
                // The peer is gone; the reader notices it too.
            }
            Close();
        }
    }
}
