using System;
using System.IO.Ports;

namespace Common
{
    /// <summary>
    /// Serial link state of a Converter: the open port, the receive buffers and the count of
    /// reads since the last complete reply.
    /// </summary>
    public class StateObject
    {
        public const int BUFFER_SIZE = 4096;

        public SerialPort sp = null;
        public byte[] recvBuffer = new byte[BUFFER_SIZE];
        public byte[] dataBuffer = new byte[BUFFER_SIZE];
        public int dataLength = 0;
        public int responseCount = 0;

        /// <summary>
        /// Closes the port, if open, and clears the buffers and counters.
        /// </summary>
        public void Init()
        {
            if (sp != null)
            {
                try
                {
                    if (sp.IsOpen)
                        sp.Close();
                    sp.Dispose();
                }
                catch (Exception e)
                {
                    Util.Logging.PrintLog("StateObject::Init() - " + e.Message);
                }
                sp = null;
            }

            Array.Clear(recvBuffer, 0, recvBuffer.Length);
            Array.Clear(dataBuffer, 0, dataBuffer.Length);
            dataLength = 0;
            responseCount = 0;
        }

        public void IncreaseResponseCount()
        {
            responseCount++;
        }

        public void InitResponseCount()
        {
            responseCount = 0;
        }
    }
}
