/*
 * Runs a Modbus master over TCP in which this side is the listening server: Start opens a listener
 * on Port and starts a background polling thread, and AcceptProc adopts an incoming connection as
 * tcpState only when no connected client exists. The polling thread loops over SendCommandData,
 * which sends at most one queued command, and SendPollingData, which sends the next polling frame
 * round-robin. Replies come back through TcpState events, and OnReceive forwards Modbus frames to
 * ProcessDataForSlave. commandQueue and pollingData are shared with other threads under locks.
 * Release tears down the socket and thread and is also the first step of Start.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Xml;
using Util;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Common
{
    public class TCPServerConverter : ConverterBase, IUseTCP
    {
        public delegate void ConverterConnectSuccessEventHandler(object sender);
        public delegate void TCPErrorOccuredEventHandler(object sender, ConverterErrorEventArgs e);

        /// <summary>
        /// Created in Start and stopped in Release; AcceptProc re-arms accepts on it while its
        /// socket stays bound.
        /// </summary>
        private TcpListener listener = null;
        /// <summary>
        /// The current client connection, null until the first accept; AcceptProc replaces it only
        /// when it is null or not connected, so there is one active client at a time.
        /// </summary>
        private TcpState tcpState = null;

        public event ConverterConnectSuccessEventHandler OnConnectSuccess;

        /// <summary>
        /// Read only when Start builds the listener, so a new value takes effect on the next Start;
        /// it is persisted by both the XML and the JSON routines.
        /// </summary>
        public int Port;

        /// <summary>
        /// Starts with empty controller, command and polling collections and blank Name and Remark;
        /// Port keeps its default of zero until restored or assigned.
        /// </summary>
        public TCPServerConverter() : base()
        {
            Name = string.Empty;
            Remark = string.Empty;
            controllers = new Dictionary<byte, Controller>();
            commandQueue = new List<byte[]>();
            pollingData = new List<byte[]>();
        }

        public override string GetConverterType()
        {
            return "TCPServerConverter";
        }

        /// <summary>
        /// Each pass gives queued commands a turn before the next polling frame. The thread ends
        /// when Release clears bThPollingLoop, or when either send returns false, which happens
        /// only after a broken-connection exception has requested a reconnect.
        /// </summary>
        protected override void PollingThread()
        {
            while (bThPollingLoop)
            {
                bool ret;

                ret = SendCommandData();
                if (!ret)
                    return;

                ret = SendPollingData();
                if (!ret)
                    return;
            }
        }
        /// <summary>
        /// Dequeues at most one command per call and returns true unless the connection is judged
        /// broken.
        /// </summary>
        protected override bool SendCommandData()
        {
            byte[] buffer = null;
            bool exist = false;
            bool ret = true;


            try
            {
                exist = false;
                // The head entry is removed even when it is null or empty, so such entries are
                // discarded without being sent.
                lock (commandQueue)
                {
                    if (commandQueue.Count > 0)
                    {
                        buffer = commandQueue[0];
                        if (buffer != null && buffer.Length > 0)
                        {
                            exist = true;
                        }
                        commandQueue.RemoveAt(0);
                    }
                }

                if (exist)
                {
                    // With no virtual controller and no connected client, the command already
                    // taken off the queue is not sent and is not put back.
                    if (UseVirtualController || tcpState != null && tcpState.IsConnected())
                    {
                        try
                        {
                            EthernetSendData(buffer);

                            ConverterTx();

                            // A successful send clears an earlier warning state.
                            if (IsWarning)
                                ClearConverterError();
                        }
                        catch (ArgumentNullException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 1 - " + LastErrorMessage);                            
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 6 - " + LastErrorMessage);

                            // This exception and InvalidOperationException are the only ones
                            // treated as a dead link: a reconnect is requested and false ends the
                            // polling thread. All other exceptions are only logged, and the loop
                            // goes on.
                            AsyncReconnectionConverter();
                            return false;
                        }
                        catch (InvalidOperationException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 2 - " + LastErrorMessage);

                            AsyncReconnectionConverter();
                            return false;
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 3 - " + LastErrorMessage);
                        }
                        catch (ArgumentException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 4 - " + LastErrorMessage);
                        }
                        catch (TimeoutException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 7 - " + LastErrorMessage);
                        }
                        catch (Exception ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 8 - " + LastErrorMessage);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::SendCommandData() Step 7 - " + LastErrorMessage);
            }

            // The pause happens only after a non-empty command was taken, so an empty queue lets
            // polling run at once without an extra delay.
            if (exist)
            {
                System.Threading.Thread.Sleep(PollingCycle);
            }

            return ret;
        }

        protected override bool SendPollingData()
        {
            byte[] buffer = null;
            bool exist = false;
            bool ret = true;

            try
            {
                lock (pollingData)
                {
                    if (pollingData.Count > 0)
                    {
                        // pollingPoint is a round-robin cursor; with three frames it visits
                        // indexes 0, 1, 2, then wraps to 0 below.
                        buffer = pollingData.ElementAt(pollingPoint);
                        if (buffer != null && buffer.Length > 0)
                        {
                            exist = true;

                            // The frame's first byte is passed before sending, the same position
                            // that OnReceive treats as preceding the function code.
                            CheckNoReplyCount(buffer[0]);
                        }

                        pollingPoint++;
                        if (pollingData.Count <= pollingPoint)
                            pollingPoint = 0;

                    }
                }

                if (exist)
                {
                    if (UseVirtualController || tcpState != null && tcpState.IsConnected())
                    {
                        try
                        {
                            EthernetSendData(buffer);

                            ConverterTx();

                            if (IsWarning)
                                ClearConverterError();
                        }
                        catch (ArgumentNullException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 1 - " + LastErrorMessage);                            
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 6 - " + LastErrorMessage);

                            AsyncReconnectionConverter();
                            return false;
                        }
                        catch (InvalidOperationException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 2 - " + LastErrorMessage);

                            AsyncReconnectionConverter();
                            return false;
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 3 - " + LastErrorMessage);
                        }
                        catch (ArgumentException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 4 - " + LastErrorMessage);
                        }
                        catch (TimeoutException ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 7 - " + LastErrorMessage);
                        }
                        catch (Exception ex)
                        {
                            LastErrorMessage = ex.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 8 - " + LastErrorMessage);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::SendPollingData() Step 7 - " + LastErrorMessage);
            }

            // This pause runs on every call, even with no polling frames, so the loop is paced at
            // PollingCycle and never spins freely.
            System.Threading.Thread.Sleep(PollingCycle);

            return ret;
        }

        /// <summary>
        /// 리소스를 해제 합니다.
        /// </summary>
        protected override void Release()
        {
            // Closes the network side first: the listener stops accepting and the current client
            // is shut down, then IsStart is cleared.
            try
            {
                if (listener != null)
                    listener.Stop();

                if (tcpState != null)
                {
                    tcpState.ShutdownClient();
                }
                IsStart = false;
            }
            catch(Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::Release() Step 1 - " + LastErrorMessage);
            }

            // The polling thread checks this flag only at the top of its loop and may still be in
            // a send or sleep, so it gets up to one second to finish before being aborted.
            bThPollingLoop = false;
            try
            {
                if (thPolling != null)
                    thPolling.Join(1000);

                if (thPolling != null && thPolling.IsAlive == true)
                    thPolling.Abort();
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::Release() Step 2 - " + LastErrorMessage);
            }

            try
            {
                // Only pending commands are dropped; pollingData is kept, so a following Start
                // resumes polling with the same frames.
                commandQueue.Clear();
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::Release() Step 4 - " + LastErrorMessage);
            }

            // Resets each controller's no-reply count and logging buffer so a restart begins from
            // clean counters.
            foreach (KeyValuePair<byte, Controller> kvp in controllers)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.InitNoReplyCount();
                    kvp.Value.ClearLoggingBuffer();
                }
            }
        }

        /// <summary>
        /// Calls Release first, so Start can also be used to restart a running converter; it then
        /// resets per-controller logging, warning and temporary state before opening the socket.
        /// </summary>
        public override bool Start()
        {
            Release();
            bool ret = true;

            foreach (KeyValuePair<byte, Controller> kvp in controllers)
            {
                kvp.Value.ClearLoggingBuffer();
                kvp.Value.first_data_logging_time = DateTime.Now;
                kvp.Value.InitWarning();
                kvp.Value.InitTempVariable();
            }

            try
            {
                // Listens on all local interfaces with a pending-connection backlog of 10.
                listener = new TcpListener(IPAddress.Any, Port);
                listener.Start(10);

                // Accepting is asynchronous; AcceptProc handles each connection and re-arms the
                // next accept itself.
                listener.BeginAcceptTcpClient(new System.AsyncCallback(AcceptProc), listener);

                bThPollingLoop = true;

                thPolling = new System.Threading.Thread(() => PollingThread());
                thPolling.IsBackground = true;

                thPolling.Start();

                // Set only after the listener and thread are running; if any step throws, false is
                // returned and IsStart stays as Release left it.
                IsStart = true;
                bForcedRelease = false;
            }
            catch(Exception ex)
            {
                ret = false;
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::Start() Step 6 - " + LastErrorMessage);

                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Completes one pending accept. While a client is connected, the newcomer is accepted and
        /// at once shut down, so only one client is served; otherwise the newcomer becomes tcpState
        /// with its send, receive, close and error events wired to this class.
        /// </summary>
        private void AcceptProc(IAsyncResult ar)
        {
            TcpListener tp = null;
            TcpClient tc = null;
            try
            {
                tp = (TcpListener)ar.AsyncState;

                if (tcpState != null && tcpState.IsConnected())
                {
                    tc = tp.EndAcceptTcpClient(ar);

                    if (tc != null)
                    {
                        tc.Client.Shutdown(SocketShutdown.Both);
                    }
                }
                else
                {
                    tc = tp.EndAcceptTcpClient(ar);

                    if (tc != null)
                    {
                        // Makes the accepted socket use only overlapped I/O.
                        tc.Client.UseOnlyOverlappedIO = true;
                        tcpState = new TcpState(tc);

                        tcpState.OnSend += new TcpState.AsyncSocketEventHandler(OnSend);
                        tcpState.OnReceive += new TcpState.AsyncSocketEventHandler(OnReceive);
                        tcpState.OnClosed += new TcpState.AsyncSocketEventHandler(OnClose);
                        tcpState.OnErrorOccured += new TcpState.AsyncSocketEventHandler(OnErrorOccured);
                    }
                }
            }
            catch (SocketException ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("DataManager::Accept() Step 1 - " + LastErrorMessage);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("DataManager::Accept() Step 2 - " + LastErrorMessage);
            }
            finally
            {
                // Runs after success or failure, so one bad accept does not stop the listener; the
                // IsBound check is what ends this chain once the listener is no longer bound.
                if (listener.Server.IsBound)
                    listener.BeginAcceptTcpClient(new System.AsyncCallback(AcceptProc), listener);
            }
        }

        /// <summary>
        /// A frame handled by SendToVirtualController never reaches the socket; otherwise tcpState
        /// must already exist, which both callers check before calling.
        /// </summary>
        protected void EthernetSendData(byte[] data)
        {
            if (SendToVirtualController(data))
                return;
            tcpState.SendData(data);
        }

        #region Event Raising Methods
        /// <summary>
        /// Raises OnConnectSuccess only when a handler is attached.
        /// </summary>
        protected virtual void ConnectSuccess()
        {
            if (OnConnectSuccess != null)
                OnConnectSuccess(this);
        }

        #endregion

        #region XML
        /// <summary>
        /// Writes ID, name, remark and port as attributes on the given converter node; returns
        /// false if any step throws, and attributes appended before the failure remain on the node.
        /// </summary>
        protected override bool XMLSaveConverterAction(XmlDocument xdoc, XmlNode nodeConverter)
        {
            bool ret = false;

            try
            {
                XmlAttribute xa = xdoc.CreateAttribute("ID");
                xa.Value = string.Format("{0}", ID);
                nodeConverter.Attributes.Append(xa);

                xa = xdoc.CreateAttribute("name");
                xa.Value = string.Format("{0}", Name);
                nodeConverter.Attributes.Append(xa);

                xa = xdoc.CreateAttribute("remark");
                xa.Value = string.Format("{0}", Remark);
                nodeConverter.Attributes.Append(xa);

                xa = xdoc.CreateAttribute("port");
                xa.Value = string.Format("{0}", Port);
                nodeConverter.Attributes.Append(xa);

                ret = true;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::XMLSaveForConverterAction() Step 1 - " + LastErrorMessage);
            }

            return ret;
        }

        /// <summary>
        /// Reads the four attributes written by XMLSaveConverterAction. A missing attribute or
        /// unparsable number makes it return false, and fields assigned before the failure keep
        /// their new values; for example, a bad port still leaves ID, Name and Remark updated.
        /// </summary>
        protected override bool XMLRestoreConverterAction(XmlNode nodeConverter)
        {
            bool ret = false;

            try
            {
                ID = UInt16.Parse(nodeConverter.Attributes["ID"].Value);
                Name = nodeConverter.Attributes["name"].Value;
                Remark = nodeConverter.Attributes["remark"].Value;

                Port = Int32.Parse(nodeConverter.Attributes["port"].Value);
                ret = true;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::XMLRestoreConverterAction() Step 1 - " + LastErrorMessage);
            }

            return ret;
        }
        #endregion

        #region JSON
        /// <summary>
        /// Produces keys ConverterType, ID, Name, Remark and Port, for example
        /// {"ConverterType":"TCPServerConverter","ID":1,"Name":"","Remark":"","Port":502}, which
        /// JsonToConverter reads back.
        /// </summary>
        public override string ConverterToJson()
        {
            var aa = new { ConverterType = GetConverterType(), ID, Name, Remark, Port };

            return JsonConvert.SerializeObject(aa);
        }

        /// <summary>
        /// Fills this same instance and returns it rather than creating a new converter. A null or
        /// blank string returns null. A missing or non-numeric ID or Port throws inside the try and
        /// yields null, while a missing Name or Remark simply becomes null. Fields set before a
        /// failure stay changed.
        /// </summary>
        public override ConverterBase JsonToConverter(string str)
        {

            try
            {
                if (str == null || str.Trim().Equals(""))
                    return null;

                JObject jo = JObject.Parse(str);
                JToken jt;

                jt = jo["ID"];
                ID = (UInt16)jt;

                jt = jo["Name"];
                Name = (string)jt;

                jt = jo["Remark"];
                Remark = (string)jt;

                jt = jo["Port"];
                Port = (int)jt;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Logging.PrintLog("Converter::JsonToConverter() Step 1 - " + LastErrorMessage);
                return null;
            }

            return this;
        }
        #endregion

        #region 소켓 이벤트

        /// <summary>
        /// Counts transmit activity reported by the socket layer.
        /// </summary>
        private void OnSend(object sender, AsyncSocketArgs e)
        {
            ConverterTx();
        }

        /// <summary>
        /// Handles one received chunk from the connected client and passes supported Modbus replies
        /// on for decoding.
        /// </summary>
        private void OnReceive(object sender, AsyncSocketArgs e)
        {
            TcpState state = sender as TcpState;
            byte[] recvBuffer;

            if (state == null)
                return;

            if (state.RecvLength > 0)
            {
                // Exactly RecvLength bytes are copied into a new array of that size, so later work
                // uses only the bytes of this receive and not the rest of the receive buffer.
                recvBuffer = new byte[state.RecvLength];

                ConverterRx();

                Buffer.BlockCopy(state.RecvBuffer, 0, recvBuffer, 0, state.RecvLength);

                if (IsShowRxRawData)
                {
                    RawControllerData(this, new RxRawControllerDataEventArgs(recvBuffer, state.RecvLength));
                }

                // At least two bytes are needed because the function code is read from index 1.
                if (recvBuffer.Length < 2)
                    return;

                // Only these eight function codes are forwarded; frames with any other value at
                // index 1 are dropped here without a log entry.
                if (recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadHoldingRegisters
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadInputRegisters
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.WriteSingleRegisters
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.WriteMultipleRegisters
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadCoilStatus
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadInputStatus
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.WriteSingleCoil
                        || recvBuffer[1] == (byte)Controller.ModbusDefine.FunctionCode.WriteMultipleCoil
                       )
                {
                    ProcessDataForSlave(recvBuffer);
                }
            }


        }

        /// <summary>
        /// Shuts down the closed connection and logs the time, formatted as year/month/day
        /// hour:minute:second, together with the remote endpoint.
        /// </summary>
        private void OnClose(object sender, AsyncSocketArgs e)
        {
            TcpState state = sender as TcpState;
            if (state == null)
                return;

            DateTime now;

            now = DateTime.Now;

            state.ShutdownClient();

            if (state != null)
            {
                EndPoint ep = state.GetConnetionEndPoint();

                Util.Logging.PrintLog(string.Format("{0} OnClientClose  StateEndPoint : {1}",
                    String.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second)
                    , state.GetConnetionEndPoint().Serialize()));

                // This clears only the local variable; the tcpState field still refers to the
                // closed connection until AcceptProc replaces it.
                state = null;
            }
        }

        /// <summary>
        /// Records the socket error message only; it does not close the connection or request a
        /// reconnect.
        /// </summary>
        private void OnErrorOccured(object sender, AsyncSocketArgs e)
        {
            TcpState state = sender as TcpState;
            if (state == null)
                return;

            LastErrorMessage = e.Message;
        }
        #endregion 소켓 이벤트

        /// <summary>
        /// Returns the configured listening port, the same value Start uses.
        /// </summary>
        public int GetPort()
        {
            return Port;
        }
    }
}
