using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Util;
using Common.Virtual;

namespace Common
{
    /// <summary>
    /// What every converter (serial, TCP client, TCP server) shares: its controllers, the command
    /// queue (each entry sent once) and the polling list (sent round-robin), reply processing
    /// into each Controller, no-reply counting, the events the application listens to, and
    /// XML save and restore. The subclasses own the link and the polling thread.
    /// </summary>
    public abstract class ConverterBase
    {
        public delegate void RecvControllerDataEventHandler(object sender, RecvControllerDataEventArgs e);
        public delegate void NoReplyControllerEventHandler(object sender, NoReplyControllerEventArgs e);
        public delegate void RxRawControllerDataEventHandler(object sender, RxRawControllerDataEventArgs e);
        public delegate void ConverterErrorEventHandler(object sender, ConverterErrorEventArgs e);

        /// <summary>
        /// Checks and buffers one reply for a controller; true once a full register image is
        /// buffered. The application hands in its protocol handler here
        /// (XProtocolManager.CheckControllerRecvData has this shape).
        /// </summary>
        public delegate bool CheckControllerRecvDataHandler(Controller controller, byte[] packet, int length);

        /// <summary>
        /// A reply with a good CRC from one of this converter's controllers.
        /// </summary>
        public event RecvControllerDataEventHandler OnRecvControllerData;
        /// <summary>
        /// A controller left more than MaxNoReplyCount requests unanswered.
        /// </summary>
        public event NoReplyControllerEventHandler OnNoReplyController;
        /// <summary>
        /// Every received frame, raised only while IsShowRxRawData is set.
        /// </summary>
        public event RxRawControllerDataEventHandler OnRxRawControllerData;
        /// <summary>
        /// The link failed and a reconnection was started.
        /// </summary>
        public event ConverterErrorEventHandler OnConverterError;

        public const int DEFAULT_POLLING_CYCLE = 500;
        public const int DEFAULT_MAX_NO_REPLY_COUNT = 3;
        public const int DEFAULT_RECONNECTION_DELAY = 5000;
        /// <summary>
        /// Warning index carried by OnNoReplyController.
        /// </summary>
        public const int NO_REPLY_WARNING_INDEX = 0;

        public ushort ID { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }

        public Dictionary<byte, Controller> controllers;
        protected List<byte[]> commandQueue;
        protected List<byte[]> pollingData;
        protected int pollingPoint = 0;

        /// <summary>
        /// Pause after each frame sent, in ms.
        /// </summary>
        public int PollingCycle { get; set; }
        /// <summary>
        /// Requests a controller may leave unanswered before it is reported as not replying.
        /// </summary>
        public int MaxNoReplyCount { get; set; }
        /// <summary>
        /// Pause between reconnection attempts, in ms.
        /// </summary>
        public int ReconnectionDelay { get; set; }

        public bool IsShowRxRawData { get; set; }
        public CheckControllerRecvDataHandler CheckControllerRecvData { get; set; }

        /// <summary>
        /// When set, polling frames and commands are answered by the simulated controllers of
        /// Common.Virtual instead of being sent to a device; the answer goes through the same
        /// reply processing as a device's reply.
        /// </summary>
        public bool UseVirtualController { get; set; }
        private VirtualControllerDataCreator virtualControllers = null;

        public bool IsStart { get; protected set; }
        public bool IsWarning { get; protected set; }
        public string LastErrorMessage { get; protected set; }
        public long TxCount { get; private set; }
        public long RxCount { get; private set; }
        public DateTime LastRxTime { get; private set; }

        protected Thread thPolling = null;
        protected volatile bool bThPollingLoop = false;
        /// <summary>
        /// Set by Stop, so no reconnection is attempted after a stop the user asked for.
        /// </summary>
        protected volatile bool bForcedRelease = false;
        private int reconnecting = 0;

