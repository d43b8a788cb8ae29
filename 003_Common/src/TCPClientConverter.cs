/*
 * Connects to a device over TCP and drives it from two background threads. Start resets every
 * controller, connects the socket and then starts a receive thread and a polling thread. The
 * polling thread alternates between one queued command and one polling frame, sleeping
 * PollingCycle between sends. Bytes from the socket's receive callback go into a circular buffer
 * with a timestamp; the receive thread hands the whole buffer on once no new bytes have arrived
 * for RecvEventRaiseDelay milliseconds, so a reply split over several reads is processed as one
 * frame. A timer with a random period retries the connection while the link is down, and Release
 * stops all of this; Start calls Release itself before restarting.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Util;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO.Ports;

namespace Common
{
    public class TCPClientConverter : ConverterBase, IUseTCP
    {
        /// <summary>
        /// Default quiet gap in milliseconds before buffered bytes are handed on; JsonToConverter
        /// also falls back to it when the JSON has no RecvEventRaiseDelay key.
        /// </summary>
        public static readonly int DEFAULT_RECV_EVENT_RAISE_DELAY = 100;

        public delegate void ConverterConnectSuccessEventHandler(object sender);
        public delegate void TCPErrorOccuredEventHandler(object sender, ConverterErrorEventArgs e);

        public event ConverterConnectSuccessEventHandler OnConnectSuccess;

        /// <summary>
        /// Created by StartReconnectionTimer and disposed by StopReconnectionTimer; null whenever
        /// no reconnection timer is running.
        /// </summary>
        private System.Threading.Timer timerServerReconnection = null;

        public string IP;
        public int Port;

        /// <summary>
        /// Socket wrapper whose four events are wired in the constructor; Connection re-creates and
        /// re-wires it only when it is null.
        /// </summary>
        private TcpState tcpState = null;
        /// <summary>
        /// Set by the receive callback on every non-empty read and compared against now by
        /// RaiseRecvEvent to measure the silence since the last bytes; Start resets it.
        /// </summary>
        private DateTime lastRecvDataTime;

        private System.Threading.Thread thRaiseRecvEvent;
        /// <summary>
        /// Loop flag for thRaiseRecvEvent; Start sets it true before starting the thread and
        /// Release sets it false so the loop exits.
        /// </summary>
        private bool bLoopRaiseRecvEvent;
        /// <summary>
        /// Bytes received but not yet handed to ProcessData; Start allocates a fresh buffer of
        /// RecvBufferSize bytes, so a changed size takes effect only on the next Start.
        /// </summary>
        private CircularQueue recvBuffer;

        private readonly int DEFAULT_RECV_BUFFER_SIZE = 8192;
        public int RecvBufferSize { get; set; }

        /// <summary>
        /// Milliseconds of silence required before buffered bytes count as one complete reply;
        /// saved to and restored from XML and JSON.
        /// </summary>
        public int RecvEventRaiseDelay { get; set; }

        public TCPClientConverter()
        {
            Name = string.Empty;
            Remark = string.Empty;

            controllers = new Dictionary<byte, Controller>();
            commandQueue = new List<byte[]>();
            pollingData = new List<byte[]>();
            tcpState = new TcpState();
            tcpState.OnSend += new TcpState.AsyncSocketEventHandler(tcpState_OnClientSend);
            tcpState.OnReceive += new TcpState.AsyncSocketEventHandler(tcpState_OnClientReceive);
            tcpState.OnClosed += new TcpState.AsyncSocketEventHandler(tcpState_OnClosed);
            tcpState.OnErrorOccured += new TcpState.AsyncSocketEventHandler(tcpState_OnErrorOccured);
            RecvBufferSize = DEFAULT_RECV_BUFFER_SIZE;
            RecvEventRaiseDelay = DEFAULT_RECV_EVENT_RAISE_DELAY;
        }

        public override string GetConverterType()
        {
            return "TCPClientConverter";
        }

        /// <summary>
        /// Each pass sends at most one queued command and then one polling frame, so commands are
        /// interleaved with polling instead of waiting for a full polling round. The loop ends when
        /// bThPollingLoop turns false or when either send method returns false after scheduling a
        /// reconnection.
        /// </summary>
        protected override void PollingThread()
        {
            while (bThPollingLoop)
            {
                if (!SendCommandData())
                    break;
                if (!SendPollingData())
                    break;
            }
        }

        /// <summary>
        /// Takes the head of commandQueue under its lock and removes it even when it is null or
        /// empty, so a bad entry is dropped instead of blocking the queue. The socket write happens
        /// outside the lock, so producers are not held while it runs. Returns false only on
        /// UnauthorizedAccessException or InvalidOperationException, after starting a reconnection,
        /// which ends PollingThread; every other failure is logged and polling continues.
        /// </summary>
        protected override bool SendCommandData()
        {
            byte[] data = null;
            bool hasData = false;

            try
            {
                lock (commandQueue)
                {
                    if (commandQueue.Count > 0)
                    {
                        data = commandQueue[0];
                        if (data != null && data.Length > 0)
                            hasData = true;
                        commandQueue.RemoveAt(0);
                    }
                }

                // When there is no virtual controller and the socket is not connected, the frame
                // already removed from the queue is not sent and is not put back.
                if (hasData && (UseVirtualController || tcpState != null && tcpState.IsConnected()))
                {
                    try
                    {
                        EthernetSendData(data);
                        ConverterTx();
                        // A successful send clears any pending converter warning.
                        if (IsWarning)
                            ClearConverterError();
                    }
                    catch (ArgumentNullException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendCommandData() Step 1 - " + LastErrorMessage);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 6 - " + LastErrorMessage);
                        AsyncReconnectionConverter();
                        return false;
                    }
                    catch (InvalidOperationException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendCommandData() Step 2 - " + LastErrorMessage);
                        AsyncReconnectionConverter();
                        return false;
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendCommandData() Step 3 - " + LastErrorMessage);
                    }
                    catch (ArgumentException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendCommandData() Step 4 - " + LastErrorMessage);
                    }
                    catch (TimeoutException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendCommandData() Step 7 - " + LastErrorMessage);
                    }
                    catch (Exception e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendCommandData() Step 8 - " + LastErrorMessage);
                    }
                }
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::SendCommandData() Step 7 - " + LastErrorMessage);
            }

            // Sleeps only when a command was taken, so with an empty queue control passes straight
            // on to SendPollingData, which sleeps on every call.
            if (hasData)
                Thread.Sleep(PollingCycle);

            return true;
        }

        /// <summary>
        /// Sends the polling frames round-robin: pollingPoint selects the current frame and then
        /// advances, wrapping to 0 at the end of the list. With three frames it goes 0, 1, 2, 0 and
        /// one frame is sent per call. Return values and exception handling match SendCommandData.
        /// </summary>
        protected override bool SendPollingData()
        {
            byte[] data = null;
            bool hasData = false;

            try
            {
                lock (pollingData)
                {
                    if (pollingData.Count > 0)
                    {
                        data = pollingData.ElementAt(pollingPoint);
                        if (data != null && data.Length > 0)
                        {
                            hasData = true;
                            // The frame's first byte goes to CheckNoReplyCount before the send.
                            // Null or empty frames are not sent, but the index still advances past
                            // them.
                            CheckNoReplyCount(data[0]);
                        }

                        pollingPoint++;
                        if (pollingData.Count <= pollingPoint)
                            pollingPoint = 0;
                    }
                }

                if (hasData && (UseVirtualController || tcpState != null && tcpState.IsConnected()))
                {
                    try
                    {
                        EthernetSendData(data);
                        ConverterTx();
                        if (IsWarning)
                            ClearConverterError();
                    }
                    catch (ArgumentNullException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 1 - " + LastErrorMessage);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 6 - " + LastErrorMessage);
                        AsyncReconnectionConverter();
                        return false;
                    }
                    catch (InvalidOperationException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 2 - " + LastErrorMessage);
                        AsyncReconnectionConverter();
                        return false;
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 3 - " + LastErrorMessage);
                    }
                    catch (ArgumentException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 4 - " + LastErrorMessage);
                    }
                    catch (TimeoutException e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 7 - " + LastErrorMessage);
                    }
                    catch (Exception e)
                    {
                        LastErrorMessage = e.Message;
                        Logging.PrintLog("Converter::SendPollingData() Step 8 - " + LastErrorMessage);
                    }
                }
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::SendPollingData() Step 7 - " + LastErrorMessage);
            }

            // Sleeps on every call, even with no polling data, which paces each PollingThread pass
            // and keeps the loop from spinning.
            Thread.Sleep(PollingCycle);

            return true;
        }

        /// <summary>
        /// Tears down in order: the reconnection timer first, so a tick cannot reconnect during
        /// shutdown; then the receive loop flag and the buffered bytes; then the socket. Next, the
        /// polling thread gets up to one second to exit before it is aborted. Last, the command
        /// queue is emptied and each controller's no-reply count and logging buffer are reset. Each
        /// stage has its own try block, so a failure in one still lets the later stages run.
        /// </summary>
        protected override void Release()
        {
            try
            {
                StopReconnectionTimer();
                if (tcpState != null)
                {
                    bLoopRaiseRecvEvent = false;
                    if (recvBuffer != null)
                        recvBuffer.Clear();
                    tcpState.ShutdownClient();
                }
                IsStart = false;
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Release() Step 1 - " + LastErrorMessage);
            }

            bThPollingLoop = false;
            try
            {
                if (thPolling != null)
                    thPolling.Join(1000);
                if (thPolling != null && thPolling.IsAlive)
                    thPolling.Abort();
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Release() Step 2 - " + LastErrorMessage);
            }

            try
            {
                commandQueue.Clear();
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Release() Step 4 - " + LastErrorMessage);
            }

            foreach (KeyValuePair<byte, Controller> pair in controllers)
            {
                if (pair.Value != null)
                {
                    pair.Value.InitNoReplyCount();
                    pair.Value.ClearLoggingBuffer();
                }
            }
        }

        /// <summary>
        /// Returns false only when there is no socket object. Otherwise it calls Release first, so
        /// calling Start again replaces the running threads instead of adding a second set.
        /// Connect's bool result is not checked, so a connect that fails without throwing still
        /// starts both threads and the reconnection timer, which then keeps retrying. A connect
        /// that throws skips all thread starts and returns false.
        /// </summary>
        public override bool Start()
        {
            if (tcpState == null)
                return false;

            Release();
            bool ret = true;

            // Every controller gets a fresh logging buffer, warnings and temporary variables, and
            // its first logging time is set to now before traffic starts.
            foreach (KeyValuePair<byte, Controller> pair in controllers)
            {
                pair.Value.ClearLoggingBuffer();
                pair.Value.first_data_logging_time = DateTime.Now;
                pair.Value.InitWarning();
                pair.Value.InitTempVariable();
            }

            try
            {
                if (!tcpState.IsConnected())
                    tcpState.Connect(IP, Port);

                lastRecvDataTime = DateTime.Now;
                // A new buffer is allocated before the receive thread starts, so that thread reads
                // the buffer belonging to this run.
                recvBuffer = new CircularQueue(RecvBufferSize);

                thRaiseRecvEvent = new Thread(new ThreadStart(RaiseRecvEvent));
                thRaiseRecvEvent.IsBackground = true;
                bLoopRaiseRecvEvent = true;
                thRaiseRecvEvent.Start();

                bThPollingLoop = true;
                thPolling = new Thread(new ThreadStart(PollingThread));
                thPolling.IsBackground = true;
                thPolling.Start();

                IsStart = true;
                bForcedRelease = false;
                StartReconnectionTimer();
            }
            catch (Exception e)
            {
                ret = false;
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Start() Step 6 - " + LastErrorMessage);
            }

            return ret;
        }

        /// <summary>
        /// When SendToVirtualController returns true, the frame is not written to the socket.
        /// </summary>
        protected void EthernetSendData(byte[] data)
        {
            if (SendToVirtualController(data))
                return;
            tcpState.SendData(data);
        }

        private void tcpState_OnClosed(object sender, AsyncSocketArgs e) 
        {
            TcpState socket = sender as TcpState;
            if (socket == null)
                return;
        }

        /// <summary>
        /// Errors other than REMOVE_SOCKET store their message in LastErrorMessage.
        /// </summary>
        private void tcpState_OnErrorOccured(object sender, AsyncSocketArgs e)
        {
            TcpState socket = sender as TcpState;
            if (socket == null)
                return;

            if (e.CommandCode == AsyncSocketArgs.Command.REMOVE_SOCKET)
            {
                ConverterErrorEventArgs eventArgs = new ConverterErrorEventArgs(e.Message, 1);
            }
            else
                LastErrorMessage = e.Message;
        }

        /// <summary>
        /// Raises OnConnectSuccess with this converter as the sender; nothing happens when no
        /// handler is attached.
        /// </summary>
        protected virtual void ConnectSuccess()
        {
            if (OnConnectSuccess != null)
                OnConnectSuccess(this);
        }

        /// <summary>
        /// rand.Next(10, 20) yields 10 to 19, which is used as both the first delay and the repeat
        /// period in seconds; a draw of 13 gives a due time and period of 13000 ms.
        /// </summary>
        private void StartReconnectionTimer()
        {
            Random rand = new Random();
            int randomTime = rand.Next(10, 20);
            timerServerReconnection = new System.Threading.Timer(timerServerReconnection_Tick, null, randomTime * 1000, randomTime * 1000);
        }

        /// <summary>
        /// Runs on a thread-pool thread. It returns at once while the socket is connected and
        /// otherwise calls Connection with the stored IP and Port on every tick.
        /// </summary>
        private void timerServerReconnection_Tick(Object obj)
        {
            if (tcpState != null && tcpState.Connected())
                return;

            Connection(IP, Port);

            Console.WriteLine("서버 재접속 타이머");
        }

        private void StopReconnectionTimer()
        {
            if (timerServerReconnection != null)
            {
                timerServerReconnection.Dispose();
                timerServerReconnection = null;
            }
        }

        /// <summary>
        /// Shuts down only the socket; the polling and receive threads and the reconnection timer
        /// are left as they are, and Release is what stops those.
        /// </summary>
        public void Disconnection()
        {
            tcpState.ShutdownClient();
        }

        /// <summary>
        /// Re-creates the socket and wires its events only when it is null, then returns the result
        /// of Connect.
        /// </summary>
        private bool Connection(string ip, int port)
        {
            if (tcpState == null)
            {
                tcpState = new TcpState();
                tcpState.OnSend += new TcpState.AsyncSocketEventHandler(tcpState_OnClientSend);
                tcpState.OnReceive += new TcpState.AsyncSocketEventHandler(tcpState_OnClientReceive);
                tcpState.OnClosed += new TcpState.AsyncSocketEventHandler(tcpState_OnClosed);
                tcpState.OnErrorOccured += new TcpState.AsyncSocketEventHandler(tcpState_OnErrorOccured);
            }

            if (!tcpState.Connect(ip, port))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each send the socket reports also counts as a transmit, on top of the ConverterTx call
        /// made after EthernetSendData.
        /// </summary>
        private void tcpState_OnClientSend(object sender, AsyncSocketArgs e)
        {
            ConverterTx();
        }

        /// <summary>
        /// Checks about once per millisecond. When the buffer holds bytes and at least
        /// RecvEventRaiseDelay ms have passed since the last receive, it pops everything at once as
        /// one frame. With the default 100, bytes arriving at 0 ms and at 40 ms are delivered
        /// together at 140 ms. A frame goes to ProcessData only when it has at least two bytes and
        /// its second byte is 1, 2, 3, 4 or 6; other frames are dropped after the optional raw
        /// display.
        /// </summary>
        private void RaiseRecvEvent()
        {
            while (bLoopRaiseRecvEvent)
            {
                if (!recvBuffer.IsEmpty())
                {
                    TimeSpan timeData = DateTime.Now - lastRecvDataTime;
                    if (timeData.TotalMilliseconds >= RecvEventRaiseDelay)
                    {
                        // The size is read once, so bytes pushed after this point stay in the
                        // buffer for the next frame.
                        int dataSize = recvBuffer.DataSize();
                        byte[] data = new byte[dataSize];
                        recvBuffer.Pop(data, 0, dataSize);

                        if (IsShowRxRawData)
                        {
                            RawControllerData(this, new RxRawControllerDataEventArgs(data, dataSize));
                        }

                        if (dataSize >= 2)
                        {
                            if (data[1] == 3 ||
                                data[1] == 4 ||
                                data[1] == 6 ||
                                data[1] == 1 ||
                                data[1] == 2)
                            {
                                ProcessData(data);
                            }
                        }
                    }
                }

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Appends each non-empty read to recvBuffer and sets lastRecvDataTime first, which
        /// restarts RaiseRecvEvent's silence interval. Zero-length reads are ignored. When the push
        /// throws, the message is written to the console and those bytes are not buffered.
        /// </summary>
        private void tcpState_OnClientReceive(object sender, AsyncSocketArgs e)
        {
            TcpState socket = sender as TcpState;
            if (socket == null)
                return;

            if (socket.RecvLength > 0)
            {
                lastRecvDataTime = DateTime.Now;

                try
                {
                    ConverterRx();

                    recvBuffer.Push(socket.RecvBuffer, 0, socket.RecvLength);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("tcpState_OnClientReceive step: {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes ID, name, remark, ip, port and recv_event_raise_delay as attributes of the given
        /// node; these names must match the ones XMLRestoreConverterAction reads. On any exception
        /// it logs and returns false, and attributes already appended stay on the node.
        /// </summary>
        protected override bool XMLSaveConverterAction(XmlDocument xdoc, XmlNode nodeConverter)
        {
            bool ret = false;
            try
            {
                XmlAttribute xmlAttr = xdoc.CreateAttribute("ID");
                xmlAttr.Value = string.Format("{0}", ID);
                nodeConverter.Attributes.Append(xmlAttr);
                xmlAttr = xdoc.CreateAttribute("name");
                xmlAttr.Value = string.Format("{0}", Name);
                nodeConverter.Attributes.Append(xmlAttr);
                xmlAttr = xdoc.CreateAttribute("remark");
                xmlAttr.Value = string.Format("{0}", Remark);
                nodeConverter.Attributes.Append(xmlAttr);
                xmlAttr = xdoc.CreateAttribute("ip");
                xmlAttr.Value = string.Format("{0}", IP);
                nodeConverter.Attributes.Append(xmlAttr);
                xmlAttr = xdoc.CreateAttribute("port");
                xmlAttr.Value = string.Format("{0}", Port);
                nodeConverter.Attributes.Append(xmlAttr);
                xmlAttr = xdoc.CreateAttribute("recv_event_raise_delay");
                xmlAttr.Value = string.Format("{0}", RecvEventRaiseDelay);
                nodeConverter.Attributes.Append(xmlAttr);
                ret = true;
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::XMLSaveForConverterAction() Step 1 - " + LastErrorMessage);
            }
            return ret;
        }

        /// <summary>
        /// Reads the same six attributes in order. A missing attribute gives a null node, so
        /// accessing Value throws; a malformed number makes Parse throw. Both are caught and the
        /// method returns false, but fields assigned before the failure keep their new values.
        /// Unlike the JSON path, a missing recv_event_raise_delay attribute is not defaulted and
        /// makes the restore fail.
        /// </summary>
        protected override bool XMLRestoreConverterAction(XmlNode nodeConverter)
        {
            bool ret = false;
            try
            {
                ID = UInt16.Parse(nodeConverter.Attributes["ID"].Value);
                Name = nodeConverter.Attributes["name"].Value;
                Remark = nodeConverter.Attributes["remark"].Value;
                IP = nodeConverter.Attributes["ip"].Value;
                Port = Int32.Parse(nodeConverter.Attributes["port"].Value);
                RecvEventRaiseDelay = Int32.Parse(nodeConverter.Attributes["recv_event_raise_delay"].Value);
                ret = true;
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::XMLRestoreConverterAction() Step 1 - " + LastErrorMessage);
            }

            return ret;
        }

        /// <summary>
        /// The anonymous object's property names become the JSON keys that JsonToConverter reads
        /// back, with ConverterType taken from GetConverterType.
        /// </summary>
        public override string ConverterToJson()
        {
            var converter = new { ConverterType = GetConverterType(), ID, Name, Remark, IP, Port, RecvEventRaiseDelay };
            return JsonConvert.SerializeObject(converter);
        }

        /// <summary>
        /// Fills this instance from JSON and returns it, or returns null for null, blank or
        /// unparsable input. A missing ID or Port makes the JToken cast throw, so the method
        /// returns null. A missing Name, Remark or IP becomes null, and a missing
        /// RecvEventRaiseDelay falls back to DEFAULT_RECV_EVENT_RAISE_DELAY.
        /// </summary>
        public override ConverterBase JsonToConverter(string str)
        {
            try
            {
                if (str != null && !str.Trim().Equals(""))
                {
                    JObject tempConvert = JObject.Parse(str);

                    JToken jToken = tempConvert["ID"];
                    ID = (UInt16)jToken;

                    jToken = tempConvert["Name"];
                    Name = (string)jToken;

                    jToken = tempConvert["Remark"];
                    Remark = (string)jToken;

                    jToken = tempConvert["IP"];
                    IP = (string)jToken;

                    jToken = tempConvert["Port"];
                    Port = (int)jToken;

                    jToken = tempConvert["RecvEventRaiseDelay"];
                    RecvEventRaiseDelay = (jToken == null ? TCPClientConverter.DEFAULT_RECV_EVENT_RAISE_DELAY : (int)jToken);
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::JsonToConverter() Step 1 - " + LastErrorMessage);
                return null;
            }

            return this;
        }

        public int GetPort()
        {
            return Port;
        }
    }
}
