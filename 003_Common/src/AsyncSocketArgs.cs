using System;

namespace Common
{
    /// <summary>
    /// What happened on a TcpState socket, with a message for errors.
    /// </summary>
    public class AsyncSocketArgs : EventArgs
    {
        public enum Command
        {
            SEND,
            RECEIVE,
            CLOSE,
            /// <summary>
            /// The socket failed and was shut down.
            /// </summary>
            REMOVE_SOCKET
        }

        public Command CommandCode { get; private set; }
        public string Message { get; private set; }

        public AsyncSocketArgs(Command command, string message)
        {
            CommandCode = command;
            Message = message ?? string.Empty;
        }
    }
}
