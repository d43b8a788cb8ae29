using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Running totals of one logged quantity over a logging period: largest, smallest, sum and
    /// number of samples. count 0 means nothing was logged since the last Clear.
    /// </summary>
    public class LogItem
    {
        public double max;
        public double min;
        public double sum;
        public int count;

        /// <summary>
        /// Adds one sample; a sample flagged not valid is skipped. The first sample after Clear
        /// seeds max, min and sum.
        /// </summary>
        public void AddValue(double value, bool bValid = true)
        {
            if (!bValid)
                return;

            if (count == 0)
            {
                max = value;
                min = value;
                sum = value;
            }
            else
            {
                if (value > max) max = value;
                if (value < min) min = value;
                sum += value;
            }
            count++;
        }

        public void Clear()
        {
            max = 0;
            min = 0;
            sum = 0;
            count = 0;
        }
    }

    /// <summary>
    /// One controller (Modbus slave) behind a converter. The converter buffers its replies with
    /// BufferingData; once a full register image is buffered it is copied to byte_recent_data
    /// (the raw reply, 3-byte Modbus header first) and recent_data (one 16-bit register per entry,
    /// index = address - 200).
    /// </summary>
    public class Controller
    {
        public class ModbusDefine
        {
            public enum FunctionCode : byte
            {
                ReadCoilStatus = 0x01,
                ReadInputStatus = 0x02,
                ReadHoldingRegisters = 0x03,
                ReadInputRegisters = 0x04,
                WriteSingleCoil = 0x05,
                WriteSingleRegisters = 0x06,
                WriteMultipleCoil = 0x0F,
                WriteMultipleRegisters = 0x10
            }
        }

        /// <summary>
        /// Number of registers recent_data holds before any reply (it grows to fit larger replies).
        /// </summary>
        public const int RECENT_DATA_SIZE = 512;

        /// <summary>
        /// Number of logged quantities a controller can keep statistics for.
        /// </summary>
        public const int LOGGING_ITEM_COUNT = 128;

        public string Name { get; set; }
        public byte ID { get; set; }
        public ushort ConverterID { get; set; }
        public string ProtocolKey { get; set; }
        public string Remark { get; set; }
        public ushort StartTagAddress { get; set; }
        public ushort EndTagAddress { get; set; }
        public bool IsSMSSend { get; set; }

        public string UseScheduleName { get; set; }
        public bool ScheduleControlUse { get; set; }
        public bool ScheduleForcedON { get; set; }
        public bool ScheduleForcedOFF { get; set; }
        public int ScheduleStepNumber { get; set; }

        /// <summary>
        /// Set by the converter: true when a reply arrived, false after too many unanswered
        /// requests.
        /// </summary>
        public bool IsConnected { get; set; }
        public bool IsRunning { get; set; }
        public bool IsWarning { get; set; }

        /// <summary>
        /// Requests sent since the last reply.
        /// </summary>
        public int NoReplyCount { get; private set; }

        public int[] recent_data;
        public byte[] byte_recent_data;

        public LogItem[] loggingDataForStatus;
        public DateTime first_data_logging_time;

        public Dictionary<string, object> additional_List;
        public Dictionary<string, object> tempVariableList;

        private readonly List<byte> dataBuffer = new List<byte>();

        /// <summary>
        /// Number of partial replies buffered since the last ClearDataBuffer.
        /// </summary>
        public int DataBufferingCount { get; private set; }

        public Controller()
        {
            Name = string.Empty;
            ProtocolKey = string.Empty;
            Remark = string.Empty;

            recent_data = new int[RECENT_DATA_SIZE];
            byte_recent_data = new byte[0];

            loggingDataForStatus = new LogItem[LOGGING_ITEM_COUNT];
            for (int i = 0; i < loggingDataForStatus.Length; i++)
                loggingDataForStatus[i] = new LogItem();
            first_data_logging_time = DateTime.Now;

            additional_List = new Dictionary<string, object>();
            tempVariableList = new Dictionary<string, object>();
        }

        /// <summary>
        /// Appends length bytes of packet, from offset, to the reply buffer.
        /// </summary>
        public void BufferingData(byte[] packet, int offset, int length)
        {
            lock (dataBuffer)
            {
                for (int i = 0; i < length; i++)
                    dataBuffer.Add(packet[offset + i]);
                DataBufferingCount++;
            }
        }

        public void BufferingData(byte[] packet, int length)
        {
            BufferingData(packet, 0, length);
        }

        public void ClearDataBuffer()
        {
            lock (dataBuffer)
            {
                dataBuffer.Clear();
                DataBufferingCount = 0;
            }
        }

        /// <summary>
        /// Copies the buffered reply (3-byte header, then big-endian registers) into
        /// byte_recent_data and recent_data. Register values are signed 16-bit.
        /// </summary>
        internal void UpdateRecentData()
        {
            byte[] data;
            lock (dataBuffer)
            {
                data = dataBuffer.ToArray();
            }
            if (data.Length < 3)
                return;

            int count = (data.Length - 3) / 2;
            int[] values = recent_data;
            if (values == null || values.Length < count)
                values = new int[count];
            for (int i = 0; i < count; i++)
                values[i] = (short)((data[3 + i * 2] << 8) | data[4 + i * 2]);

            recent_data = values;
            byte_recent_data = data;
        }

        public void ClearLoggingBuffer()
        {
            foreach (LogItem item in loggingDataForStatus)
                item.Clear();
        }

        public void InitNoReplyCount()
        {
            NoReplyCount = 0;
        }

        internal int IncreaseNoReplyCount()
        {
            return ++NoReplyCount;
        }

        public void InitWarning()
        {
            IsWarning = false;
        }

        public void InitTempVariable()
        {
            tempVariableList.Clear();
        }

        /// <summary>
        /// Adds or replaces the entry for key.
        /// </summary>
        public void AddAdditionalList(string key, object value)
        {
            additional_List[key] = value;
        }

        public void AddTempVariableList(string key, object value)
        {
            tempVariableList[key] = value;
        }
    }
}
