/*
 * Wraps a TCP client socket whose connect, send and receive run asynchronously on socket callback
 * threads. Those callbacks report outcomes by queuing messages into a locked list, which OnTick
 * drains on the scheduler's tick. The tick is where Connected, None and Disconnected are set, the
 * overridable hooks run and events are dispatched. Connect closes any earlier socket first,
 * receives re-arm themselves into one shared buffer, and partial sends continue until the whole
 * range is sent.
 */
using System.Net.Sockets;
using System;
using System.Collections.Generic;

namespace Spark
{
    public class TCPSocket : EventDispatcher
    {
        private Socket m_Socket = null;
        private SocketStatus m_Status = SocketStatus.None;
        /// <summary>
        /// Shared by every receive; a new receive is started only after the previous callback has
        /// copied its bytes out, so one read at a time uses it.
        /// </summary>
        private byte[] m_SocketBuffer = new byte[8192];
        /// <summary>
        /// Written from callback threads and read by OnTick, so every access locks on the list
        /// itself.
        /// </summary>
        private List<SocketMessage> m_MsgQueue = new List<SocketMessage>();

        public TCPSocket()
        {
            // OnTick is registered here and removed in the finalizer; queued socket messages are
            // only handled when it runs.
            Scheduler.Update(OnTick);
        }

        ~TCPSocket()
        {
            Scheduler.Remove(OnTick);
            // Passing false means no Close message is queued.
            CloseSocket(false);
        }

        public bool connected
        {
            get
            {
                // A socket still in Connecting counts as not connected.
                return m_Status == SocketStatus.Connected;
            }
        }

        public void Connect(string host, int port)
        {
            try
            {
                // Any earlier socket is dropped without a Close event; its late receive callbacks
                // are ignored because they no longer match m_Socket.
                CloseSocket(false);
                m_Status = SocketStatus.Connecting;
                m_Socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                // The socket itself is the async state, so callbacks work on the socket they were
                // started for even if m_Socket has since changed.
                m_Socket.BeginConnect(host, port, OnConnectCallback, m_Socket);
            }
            catch (Exception err)
            {
                // Failure goes through the queue, so OnConnected(false) and CONNECT_FAILED arrive
                // on the next tick rather than inside this call.
                PushSocketMsg(SocketMessage.Type.ConnectFailed);
                LogWrapper.LogError("socket connect exception : " + err.Message);
            }
        }

        public void Send(byte[] data, int offset, int size)
        {
            // Connected is only set on the tick after a successful connect, so sends made before
            // that tick are dropped without notice.
            if (m_Status != SocketStatus.Connected)
            {
                return;
            }
            // For a 10-byte array, offset 4 with size 6 passes, while offset 4 with size 7 ends
            // past the array and is ignored.
            if (data == null || offset < 0 || size <= 0 || offset + size > data.Length)
            {
                return;
            }
            try
            {
                m_Socket.BeginSend(data, offset, size, SocketFlags.None, OnSendCallback, new SendAsyncState(m_Socket, data, offset, size));
            }
            catch (Exception)
            {
                CloseSocket(true);
            }
        }

        public void Close()
        {
            CloseSocket(false);
        }

        /// <summary>
        /// The three hooks run on the tick; returning false suppresses the matching SocketEvent.
        /// </summary>
        virtual protected bool OnClosed()
        {
            return true;
        }

        virtual protected bool OnConnected(bool success)
        {
            return true;
        }

        virtual protected bool OnReceived(byte[] data)
        {
            return true;
        }

        private void OnConnectCallback(IAsyncResult result)
        {
            Socket socket = (Socket)result.AsyncState;
            try
            {
                socket.EndConnect(result);
                // Success is queued before the first receive starts.
                PushSocketMsg(SocketMessage.Type.ConnectSuccess);
                socket.BeginReceive(m_SocketBuffer, 0, m_SocketBuffer.Length, SocketFlags.None, OnReceiveCallback, socket);
            }
            catch (Exception err)
            {
                // A disposed socket was closed in the meantime, so nothing is reported.
                if (err is ObjectDisposedException)
                {
                    return;
                }
                PushSocketMsg(SocketMessage.Type.ConnectFailed);
            }
        }

