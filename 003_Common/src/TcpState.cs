using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Util;

namespace Common
{
    /// <summary>
    /// One TCP connection to a device, as the TCP converters use it: connect (client side) or
    /// wrap an accepted client (server side), send synchronously, and receive asynchronously,
    /// raising OnReceive with RecvBuffer/RecvLength for each chunk read.
    /// </summary>
    public class TcpState
    {
        public delegate void AsyncSocketEventHandler(object sender, AsyncSocketArgs e);

        public event AsyncSocketEventHandler OnSend;
        public event AsyncSocketEventHandler OnReceive;
        /// <summary>
        /// The device closed the connection.
        /// </summary>
        public event AsyncSocketEventHandler OnClosed;
        public event AsyncSocketEventHandler OnErrorOccured;

        public const int DEFAULT_BUFFER_SIZE = 8192;
        public const int CONNECT_TIMEOUT = 3000;

        public byte[] RecvBuffer { get; private set; }
        public int RecvLength { get; private set; }

        private Socket socket = null;
        private EndPoint remoteEndPoint = null;
        private readonly object lockObject = new object();

        public TcpState()
        {
            RecvBuffer = new byte[DEFAULT_BUFFER_SIZE];
        }

        /// <summary>
        /// Wraps a client accepted by a listener and starts receiving from it.
        /// </summary>
        public TcpState(TcpClient client) : this()
        {
            socket = client.Client;
            remoteEndPoint = socket.RemoteEndPoint;
            BeginReceive(socket);
        }

        /// <summary>
        /// Connects to ip:port (closing any earlier connection) and starts receiving. Returns
        /// false when the connection cannot be made within CONNECT_TIMEOUT ms.
        /// </summary>
        public bool Connect(string ip, int port)
        {
            ShutdownClient();

            Socket newSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                Task task = newSocket.ConnectAsync(IPAddress.Parse(ip), port);
                if (!task.Wait(CONNECT_TIMEOUT) || !newSocket.Connected)
                {
                    newSocket.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                newSocket.Close();
                Exception inner = ex is AggregateException && ex.InnerException != null ? ex.InnerException : ex;
                Logging.PrintLog("TcpState::Connect() - " + inner.Message);
                return false;
            }

            lock (lockObject)
            {
                socket = newSocket;
                remoteEndPoint = newSocket.RemoteEndPoint;
            }
            BeginReceive(newSocket);
            return true;
        }

        public bool IsConnected()
        {
            Socket s = socket;
            return s != null && s.Connected;
        }

        public bool Connected()
        {
            return IsConnected();
        }

        /// <summary>
        /// Sends the whole buffer. A socket error shuts the connection down, raises OnErrorOccured
        /// and is thrown on to the caller.
        /// </summary>
        public void SendData(byte[] data)
        {
            Socket s = socket;
            if (s == null)
                throw new InvalidOperationException("Not connected");

            try
            {
                s.Send(data, 0, data.Length, SocketFlags.None);
            }
            catch (SocketException ex)
            {
                Fail(s, ex.Message);
                throw;
            }

            if (OnSend != null)
                OnSend(this, new AsyncSocketArgs(AsyncSocketArgs.Command.SEND, null));
        }

        /// <summary>
        /// Closes the connection if there is one; safe to call at any time, more than once.
        /// </summary>
        public void ShutdownClient()
        {
            Socket s;
            lock (lockObject)
            {
                s = socket;
                socket = null;
            }
            if (s == null)
                return;

            try
            {
                if (s.Connected)
                    s.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
                // already gone
            }
            s.Close();
        }

        /// <summary>
        /// The remote end of the last connection, kept after it closes.
        /// </summary>
        public EndPoint GetConnetionEndPoint()
        {
            return remoteEndPoint ?? new IPEndPoint(IPAddress.None, 0);
        }

        private void BeginReceive(Socket s)
        {
            try
            {
                s.BeginReceive(RecvBuffer, 0, RecvBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), s);
            }
            catch (Exception ex)
            {
                Fail(s, ex.Message);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            int length;
            try
            {
                length = s.EndReceive(ar);
            }
            catch (ObjectDisposedException)
            {
                // closed by ShutdownClient
                return;
            }
            catch (Exception ex)
            {
                Fail(s, ex.Message);
                return;
            }

            if (length <= 0)
            {
                // The device closed its end.
                Close(s);
                if (OnClosed != null)
                    OnClosed(this, new AsyncSocketArgs(AsyncSocketArgs.Command.CLOSE, null));
                return;
            }

            RecvLength = length;
            if (OnReceive != null)
                OnReceive(this, new AsyncSocketArgs(AsyncSocketArgs.Command.RECEIVE, null));

            BeginReceive(s);
        }

        private void Fail(Socket s, string message)
        {
            if (!Close(s))
                return;
            if (OnErrorOccured != null)
                OnErrorOccured(this, new AsyncSocketArgs(AsyncSocketArgs.Command.REMOVE_SOCKET, message));
        }

        /// <summary>
        /// Closes s if it is still the current socket; false when it was already replaced or shut.
        /// </summary>
        private bool Close(Socket s)
        {
            lock (lockObject)
            {
                if (socket != s)
                    return false;
                socket = null;
            }
            try
            {
                s.Close();
            }
            catch (Exception)
            {
                // already gone
            }
            return true;
        }
    }
}
