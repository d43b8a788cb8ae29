/*
 * Support for the converter and update tests. Wait polls a condition with a timeout and finds a
 * free loopback port. FakeDevice stands in for the controller side of a Modbus link over TCP: set
 * it up with Add for each unit, then call Listen or Connect. Serve then runs on a pool task,
 * records each 8-byte request and answers it from VirtualControllerDataCreator. Dispose cancels
 * the token and closes the sockets, which ends Serve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Common.Virtual;

namespace Tests
{
    static class Wait
    {
        /// <summary>
        /// Polls condition until it holds or timeoutMs passes; returns its last value.
        /// </summary>
        public static bool Until(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(10);
            }
            // One last check after the deadline, so a condition that became true during the final
            // sleep still counts.
            return condition();
        }

        public static int FreePort()
        {
            // Port 0 asks the system for an unused port. It is read back, then released so that
            // the caller can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>
    /// The device side of a converter link, on 127.0.0.1: reads 8-byte Modbus requests and
    /// answers each from the virtual controllers, as a real controller would. It can listen
    /// (for a TCP client converter) or connect (to a TCP server converter).
    /// </summary>
    sealed class FakeDevice : IDisposable
    {
        readonly VirtualControllerDataCreator creator = new VirtualControllerDataCreator();
        /// <summary>
        /// Keyed by unit ID, which is the first byte of each request.
        /// </summary>
        readonly Dictionary<byte, Controller> units = new Dictionary<byte, Controller>();
        readonly List<byte[]> received = new List<byte[]>();
        TcpListener listener;
        TcpClient client;
        readonly CancellationTokenSource cts = new CancellationTokenSource();

        /// <summary>IDs that never answer.</summary>
        public HashSet<byte> Silent = new HashSet<byte>();
        /// <summary>When set, every answer goes out with its last CRC byte spoiled.</summary>
        public bool SpoilCrc;
        public int Port { get; private set; }
        /// <summary>
        /// Counts the replies written. Serve increments it with Interlocked.
        /// </summary>
        public int Answered;

        public FakeDevice Add(byte id, string protocolKey, ushort start = 200, ushort end = 299)
        {
            // Adding an ID that is already present replaces its controller.
            units[id] = new Controller { ID = id, ProtocolKey = protocolKey, StartTagAddress = start, EndTagAddress = end };
            return this;
        }

        public List<byte[]> Received
        {
            // Returns a copy taken under the lock, so callers can enumerate it while Serve keeps
            // adding frames.
            get { lock (received) return new List<byte[]>(received); }
        }

        public FakeDevice Listen()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port is read back before Listen returns, so the caller can point a client converter
            // at it.
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(async () =>
            {
                try
                {
                    // Only one connection is accepted. Cancelling cts in Dispose ends a pending
                    // accept, and the catch swallows that exception.
                    TcpClient c = await listener.AcceptTcpClientAsync(cts.Token);
                    client = c;
                    Serve(c.GetStream());
                }
                catch (Exception) { }
            });
            return this;
        }

        public FakeDevice Connect(int port)
        {
            client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            Task.Run(() => Serve(client.GetStream()));
            return this;
        }

        void Serve(NetworkStream stream)
        {
            byte[] req = new byte[8];
            try
            {
                while (!cts.IsCancellationRequested)
                {
                    // ReadExactly blocks until 8 bytes arrive. A closed stream makes it throw, and
                    // the catch below then ends the loop.
                    stream.ReadExactly(req, 0, 8);
                    // Cloned because req is reused for the next read.
                    byte[] frame = (byte[])req.Clone();
                    lock (received) received.Add(frame);

                    Controller unit;
                    // Frames for silenced or unknown IDs are recorded but get no answer.
                    if (Silent.Contains(frame[0]) || !units.TryGetValue(frame[0], out unit))
                        continue;

                    // Function 0x03 is answered by ReqData and any other function by SetCommand. A
                    // null reply sends nothing and is not counted.
                    byte[] reply = frame[1] == 0x03 ? creator.ReqData(unit, frame) : creator.SetCommand(unit, frame);
                    if (reply == null) continue;
                    // XOR with 0xFF always changes the byte, so the CRC check on the other side
                    // fails.
                    if (SpoilCrc) reply[reply.Length - 1] ^= 0xFF;
                    stream.Write(reply, 0, reply.Length);
                    Interlocked.Increment(ref Answered);
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            // Cancel first so Serve stops looping, then dispose the client, which breaks a read
            // that is still blocking.
            cts.Cancel();
            if (client != null) client.Dispose();
            if (listener != null) listener.Stop();
        }
    }
}
