/*
 * Runs serial communication with the controllers behind one COM port and saves and restores its
 * port settings as XML and JSON. Start resets each controller, opens the port from COMPort,
 * Baudrate, SelectedParity, DTR and RTS, and starts a background PollingThread. Release stops that
 * thread and drops any queued commands. Each pass of the thread sends the head of commandQueue and
 * reads its reply, then sends the next pollingData entry in turn and reads again, and GetRecvData
 * hands accepted frames to ProcessData. The serial port lives in the shared state object, and an
 * I/O, access or invalid-operation failure on it requests reconnection and ends the thread.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;
using Util;

namespace Common
{
    public class Converter : ConverterBase, IUseSerial
    {
        /// <summary>
        /// Holds only the port number. Start prefixes "COM", so 3 opens COM3.
        /// </summary>
        public int COMPort { get; set; }
        public int Baudrate { get; set; }
        /// <summary>
        /// DTR, RTS, baud rate and parity are read only in Start, so a change takes effect at the
        /// next Start.
        /// </summary>
        public bool EnableDTR { get; set; }
        public bool EnableRTS { get; set; }
        /// <summary>
        /// Cast to System.IO.Ports.Parity: 0 None, 1 Odd, 2 Even, 3 Mark, 4 Space.
        /// </summary>
        public int SelectedParity { get; set; }

        /// <summary>
        /// ConverterToJson writes this string as ConverterType.
        /// </summary>
        public override string GetConverterType()
        {
            return "Converter";
        }

        /// <summary>
        /// Shared by Start, the send methods and GetRecvData. It holds the SerialPort (sp) and the
        /// receive buffers. Init resets it, and each Start creates a new sp.
        /// </summary>
        protected StateObject state = null;

        /// <summary>
        /// All three constructors build the same empty controller map, command queue and polling
        /// list and a freshly initialised state. They differ only in which settings they take, and
        /// unset numbers and strings default to zero and empty.
        /// </summary>
        public Converter()
        {
            ID = 0;
            COMPort = 0;
            Baudrate = 0;

            EnableDTR = false;
            EnableRTS = false;

            Name = string.Empty;
            Remark = string.Empty;

            SelectedParity = 0;

            controllers = new Dictionary<byte, Controller>();
            commandQueue = new List<byte[]>();
            pollingData = new List<byte[]>();

            state = new StateObject();
            state.Init();
        }

        /// <summary>
        /// This overload leaves parity at 0, which is Parity.None.
        /// </summary>
        public Converter(ushort id, int comport, int baudrate, bool bEnableDTR, bool bEnableRTS, string name, string remark)
        {
            ID = id;
            COMPort = comport;
            Baudrate = baudrate;
            SelectedParity = 0;

            EnableDTR = bEnableDTR;
            EnableRTS = bEnableRTS;

            Name = name;
            Remark = remark;

            controllers = new Dictionary<byte, Controller>();
            commandQueue = new List<byte[]>();
            pollingData = new List<byte[]>();

            state = new StateObject();
            state.Init();
        }

        public Converter(ushort id, int comport, int baudrate, int parity, bool bEnableDTR, bool bEnableRTS, string name, string remark)
        {
            ID = id;
            COMPort = comport;
            Baudrate = baudrate;
            SelectedParity = parity;

            EnableDTR = bEnableDTR;
            EnableRTS = bEnableRTS;

            Name = name;
            Remark = remark;

            controllers = new Dictionary<byte, Controller>();
            commandQueue = new List<byte[]>();
            pollingData = new List<byte[]>();

            state = new StateObject();
            state.Init();
        }

        /// <summary>
        /// Each step has its own try block, so a failure in one still lets the later steps run.
        /// </summary>
        protected override void Release()
        {
            try
            {
                if (state != null)
                {
                    state.Init();
                }

                IsStart = false;
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Release() Step 1 - " + LastErrorMessage);
            }

            // The loop tests this flag only at the top of each pass, so a pass already running
            // still finishes its sends and sleeps.
            bThPollingLoop = false;

            try
            {
                // Waits up to one second, because the thread may be inside
                // Thread.Sleep(PollingCycle), and aborts it if it has not ended by then.
                if (thPolling != null)
                    thPolling.Join(1000);
                if (thPolling != null && thPolling.IsAlive)
                    thPolling.Abort();
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Release() Step 2 - " + LastErrorMessage);
            }

            try
            {
                // Start does not clear the queue, so without this step commands left over from
                // before Release would be sent after the next Start.
                commandQueue.Clear();
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Release() Step 4 - " + LastErrorMessage);
            }

            foreach (var item in controllers)
            {
                if (item.Value != null)
                {
                    item.Value.InitNoReplyCount();
                    item.Value.ClearLoggingBuffer();
                }
            }
        }

        /// <summary>
        /// Returns false if state is null or any setup step throws. The error text is kept in
        /// LastErrorMessage.
        /// </summary>
        public override bool Start()
        {
            bool bResult = true;
            if (state == null)
                return false;

            // Controllers are reset before the port is opened, so even a failed Start leaves them
            // reset.
            foreach (var item in controllers)
            {
                item.Value.ClearLoggingBuffer();
                item.Value.first_data_logging_time = DateTime.Now;
                item.Value.InitWarning();
                item.Value.InitTempVariable();
            }

            try
            {
                state.Init();

                state.sp = new SerialPort();
                state.sp.PortName = "COM" + COMPort.ToString();
                state.sp.BaudRate = Baudrate;
                state.sp.DataBits = 8;
                // Enum.ToObject does not check the range, so an undefined value such as 7 is
                // refused by the Parity setter. That throws before Open and makes Start return
                // false.
                state.sp.Parity = (Parity)Enum.ToObject(typeof(Parity), SelectedParity);
                state.sp.StopBits = StopBits.One;
                state.sp.Handshake = Handshake.None;
                state.sp.DtrEnable = EnableDTR;
                state.sp.RtsEnable = EnableRTS;
                // If Open throws for a missing or busy port, the thread is not started and IsStart
                // is not set.
                state.sp.Open();

                // The flag must be true before the thread starts, or its while loop would exit at
                // once.
                bThPollingLoop = true;
                thPolling = new Thread(PollingThread);
                // As a background thread, it does not keep the process alive on exit.
                thPolling.IsBackground = true;
                thPolling.Start();

                IsStart = true;
                bForcedRelease = false;
            }
            catch (System.Exception e)
            {
                bResult = false;
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::Start() Step 6 - " + LastErrorMessage);
            }

            return bResult;
        }

        /// <summary>
        /// Sends at most one queued command per call. It returns false only when the port is lost.
        /// With an empty queue it returns true without waiting.
        /// </summary>
        protected override bool SendCommandData()
        {
            byte[] sendData = null;
            bool bSendData = false;
            bool bRecvData = true;

            try
            {
                bSendData = false;
                // The head is read and removed under the list's lock, so another thread locking
                // the same list cannot interleave with the take.
                lock (commandQueue)
                {
                    if (commandQueue.Count > 0)
                    {
                        sendData = commandQueue[0];
                        if (sendData != null && sendData.Length > 0)
                        {
                            bSendData = true;
                        }
                        // The entry is removed even when it is null or empty, so a bad entry is
                        // dropped rather than retried on every pass.
                        commandQueue.RemoveAt(0);
                    }
                }

                if (bSendData)
                {
                    if (state != null && state.sp != null)
                    {
                        try
                        {
                            state.sp.Write(sendData, 0, sendData.Length);
                            ConverterTx();

                            // A successful write clears any converter warning.
                            if (IsWarning)
                                ClearConverterError();
                        }
                        catch (ArgumentNullException e)
                        {
                            LastErrorMessage = e.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 1 - " + LastErrorMessage);
                        }
                        catch (System.IO.IOException e)
                        {
                            LastErrorMessage = e.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 5 - " + LastErrorMessage);
                            // IOException, UnauthorizedAccessException and
                            // InvalidOperationException mean the port is unusable. The method
                            // starts an asynchronous reconnection and returns false, which ends
                            // PollingThread. Other exceptions are only logged.
                            AsyncReconnectionConverter();
                            return false;
                        }
                        catch (System.UnauthorizedAccessException e)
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
                        catch (System.Exception e)
                        {
                            LastErrorMessage = e.Message;
                            Logging.PrintLog("Converter::SendCommandData() Step 8 - " + LastErrorMessage);
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::SendCommandData() Step 7 - " + LastErrorMessage);
            }

            if (bSendData)
            {
                // Waits PollingCycle milliseconds for the controller to answer, then reads the
                // reply here rather than in a later pass. A false from GetRecvData (port lost) is
                // passed on.
                Thread.Sleep(PollingCycle);
                bRecvData = GetRecvData();
            }

            return bRecvData;
        }

        /// <summary>
        /// Sends one pollingData entry per call in round-robin order. It returns false only when
        /// the port is lost.
        /// </summary>
        protected override bool SendPollingData()
        {
            byte[] sendData = null;
            bool bSendData = false;
            bool bRecvData = true;

            try
            {
                lock (pollingData)
                {
                    if (pollingData.Count > 0)
                    {
                        sendData = pollingData.ElementAt(pollingPoint);
                        if (sendData != null && sendData.Length > 0)
                        {
                            bSendData = true;

                            // The frame's first byte is the controller address, and
                            // CheckNoReplyCount is given it before each send.
                            CheckNoReplyCount(sendData[0]);
                        }

                        // Round robin: with 3 entries, successive calls send entries 0, 1, 2, 0
                        // and so on.
                        pollingPoint++;

                        if (pollingData.Count <= pollingPoint)
                        {
                            pollingPoint = 0;
                        }
                    }
                }

                if (bSendData)
                {
                    if (state != null && state.sp != null)
                    {
                        try
                        {
                            state.sp.Write(sendData, 0, sendData.Length);
                            ConverterTx();

                            if (IsWarning)
                                ClearConverterError();
                        }
                        catch (ArgumentNullException e)
                        {
                            LastErrorMessage = e.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 1 - " + LastErrorMessage);
                        }
                        catch (System.IO.IOException e)
                        {
                            LastErrorMessage = e.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 5 - " + LastErrorMessage);
                            AsyncReconnectionConverter();
                            return false;
                        }
                        catch (System.UnauthorizedAccessException e)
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
                        catch (System.Exception e)
                        {
                            LastErrorMessage = e.Message;
                            Logging.PrintLog("Converter::SendPollingData() Step 8 - " + LastErrorMessage);
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::SendPollingData() Step 7 - " + LastErrorMessage);
            }

            // Sleeps even when nothing was sent, so an empty polling list still paces the loop.
            // PollingThread reads the reply after this returns.
            Thread.Sleep(PollingCycle);
            return bRecvData;
        }

        /// <summary>
        /// Each pass sends a queued command and reads its reply, then sends one polling frame and
        /// reads its reply. The first false (lost port) ends the thread for good, because nothing
        /// here restarts it.
        /// </summary>
        protected override void PollingThread()
        {
            while (bThPollingLoop)
            {
                bool ret = false;

                ret = SendCommandData();
                if (!ret)
                    return;

                ret = SendPollingData();
                if (!ret)
                    return;

                ret = GetRecvData();
                if (!ret)
                    return;
            }
        }

        /// <summary>
        /// Treats every byte available at this moment as one frame. Nothing here checks the length
        /// or CRC. It returns false only when the port is lost.
        /// </summary>
        protected bool GetRecvData()
        {
            bool bRecvData = true;

            bool bResult = false;

            try
            {
                // BytesToRead is a snapshot: with 7 bytes waiting, a 7-byte buffer is read, and
                // bytes arriving later wait for the next call.
                int readCount = state.sp.BytesToRead;
                if (readCount > 0)
                {
                    byte[] buffer = new byte[readCount];
                    ConverterRx();

                    state.sp.Read(buffer, 0, readCount);
                    bResult = true;

                    state.IncreaseResponseCount();

                    state.recvBuffer.Initialize();

                    if (IsShowRxRawData)
                    {
                        RawControllerData(this, new RxRawControllerDataEventArgs(buffer, readCount));
                    }

                    // Byte 1 is the function code. Only 0x01, 0x02, 0x03, 0x04 and 0x06 go to
                    // ProcessData, and any other frame, such as one whose code has the high bit
                    // set, is read and dropped.
                    if (buffer[1] == 0x03 || buffer[1] == 0x04 || buffer[1] == 0x06 || buffer[1] == 0x01 || buffer[1] == 0x02)
                    {
                        ProcessData(buffer);
                    }

                    state.InitResponseCount();
                    state.dataLength = 0;
                    state.dataBuffer.Initialize();
                }
            }
            catch (ArgumentNullException e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::GetRecvData() Step 1 - " + LastErrorMessage);
            }
            catch (System.IO.IOException e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::GetRecvData() Step 5 - " + LastErrorMessage);

                AsyncReconnectionConverter();
                return false;
            }
            catch (System.UnauthorizedAccessException e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::GetRecvData() Step 6 - " + LastErrorMessage);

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
                Logging.PrintLog("Converter::GetRecvData() Step 3 - " + LastErrorMessage);
            }
            catch (ArgumentException e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::GetRecvData() Step 4 - " + LastErrorMessage);
            }
            catch (TimeoutException e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::GetRecvData() Step 7 - " + LastErrorMessage);
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::GetRecvData() Step 8 - " + LastErrorMessage);
            }

            // bResult stays false when nothing was read or a failure came before Read. Discarding
            // the input buffer then clears any partial data, and errors from the discard are only
            // logged.
            if (!bResult)
            {
                try
                {
                    state.sp.DiscardInBuffer();
                }
                catch (System.IO.IOException e)
                {
                    LastErrorMessage = e.Message;
                    Logging.PrintLog("Converter::GetRecvData() Step 7 - " + LastErrorMessage);
                }
                catch (InvalidOperationException e)
                {
                    LastErrorMessage = e.Message;
                    Logging.PrintLog("Converter::GetRecvData() Step 8 - " + LastErrorMessage);
                }
                catch (System.Exception e)
                {
                    LastErrorMessage = e.Message;
                    Logging.PrintLog("Converter::GetRecvData() Step 9 - " + LastErrorMessage);
                }
            }

            return bRecvData;
        }

        /// <summary>
        /// Writes port settings as attributes, including SelectedParity, so an XML round trip
        /// keeps parity.
        /// </summary>
        protected override bool XMLSaveConverterAction(XmlDocument xdoc, XmlNode nodeConverter)
        {
            bool bResult = false;

            try
            {
                XmlAttribute attr = xdoc.CreateAttribute("COMPort");
                attr.Value = string.Format("{0}", COMPort);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("ID");
                attr.Value = string.Format("{0}", ID);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("baudrate");
                attr.Value = string.Format("{0}", Baudrate);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("bEnableDTR");
                // Booleans are written as "True" or "False", which bool.Parse in
                // XMLRestoreConverterAction accepts. The attribute names here must match the ones
                // read back there.
                attr.Value = string.Format("{0}", EnableDTR);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("bEnableRTS");
                attr.Value = string.Format("{0}", EnableRTS);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("SelectedParity");
                attr.Value = string.Format("{0}", SelectedParity);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("name");
                attr.Value = string.Format("{0}", Name);
                nodeConverter.Attributes.Append(attr);

                attr = xdoc.CreateAttribute("remark");
                attr.Value = string.Format("{0}", Remark);
                nodeConverter.Attributes.Append(attr);

                bResult = true;
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::XMLSaveForConverterAction() Step 1 - " + LastErrorMessage);
            }
            return bResult;
        }

        /// <summary>
        /// A missing attribute other than SelectedParity throws NullReferenceException and returns false; the fields set
        /// before it keep their new values.
        /// </summary>
        protected override bool XMLRestoreConverterAction(XmlNode nodeConverter)
        {
            bool bResult = false;

            try
            {
                // A value that fails int.Parse, ushort.Parse or bool.Parse also lands in the
                // catch, with the same result as a missing attribute.
                COMPort = int.Parse(nodeConverter.Attributes["COMPort"].Value);
                ID = ushort.Parse(nodeConverter.Attributes["ID"].Value);
                Baudrate = int.Parse(nodeConverter.Attributes["baudrate"].Value);

                EnableDTR = bool.Parse(nodeConverter.Attributes["bEnableDTR"].Value);
                EnableRTS = bool.Parse(nodeConverter.Attributes["bEnableRTS"].Value);

                Name = nodeConverter.Attributes["name"].Value;
                Remark = nodeConverter.Attributes["remark"].Value;

                // SelectedParity is optional: when it is absent, the current parity (0 after the
                // default constructor) is kept.
                XmlAttribute attrParity = nodeConverter.Attributes["SelectedParity"];
                if (attrParity != null)
                    SelectedParity = int.Parse(attrParity.Value);
                bResult = true;
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::XMLRestoreConverterAction() Step 1 - " + LastErrorMessage);
            }

            return bResult;
        }

        /// <summary>
        /// The property names come from the anonymous type's members, giving for example
        /// {"ConverterType":"Converter","ID":1,"Name":"...",...}. JsonToConverter reads the same
        /// names back, apart from ConverterType.
        /// </summary>
        public override string ConverterToJson()
        {
            var co = new
            {
                ConverterType = GetConverterType(),
                ID,
                Name,
                Remark,
                COMPort,
                Baudrate,
                EnableDTR,
                EnableRTS,
                SelectedParity
            };

            string strJson = Newtonsoft.Json.JsonConvert.SerializeObject(co);

            return strJson;
        }

        /// <summary>
        /// Fills this instance and returns it. It returns null for null, empty or whitespace input
        /// and on any parse or conversion failure.
        /// </summary>
        public override ConverterBase JsonToConverter(string str)
        {
            try
            {
                if (str == null || str.Trim().Equals(""))
                    return null;

                Newtonsoft.Json.Linq.JObject obj = Newtonsoft.Json.Linq.JObject.Parse(str);
                Newtonsoft.Json.Linq.JToken token = null;

                token = obj[@"ID"];
                // A missing key gives a null token. Casting it to ushort, int or bool throws, and
                // so does a number outside ushort range for ID, so the method returns null with
                // the fields set before that point already changed. A missing Name or Remark just
                // becomes null.
                this.ID = (ushort)token;

                token = obj[@"Name"];
                this.Name = (string)token;

                token = obj[@"Remark"];
                this.Remark = (string)token;

                token = obj[@"COMPort"];
                this.COMPort = (int)token;

                token = obj[@"Baudrate"];
                this.Baudrate = (int)token;

                token = obj[@"EnableDTR"];
                this.EnableDTR = (bool)token;

                token = obj[@"EnableRTS"];
                this.EnableRTS = (bool)token;

                token = obj[@"SelectedParity"];
                // Unlike the XML restore, SelectedParity is required here.
                this.SelectedParity = (int)token;
            }
            catch (System.Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("Converter::JsonToConverter() Step 1 - " + LastErrorMessage);
                return null;
            }

            return this;
        }

        public int GetCOMPort()
        {
            return this.COMPort;
        }
    }
}