        protected ConverterBase()
        {
            Name = string.Empty;
            Remark = string.Empty;
            LastErrorMessage = string.Empty;
            PollingCycle = DEFAULT_POLLING_CYCLE;
            MaxNoReplyCount = DEFAULT_MAX_NO_REPLY_COUNT;
            ReconnectionDelay = DEFAULT_RECONNECTION_DELAY;

            controllers = new Dictionary<byte, Controller>();
            commandQueue = new List<byte[]>();
            pollingData = new List<byte[]>();
        }

        #region abstract
        public abstract string GetConverterType();
        public abstract bool Start();
        protected abstract void Release();
        protected abstract void PollingThread();
        protected abstract bool SendCommandData();
        protected abstract bool SendPollingData();
        protected abstract bool XMLSaveConverterAction(XmlDocument xdoc, XmlNode nodeConverter);
        protected abstract bool XMLRestoreConverterAction(XmlNode nodeConverter);
        public abstract string ConverterToJson();
        public abstract ConverterBase JsonToConverter(string str);
        #endregion

        /// <summary>
        /// Stops the converter for good: no reconnection follows.
        /// </summary>
        public void Stop()
        {
            bForcedRelease = true;
            Release();
        }

        #region controllers, polling and commands
        /// <summary>
        /// Adds or replaces the controller with this ID and gives it this converter's ID.
        /// </summary>
        public void AddController(Controller controller)
        {
            controller.ConverterID = ID;
            lock (controllers)
            {
                controllers[controller.ID] = controller;
            }
        }

        public void RemoveController(byte id)
        {
            lock (controllers)
            {
                controllers.Remove(id);
            }
            if (virtualControllers != null)
                virtualControllers.RemoveController(id);
        }

        public Controller GetController(byte id)
        {
            Controller controller;
            lock (controllers)
            {
                controllers.TryGetValue(id, out controller);
            }
            return controller;
        }

        /// <summary>
        /// Adds a polling frame; byte 0 is the controller ID it asks.
        /// </summary>
        public void AddPollingData(byte[] packet)
        {
            lock (pollingData)
            {
                pollingData.Add(packet);
            }
        }

        public void ClearPollingData()
        {
            lock (pollingData)
            {
                pollingData.Clear();
                pollingPoint = 0;
            }
        }

        /// <summary>
        /// Queues a command; the polling thread sends it before its next polling frame.
        /// </summary>
        public void SendCommand(byte[] command)
        {
            lock (commandQueue)
            {
                commandQueue.Add(command);
            }
        }

        /// <summary>
        /// A Modbus "read holding registers" request with its CRC.
        /// </summary>
        public static byte[] MakeReadHoldingRegisters(byte id, ushort start, ushort count)
        {
            return MakeRequest(id, Controller.ModbusDefine.FunctionCode.ReadHoldingRegisters, start, count);
        }

        /// <summary>
        /// A Modbus "write single register" command with its CRC.
        /// </summary>
        public static byte[] MakeWriteSingleRegister(byte id, ushort address, ushort value)
        {
            return MakeRequest(id, Controller.ModbusDefine.FunctionCode.WriteSingleRegisters, address, value);
        }

        private static byte[] MakeRequest(byte id, Controller.ModbusDefine.FunctionCode code, ushort first, ushort second)
        {
            byte[] packet = new byte[8];
            packet[0] = id;
            packet[1] = (byte)code;
            packet[2] = (byte)(first >> 8);
            packet[3] = (byte)(first & 0xFF);
            packet[4] = (byte)(second >> 8);
            packet[5] = (byte)(second & 0xFF);
            ushort crc = CRC.GetCRC16(packet, 6);
            packet[6] = (byte)(crc >> 8);
            packet[7] = (byte)(crc & 0xFF);
            return packet;
        }
        #endregion

        #region link activity
        protected void ConverterTx()
        {
            TxCount++;
        }

        protected void ConverterRx()
        {
            RxCount++;
            LastRxTime = DateTime.Now;
        }