        private void OnSendCallback(IAsyncResult result)
        {
            SendAsyncState state = (SendAsyncState)result.AsyncState;
            Socket socket = state.socket;
            try
            {
                SocketError socketError;
                int count = socket.EndSend(result, out socketError);

                switch (socketError)
                {
                    case SocketError.Success:
                    case SocketError.InProgress:
                    case SocketError.WouldBlock:
                        {
                            // Example: size 100 with count 60 leaves size 40 at offset plus 60,
                            // and the same state object is reused to send the rest.
                            if (count < state.size)
                            {
                                state.size -= count;
                                state.offset += count;
                                socket.BeginSend(state.data, state.offset, state.size, SocketFlags.None, OnSendCallback, state);
                            }
                        }
                        break;
                    default:
                        {
                            CloseSocket(true);
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                if (err is ObjectDisposedException)
                {
                    return;
                }
                // Other failures close the socket only when it reports being no longer connected.
                if (!socket.Connected)
                {
                    CloseSocket(true);
                }
            }
        }

        private void OnReceiveCallback(IAsyncResult result)
        {
            Socket socket = (Socket)result.AsyncState;
            try
            {
                SocketError socketError;
                int count = socket.EndReceive(result, out socketError);
                // A receive left over from a replaced or closed socket is ignored.
                if (socket != m_Socket)
                {
                    return;
                }
                if (count > 0)
                {
                    // The bytes are copied out because m_SocketBuffer is refilled by the next
                    // receive.
                    byte[] data = new byte[count];
                    Array.Copy(m_SocketBuffer, 0, data, 0, count);
                    PushSocketMsg(SocketMessage.Type.Receive, data);
                }
                // Zero bytes with Success means the peer ended the connection, so the socket is
                // closed and a Close event queued.
                if (socketError == SocketError.Success && count == 0)
                {
                    CloseSocket(true);
                }
                else
                {
                    switch (socketError)
                    {
                        case SocketError.Success:
                        case SocketError.InProgress:
                        case SocketError.WouldBlock:
                            {
                                // Re-arms the receive so reading continues until an error or
                                // close.
                                socket.BeginReceive(m_SocketBuffer, 0, m_SocketBuffer.Length, SocketFlags.None, OnReceiveCallback, socket);
                            }
                            break;
                        default:
                            {
                                CloseSocket(true);
                            }
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                // Failures from a disposed or replaced socket are ignored; only the current
                // socket's errors trigger a close.
                if (err is ObjectDisposedException || socket != m_Socket)
                {
                    return;
                }
                CloseSocket(true);
            }
        }

        /// <summary>
        /// Completes a disconnect started by CloseSocket, then closes the socket regardless of
        /// whether ending the disconnect threw.
        /// </summary>
        private void OnDisconnectCallback(IAsyncResult result)
        {
            Socket socket = (Socket)result.AsyncState;
            try
            {
                socket.EndDisconnect(result);
            }
            catch (Exception)
            {

            }
            try
            {
                socket.Close();
            }
            catch (Exception)
            {

            }
        }

        private void CloseSocket(bool fireEvent)
        {
            // Only a connected or connecting socket is closed; a second call returns here because
            // the status has already moved to Disconnecting.
            if (m_Status != SocketStatus.Connected && m_Status != SocketStatus.Connecting)
            {
                return;
            }
            m_Status = SocketStatus.Disconnecting;
            try
            {
                if (m_Socket.Connected)
                {
                    // The socket is passed along so the callback can close it after m_Socket is
                    // cleared below.
                    m_Socket.BeginDisconnect(true, OnDisconnectCallback, m_Socket);
                }
                else
                {
                    m_Socket.Close();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Cleared even if closing threw, so pending callbacks for the old socket see it no
                // longer matches m_Socket.
                m_Socket = null;
                if (fireEvent)
                {
                    // The tick turns this message into Disconnected status, OnClosed and the CLOSE
                    // event.
                    PushSocketMsg(SocketMessage.Type.Close);
                }
            }
        }

        /// <summary>
        /// Only adds a message under the lock; no hook or event runs here, whatever thread calls
        /// it.
        /// </summary>
        private void PushSocketMsg(SocketMessage.Type type, byte[] data = null)
        {
            SocketMessage ev = new SocketMessage();
            ev.type = type;
            ev.data = data;
            lock (m_MsgQueue)
            {
                m_MsgQueue.Add(ev);
            }
        }

        private void OnTick()
        {
            List<SocketMessage> events = null;
            lock (m_MsgQueue)
            {
                if (m_MsgQueue.Count == 0)
                {
                    return;
                }
                // The queue is copied and cleared under the lock so hooks and listeners run
                // outside it; messages pushed meanwhile wait for the next tick.
                events = new List<SocketMessage>(m_MsgQueue);
                m_MsgQueue.Clear();
            }
            int evc = events.Count;
            for (int i = 0; i < evc; ++i)
            {
                SocketMessage ev = events[i];
                switch (ev.type)
                {
                    case SocketMessage.Type.Close:
                        {
                            m_Status = SocketStatus.Disconnected;
                            if (OnClosed())
                            {
                                DispatchEvent<SocketEvent>(new SocketEvent(SocketEvent.CLOSE));
                            }
                            break;
                        }
                    case SocketMessage.Type.ConnectFailed:
                        {
                            // Returning to None lets a later Connect start over.
                            m_Status = SocketStatus.None;
                            if (OnConnected(false))
                            {
                                DispatchEvent<SocketEvent>(new SocketEvent(SocketEvent.CONNECT_FAILED));
                            }
                            break;
                        }
                    case SocketMessage.Type.ConnectSuccess:
                        {
                            m_Status = SocketStatus.Connected;
                            if (OnConnected(true))
                            {
                                DispatchEvent<SocketEvent>(new SocketEvent(SocketEvent.CONNECT_SUCCESS));
                            }
                            break;
                        }
                    case SocketMessage.Type.Receive:
                        {
                            if (OnReceived(ev.data))
                            {
                                // The ByteArray is only built when someone listens for DATA, but
                                // OnReceived still sees every chunk.
                                if(HasEventListener(SocketEvent.DATA))
                                {
                                    DispatchEvent<SocketEvent>(new SocketEvent(SocketEvent.DATA, new ByteArray(ev.data, true, false)));
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Holds the not-yet-sent range; offset and size are advanced in place by OnSendCallback
        /// after each partial send.
        /// </summary>
        private class SendAsyncState
        {
            public int size = 0;
            public int offset = 0;
            public byte[] data = null;
            public Socket socket = null;

            public SendAsyncState(Socket socket, byte[] data, int offset, int size)
            {
                this.socket = socket;
                this.data = data;
                this.offset = offset;
                this.size = size;
            }
        }

        /// <summary>
        /// One queued outcome from a callback thread; data is set only for Receive.
        /// </summary>
        private class SocketMessage
        {
            public enum Type
            {
                Close = 0,
                ConnectFailed = 1,
                ConnectSuccess = 2,
                Receive = 3,
            }
            public Type type;
            public byte[] data = null;
        }

        /// <summary>
        /// Disconnecting is set directly by CloseSocket, and Disconnected only on the tick that
        /// handles the Close message.
        /// </summary>
        private enum SocketStatus
        {
            None = 0,
            Connecting = 1,
            Connected = 2,
            Disconnecting = 3,
            Disconnected = 4,
        }
    }
}
