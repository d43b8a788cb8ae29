/*
 * Decodes one register snapshot from a chiller controller into display strings and flags for a
 * detail view. Update reads numbered registers through Util.CalAddress, scales and formats the
 * settings as text, and unpacks three status words into booleans bit by bit. It then sends a
 * single change notification. Init clears every property back to empty strings, false and zero,
 * and also notifies once. The setters raise no events, so a bound view refreshes only when one of
 * these two methods finishes. Until either method runs, every string property is null.
 */
namespace XProtocol.DetailView.Models
{
    public class DV_ChillerSS3301DFV101Model : DetailViewModelBase
    {
        /// <summary>
        /// Each backing field is read and written directly by its property, with no validation and
        /// no change notification. Update and Init are the only places that announce new values.
        /// </summary>
        private string _Equipmentnumber;
        /// <summary>
        /// 装置NO:
        /// </summary>
        public string Equipmentnumber
        {
            get { return _Equipmentnumber; }
            set { _Equipmentnumber = value; }
        }

        private string _Settingtemp;
        /// <summary>
        /// 设定温度:
        /// </summary>
        public string Settingtemp
        {
            get { return _Settingtemp; }
            set { _Settingtemp = value; }
        }

        private string _Tempdev;
        /// <summary>
        /// 报警温度偏差:
        /// </summary>
        public string Tempdev
        {
            get { return _Tempdev; }
            set { _Tempdev = value; }
        }

        private string _Sensordev;
        /// <summary>
        /// 传感器偏差:
        /// </summary>
        public string Sensordev
        {
            get { return _Sensordev; }
            set { _Sensordev = value; }
        }

        private string _Settinghightemp;
        /// <summary>
        /// 高温设定温度:
        /// </summary>
        public string Settinghightemp
        {
            get { return _Settinghightemp; }
            set { _Settinghightemp = value; }
        }

        private string _Heatingset;
        /// <summary>
        /// 加温设定:
        /// </summary>
        public string Heatingset
        {
            get { return _Heatingset; }
            set { _Heatingset = value; }
        }

        private string _Pumpdown;
        /// <summary>
        /// 泵延时时间:
        /// </summary>
        public string Pumpdown
        {
            get { return _Pumpdown; }
            set { _Pumpdown = value; }
        }

        private string _Restartdelay;
        /// <summary>
        /// 再起动延时:
        /// </summary>
        public string Restartdelay
        {
            get { return _Restartdelay; }
            set { _Restartdelay = value; }
        }

        private string _Coolingdelay;
        /// <summary>
        /// 冷却延时:
        /// </summary>
        public string Coolingdelay
        {
            get { return _Coolingdelay; }
            set { _Coolingdelay = value; }
        }

        private string _CompAlarmdelay;
        /// <summary>
        /// 压缩机报警时间:
        /// </summary>
        public string CompAlarmdelay
        {
            get { return _CompAlarmdelay; }
            set { _CompAlarmdelay = value; }
        }

        private string _Baud;
        /// <summary>
        /// 通讯波特率:
        /// </summary>
        public string Baud
        {
            get { return _Baud; }
            set { _Baud = value; }
        }


        private string _Stopdelay;
        /// <summary>
        /// 停止延时:
        /// </summary>
        public string Stopdelay
        {
            get { return _Stopdelay; }
            set { _Stopdelay = value; }
        }

        /// <summary>
        /// Set from bit 0x01 of register 216. Freezeprotection comes from bit 0x02 of the same
        /// byte, but it is stored as "ON"/"OFF" text rather than as a bool.
        /// </summary>
        private bool _SystempRun;
        /// <summary>
        /// 系统运行状态:
        /// </summary>
        public bool SystempRun
        {
            get { return _SystempRun; }
            set { _SystempRun = value; }
        }

        private string _Freezeprotection;
        /// <summary>
        /// 防冻保护:
        /// </summary>
        public string Freezeprotection
        {
            get { return _Freezeprotection; }
            set { _Freezeprotection = value; }
        }

        private bool _Alarmpump;
        /// <summary>
        /// 干烧报警:
        /// </summary>
        public bool Alarmpump
        {
            get { return _Alarmpump; }
            set { _Alarmpump = value; }
        }

        private bool _Alarmcomp;
        /// <summary>
        /// 压缩机报警:
        /// </summary>
        public bool Alarmcomp
        {
            get { return _Alarmcomp; }
            set { _Alarmcomp = value; }
        }