        protected void ClearConverterError()
        {
            IsWarning = false;
        }

        /// <summary>
        /// Marks the converter in error and, unless it was stopped or a reconnection is already
        /// running, restarts it in the background every ReconnectionDelay ms until Start succeeds.
        /// The polling thread that calls this returns right after, ending itself.
        /// </summary>
        protected void AsyncReconnectionConverter()
        {
            IsWarning = true;
            if (OnConverterError != null)
                OnConverterError(this, new ConverterErrorEventArgs(LastErrorMessage, ConverterErrorEventArgs.ERROR_CONNECTION));

            if (bForcedRelease)
                return;
            if (Interlocked.Exchange(ref reconnecting, 1) == 1)
                return;

            Task.Run(() =>
            {
                try
                {
                    while (!bForcedRelease)
                    {
                        Thread.Sleep(ReconnectionDelay);
                        if (bForcedRelease)
                            break;
                        if (Start())
                            break;
                    }
                }
                catch (Exception e)
                {
                    LastErrorMessage = e.Message;
                    Logging.PrintLog("ConverterBase::AsyncReconnectionConverter() - " + LastErrorMessage);
                }
                finally
                {
                    Interlocked.Exchange(ref reconnecting, 0);
                }
            });
        }
        #endregion

        #region reply processing
        /// <summary>
        /// Counts one more request for the controller with this ID (called before each polling
        /// frame is sent). Past MaxNoReplyCount unanswered requests the controller is marked not
        /// connected and OnNoReplyController is raised. A reply resets the count.
        /// </summary>
        protected void CheckNoReplyCount(byte id)
        {
            Controller controller = GetController(id);
            if (controller == null)
                return;

            int count = controller.IncreaseNoReplyCount();
            if (count > MaxNoReplyCount)
            {
                controller.IsConnected = false;
                if (OnNoReplyController != null)
                    OnNoReplyController(this, new NoReplyControllerEventArgs(controller, NO_REPLY_WARNING_INDEX));
            }
        }

        protected void RawControllerData(object sender, RxRawControllerDataEventArgs e)
        {
            if (OnRxRawControllerData != null)
                OnRxRawControllerData(sender, e);
        }

        /// <summary>
        /// Handles one reply frame: a frame with a bad CRC or from an unknown controller is
        /// refused. Otherwise the controller counts as replying, a read reply is buffered (through
        /// CheckControllerRecvData when set, else as one full register image from register 200)
        /// and, once complete, copied to recent_data, and OnRecvControllerData is raised.
        /// </summary>
        protected void ProcessData(byte[] packet)
        {
            if (packet == null)
                return;
            ProcessData(packet, packet.Length);
        }

