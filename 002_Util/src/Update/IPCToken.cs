/*
 * Holds a byte buffer allocated once in the constructor, together with that buffer's fixed length.
 */
using System;
using System.Net.Sockets;

namespace Util.Update
{
    internal class IPCToken
    {
        public int BufferLen { get; private set; }
        public byte[] Buffer { get; private set; }

        public IPCToken(int buffer_len)
        {
            BufferLen = buffer_len;
            Buffer = new byte[BufferLen];
        }
    }
}