        private bool _Alarmwatercirculation;
        /// <summary>
        /// 水回路报警:
        /// </summary>
        public bool Alarmwatercirculation
        {
            get { return _Alarmwatercirculation; }
            set { _Alarmwatercirculation = value; }
        }

        private bool _Alarmhightemp;
        /// <summary>
        /// 系统温度报警:
        /// </summary>
        public bool Alarmhightemp
        {
            get { return _Alarmhightemp; }
            set { _Alarmhightemp = value; }
        }

        private bool _Alarmsensor;
        /// <summary>
        /// 传感器报警:
        /// </summary>
        public bool Alarmsensor
        {
            get { return _Alarmsensor; }
            set { _Alarmsensor = value; }
        }

        private string _Currenttemp;
        /// <summary>
        /// 当前温度:
        /// </summary>
        public string Currenttemp
        {
            get { return _Currenttemp; }
            set { _Currenttemp = value; }
        }
        /// <summary>
        /// Numeric form of the same register-218 reading that Currenttemp shows as text, already
        /// scaled by 0.1. For example, raw 235 gives 23.5 here and "23.5℃" in Currenttemp.
        /// </summary>
        private double _Graphtemp;
        /// <summary>
        /// 当前温度:
        /// </summary>
        public double Graphtemp
        {
            get { return _Graphtemp; }
            set { _Graphtemp = value; }
        }

        private bool _Outputcompressor;
        /// <summary>
        /// 压缩机:
        /// </summary>
        public bool Outputcompressor
        {
            get { return _Outputcompressor; }
            set { _Outputcompressor = value; }
        }

        private bool _Outputheater;
        /// <summary>
        /// 加热器:
        /// </summary>
        public bool Outputheater
        {
            get { return _Outputheater; }
            set { _Outputheater = value; }
        }

        private bool _Outputsv;
        /// <summary>
        /// 电磁阀:
        /// </summary>
        public bool Outputsv
        {
            get { return _Outputsv; }
            set { _Outputsv = value; }
        }
        private bool _Outputpump;
        /// <summary>
        /// 水泵:
        /// </summary>
        public bool Outputpump
        {
            get { return _Outputpump; }
            set { _Outputpump = value; }
        }

        private bool _Outputalarm;
        /// <summary>
        /// 报警:
        /// </summary>
        public bool Outputalarm
        {
            get { return _Outputalarm; }
            set { _Outputalarm = value; }
        }

        /// <summary>
        /// Fills every property from one register array in a fixed order: twelve setting registers
        /// (200–211) first, then the bit words 216 and 217, the temperature at 218, and the output
        /// word 220. It finishes with a single notification.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty array returns before any property changes or any notification is
            // sent, so the view keeps showing the previous values. A non-empty array that is too
            // short is not checked here.
            if (data == null)
                return;

            if (data.Length == 0)
                return;
            short nReturn = 0;

            // The raw count is shown unscaled, followed by the "times" resource text from Res2Str.
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            Equipmentnumber = string.Format("{0}{1}", nReturn, Res2Str("times"));
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Temperatures are stored in tenths of a degree. Raw 255 becomes "25.5℃", and raw -50
            // becomes "-5.0℃". The same ×0.1 scaling and F1 format apply to Tempdev and Sensordev.
            Settingtemp = string.Format("{0:F1}℃", nReturn * 0.1);
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            Tempdev = string.Format("{0:F1}℃", nReturn * 0.1);
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            Sensordev = string.Format("{0:F1}℃", nReturn * 0.1);
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            // Raw 0 is treated as switched off and shown as "OFF" rather than "0.0℃". Any other
            // value is scaled like the setpoint, so 300 becomes "30.0℃".
            if (nReturn == 0)
                Settinghightemp = "OFF";
            else
                Settinghightemp = string.Format("{0:F1}℃", nReturn * 0.1);
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            // Here the off marker is -300 rather than 0. Raw -300 shows "OFF", while -299 shows
            // "-29.9℃" and 0 shows "0.0℃".
            if (nReturn == -300)
                Heatingset = "OFF";
            else
                Heatingset = string.Format("{0:F1}℃", nReturn * 0.1);
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            // This and the following delay registers are whole seconds with no scaling, and 0
            // means "OFF". For example, raw 30 shows as "30" followed by the "sec" resource text.
            if (nReturn == 0)
                Pumpdown = "OFF";
            else
                Pumpdown = string.Format("{0}{1}", nReturn, Res2Str("sec"));
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            if (nReturn == 0)
                Restartdelay = "OFF";
            else
                Restartdelay = string.Format("{0}{1}", nReturn, Res2Str("sec"));
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            if (nReturn == 0)
                Coolingdelay = "OFF";
            else
                Coolingdelay = string.Format("{0}{1}", nReturn, Res2Str("sec"));
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            if (nReturn == 0)
                CompAlarmdelay = "OFF";
            else
                CompAlarmdelay = string.Format("{0}{1}", nReturn, Res2Str("sec"));
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // A code from 0 to 4 picks a fixed baud label. Any other code matches no branch, so
            // Baud keeps its previous value, or null if neither Init nor Update has set it yet.
            if (nReturn == 0)
                Baud = "9.6K";
            else if (nReturn == 1)
                Baud = "19.2K";
            else if (nReturn == 2)
                Baud = "38.4K";
            else if (nReturn == 3)
                Baud = "57.6K";
            else if (nReturn == 4)
                Baud = "115.2K";
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            if (nReturn == 0)
                Stopdelay = "OFF";
            else
                Stopdelay = string.Format("{0}{1}", nReturn, Res2Str("sec"));