        protected void ProcessData(byte[] packet, int length)
        {
            try
            {
                if (length < 5 || !CRC.CRC16Check(packet, length))
                {
                    LastErrorMessage = "CRC error";
                    return;
                }

                Controller controller = GetController(packet[0]);
                if (controller == null)
                    return;

                controller.InitNoReplyCount();
                controller.IsConnected = true;

                if (packet[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadHoldingRegisters
                    || packet[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadInputRegisters)
                {
                    bool bComplete;
                    if (CheckControllerRecvData != null)
                    {
                        bComplete = CheckControllerRecvData(controller, packet, length);
                    }
                    else
                    {
                        controller.ClearDataBuffer();
                        controller.BufferingData(packet, 0, length - 2);
                        bComplete = true;
                    }

                    if (bComplete)
                    {
                        controller.UpdateRecentData();
                        controller.ClearDataBuffer();
                    }
                }

                if (OnRecvControllerData != null)
                    OnRecvControllerData(this, new RecvControllerDataEventArgs(controller, packet, length));
            }
            catch (Exception e)
            {
                LastErrorMessage = e.Message;
                Logging.PrintLog("ConverterBase::ProcessData() - " + LastErrorMessage);
            }
        }

        /// <summary>
        /// A TCP chunk from a device may hold several replies back to back: it is split by the
        /// Modbus frame length of each function code and each frame is processed.
        /// </summary>
        protected void ProcessDataForSlave(byte[] data)
        {
            int pos = 0;
            while (data.Length - pos >= 5)
            {
                int length = GetFrameLength(data, pos);
                if (length <= 0 || pos + length > data.Length)
                    length = data.Length - pos;

                byte[] frame = new byte[length];
                Buffer.BlockCopy(data, pos, frame, 0, length);
                ProcessData(frame, length);
                pos += length;
            }
        }

        private static int GetFrameLength(byte[] data, int pos)
        {
            byte code = data[pos + 1];
            if ((code & 0x80) != 0)
                return 5;
            switch (code)
            {
                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04:
                    return 3 + data[pos + 2] + 2;
                case 0x05:
                case 0x06:
                case 0x0F:
                case 0x10:
                    return 8;
                default:
                    return 0;
            }
        }
        #endregion

        #region virtual controllers
        /// <summary>
        /// With UseVirtualController set, answers the frame from the simulated controllers and
        /// feeds the answer into reply processing, then returns true (the frame is not sent).
        /// Returns false, doing nothing, when the converter talks to a device.
        /// </summary>
        protected bool SendToVirtualController(byte[] data)
        {
            if (!UseVirtualController)
                return false;

            byte[] reply = null;
            Controller controller = GetController(data[0]);
            if (controller != null)
            {
                if (virtualControllers == null)
                    virtualControllers = new VirtualControllerDataCreator();

                if (data[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadHoldingRegisters
                    || data[1] == (byte)Controller.ModbusDefine.FunctionCode.ReadInputRegisters)
                    reply = virtualControllers.ReqData(controller, data);
                else
                    reply = virtualControllers.SetCommand(controller, data);
            }

            ConverterTx();
            if (reply != null)
            {
                ConverterRx();
                if (IsShowRxRawData)
                    RawControllerData(this, new RxRawControllerDataEventArgs(reply, reply.Length));
                ProcessData(reply);
            }
            return true;
        }
        #endregion

        #region XML
        /// <summary>
        /// Writes the converter type (read back by XMLRestoreConverter), the virtual-controller
        /// setting and the converter's own settings as attributes of nodeConverter.
        /// </summary>
        public bool XMLSaveConverter(XmlDocument xdoc, XmlNode nodeConverter)
        {
            XmlAttribute attr = xdoc.CreateAttribute("ConverterType");
            attr.Value = GetConverterType();
            nodeConverter.Attributes.Append(attr);

            attr = xdoc.CreateAttribute("UseVirtualController");
            attr.Value = string.Format("{0}", UseVirtualController);
            nodeConverter.Attributes.Append(attr);

            return XMLSaveConverterAction(xdoc, nodeConverter);
        }

        /// <summary>
        /// Creates the converter named by the ConverterType attribute (a node without it is a
        /// serial Converter) and reads its settings. Returns null for an unknown type or settings
        /// that cannot be read.
        /// </summary>
        public static ConverterBase XMLRestoreConverter(XmlNode nodeConverter)
        {
            XmlAttribute typeAttr = nodeConverter.Attributes["ConverterType"];
            string type = typeAttr != null ? typeAttr.Value : ConverterTypes.CV_SerialConverter;

            ConverterBase converter = JsonToConverterClass.GetClass(type);
            if (converter == null)
                return null;

            XmlAttribute virtualAttr = nodeConverter.Attributes["UseVirtualController"];
            bool bVirtual;
            if (virtualAttr != null && bool.TryParse(virtualAttr.Value, out bVirtual))
                converter.UseVirtualController = bVirtual;

            if (!converter.XMLRestoreConverterAction(nodeConverter))
                return null;

            return converter;
        }
        #endregion
    }
}