            int idx = 0;
            // The bit fields are read from the byte at the position mGetConverterAddressPos
            // returns, plus one, rather than through the Int16 helper. Only that single byte is
            // tested for each flag.
            idx = Util.CalAddress.mGetConverterAddressPos(216);
            // 00 00 00 01  Sy运行中
            SystempRun = ((data[idx + 1] & 0x01) > 0);
            // 00 00 00 02  防冻动作中
            Freezeprotection = ((data[idx + 1] & 0x02) > 0) ? "ON":"OFF";

            // Each alarm flag is true when its mask bit is set in the register-217 byte. For
            // example, a byte of 0x05 sets Alarmpump and Alarmwatercirculation and clears the
            // other three.
            idx = Util.CalAddress.mGetConverterAddressPos(217);
            // 00 00 00 01  干烧报警
            Alarmpump = ((data[idx + 1] & 0x01) > 0);
            // 00 00 00 02  排气上限报警
            Alarmcomp = ((data[idx + 1] & 0x02) > 0);
            // 00 00 00 04  流量报警
            Alarmwatercirculation = ((data[idx + 1] & 0x04) > 0);
            // 00 00 00 08  系统温度报警
            Alarmhightemp = ((data[idx + 1] & 0x08) > 0);
            // 00 00 00 10  传感器报警
            Alarmsensor = ((data[idx + 1] & 0x10) > 0);

            // One raw read feeds both properties, so the chart value and the displayed text always
            // agree.
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            Graphtemp = nReturn * 0.1;
            Currenttemp = string.Format("{0:F1}℃", nReturn * 0.1);


            // The output states in register 220 use masks 0x01, 0x02, 0x04, 0x08 and 0x20. For
            // example, a byte of 0x09 turns on Outputcompressor and Outputpump only.
            idx = Util.CalAddress.mGetConverterAddressPos(220);
            // 00 00 00 01  压缩机
            Outputcompressor = ((data[idx + 1] & 0x01) > 0);
            // 00 00 00 02  加热器
            Outputheater = ((data[idx + 1] & 0x02) > 0);
            // 00 00 00 04  电磁阀
            Outputsv = ((data[idx + 1] & 0x04) > 0);
            // 00 00 00 08  水泵
            Outputpump = ((data[idx + 1] & 0x08) > 0);
            // 00 00 00 20  报警
            Outputalarm = ((data[idx + 1] & 0x20) > 0);
            // All properties are assigned before this one notification goes out, so a bound view
            // never shows a half-updated mix of old and new readings.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns the model to its blank state: strings become empty rather than null, flags false
        /// and Graphtemp 0. One notification is then sent, so the view clears together.
        /// </summary>
        public void Init()
        {
            Equipmentnumber = string.Empty;
            Settingtemp = string.Empty;
            Tempdev = string.Empty;
            Sensordev = string.Empty;
            Settinghightemp = string.Empty;
            Heatingset = string.Empty;
            Pumpdown = string.Empty;
            Restartdelay = string.Empty;
            Coolingdelay = string.Empty;
            CompAlarmdelay = string.Empty;
            Baud = string.Empty;
            Stopdelay = string.Empty;
            SystempRun = false;
            Freezeprotection= string.Empty;
            Alarmpump = false;
            Alarmcomp = false;
            Alarmwatercirculation = false;
            Alarmhightemp = false;
            Alarmsensor= false;
            Currenttemp= string.Empty;
            Graphtemp = 0;
            Outputcompressor = false;
            Outputheater = false;
            Outputsv= false;
            Outputpump = false;
            Outputalarm = false;
            OnPropertyChanged("");
        }
    }
}
