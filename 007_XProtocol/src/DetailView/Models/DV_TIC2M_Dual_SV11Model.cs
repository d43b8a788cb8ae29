/*
 * Decodes a raw response buffer from a dual-channel temperature controller into text and flags for
 * a detail view, keeping the values in small arrays that the properties index into. For the status
 * words, Update finds a buffer position with CalAddress.mGetConverterAddressPos and tests bits in
 * the buffer bytes directly. Other values are read through CalAddress as 16-bit numbers, with
 * temperatures scaled by 0.1 and unit text added from Res2Str. Init clears every array, and both
 * methods end with a single OnPropertyChanged call, which is what refreshes a bound view because
 * the setters only write array slots.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Each property is a view onto one fixed array slot. The slot indexes are the link between
    /// Update, Init and the properties, so renumbering a slot means changing both the property and
    /// the line in Update that fills it.
    /// </summary>
    class DV_TIC2M_Dual_SV11Model : DetailViewModelBase
    {
        /// <summary>
        /// The output and real-time arrays have one slot per channel; realtime holds the formatted
        /// text and dRealtime holds the same reading as a number.
        /// </summary>
        bool[] outputs = new bool[2];
        string[] realtime = new string[2];
        double[] dRealtime = new double[2];
        /// <summary>
        /// Run, Cooling1, Heating1, Cooling2 and Heating2 occupy slots 0 to 4; Init clears all six
        /// slots.
        /// </summary>
        bool[] _system = new bool[6];
        bool[] _alarm = new bool[3];
        string[] _runtime = new string[4];

        /// <summary>
        /// Slots 0 and 1 are the setpoints for channels 1 and 2, slots 2 and 3 the cooling and
        /// heating deviations for channel 1, and slots 4 and 5 the same for channel 2. Update fills
        /// them in address order, not slot order.
        /// </summary>
        string[] setting = new string[6];

        /// <summary>
        /// The slot order matches the property order below, from OutageRecovery at 0 to
        /// ControlSensor2Cal at 8.
        /// </summary>
        string[] param = new string[9];
        

        /// <summary>
        /// The getters and setters touch only the array slot and raise no change event.
        /// </summary>
        public bool Output1
        {
            get
            {
                bool a = outputs[0];
                return a;
            }
            set
            {
                outputs[0] = value;
                
            }
        }
        public bool Output2
        {
            get
            {
                bool a = outputs[1];
                return a;
            }
            set
            {
                outputs[1] = value;
            }
        }

        // Real-Time
        public string ControlTemper1
        {
            get
            {
                return realtime[0];
            }
            set
            {
                realtime[0] = value;
            }
        }
        /// <summary>
        /// The numeric twin of ControlTemper1, for code that needs to compare or plot the value.
        /// Update fills it in the same step as the text, so the two agree after every update.
        /// </summary>
        public double ControlTemper1_Numeric
        {
            get
            {
                return dRealtime[0];
            }
            set
            {
                dRealtime[0] = value;
            }
        }

        public string ControlTemper2
        {
            get
            {
                return realtime[1];
            }
            set
            {
                realtime[1] = value;
            }
        }
        public double ControlTemper2_Numeric
        {
            get
            {
                return dRealtime[1];
            }
            set
            {
                dRealtime[1] = value;
            }
        }

        // System
        public bool Run
        {
            get
            {
                bool a = _system[0];
                return a;
            }
            set
            {
                _system[0] = value;
            }
        }
        public bool Cooling1
        {
            get
            {
                bool a = _system[1];
                return a;
            }
            set
            {
                _system[1] = value;
            }
        }
        public bool Heating1
        {
            get
            {
                bool a = _system[2];
                return a;
            }
            set
            {
                _system[2] = value;
            }
        }
        public bool Cooling2
        {
            get
            {
                bool a = _system[3];
                return a;
            }
            set
            {
                _system[3] = value;
            }
        }
        public bool Heating2
        {
            get
            {
                bool a = _system[4];
                return a;
            }
            set
            {
                _system[4] = value;
            }
        }

        // Alarm
        public bool AlarmTotal
        {
            get
            {
                bool a = _alarm[0];
                return a;
            }
            set
            {
                _alarm[0] = value;
            }
        }
        public bool AlarmControlSensor1
        {
            get
            {
                bool a = _alarm[1];
                return a;
            }
            set
            {
                _alarm[1] = value;
            }
        }
        public bool AlarmControlSensor2
        {
            get
            {
                bool a = _alarm[2];
                return a;
            }
            set
            {
                _alarm[2] = value;
            }
        }

        // RunTime
        public string RTCooling1
        {
            get
            {
                return _runtime[0];
            }
            set
            {
                _runtime[0] = value;
            }
        }
        public string RTHeating1
        {
            get
            {
                return _runtime[1];
            }
            set
            {
                _runtime[1] = value;
            }
        }
        public string RTCooling2
        {
            get
            {
                return _runtime[2];
            }
            set
            {
                _runtime[2] = value;
            }
        }
        public string RTHeating2
        {
            get
            {
                return _runtime[3];
            }
            set
            {
                _runtime[3] = value;
            }
        }

        // Setting
        public string SettingTemp1
        {
            get
            {
                return setting[0];
            }
            set
            {
                setting[0] = value;
            }
        }
        public string SettingTemp2
        {
            get
            {
                return setting[1];
            }
            set
            {
                setting[1] = value;
            }
        }
        public string SettingCoolingDev1
        {
            get
            {
                return setting[2];
            }
            set
            {
                setting[2] = value;
            }
        }
        public string SettingHeatingDev1
        {
            get
            {
                return setting[3];
            }
            set
            {
                setting[3] = value;
            }
        }
        public string SettingCoolingDev2
        {
            get
            {
                return setting[4];
            }
            set
            {
                setting[4] = value;
            }
        }
        public string SettingHeatingDev2
        {
            get
            {
                return setting[5];
            }
            set
            {
                setting[5] = value;
            }
        }

        // Param.
        public string ParamOutageRecovery
        {
            get
            {
                return param[0];
            }
            set
            {
                param[0] = value;
            }
        }
        public string ParamOutput1Delay
        {
            get
            {
                return param[1];
            }
            set
            {
                param[1] = value;
            }
        }
        public string ParamOutput2Delay
        {
            get
            {
                return param[2];
            }
            set
            {
                param[2] = value;
            }
        }
        public string ParamAlarmDetectTime
        {
            get
            {
                return param[3];
            }
            set
            {
                param[3] = value;
            }
        }
        public string ParamAlarmReaction
        {
            get
            {
                return param[4];
            }
            set
            {
                param[4] = value;
            }
        }
        public string ParamOutput1
        {
            get
            {
                return param[5];
            }
            set
            {
                param[5] = value;
            }
        }
        public string ParamOutput2
        {
            get
            {
                return param[6];
            }
            set
            {
                param[6] = value;
            }
        }
        public string ParamControlSensor1Cal
        {
            get
            {
                return param[7];
            }
            set
            {
                param[7] = value;
            }
        }
        public string ParamControlSensor2Cal
        {
            get
            {
                return param[8];
            }
            set
            {
                param[8] = value;
            }
        }

        /// <summary>
        /// Returns without any change or notification on null or empty data. The bit-level reads
        /// index data directly at addrPos and addrPos + 1, so a buffer too short to reach those
        /// bytes throws IndexOutOfRangeException partway through, after earlier arrays have already
        /// been overwritten and before any notification is sent.
        /// </summary>
        public void Update(byte[] data)
        {
            int addrPos;
            ushort u16_v;
            double double_v;

            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Output
            addrPos = Util.CalAddress.mGetConverterAddressPos(207);
            // The output flags come from the byte at addrPos + 1 of the word located for address
            // 207. Bit 0x01 is Output1 and 0x02 is Output2, so a byte of 0x03 turns both on.
            outputs[0] = (data[addrPos + 1] & 0x01) > 0;
            outputs[1] = (data[addrPos + 1] & 0x02) > 0;

            // Real-Time
            dRealtime[0] = Util.CalAddress.mGetConverterAddrToInt16(data, 209)*0.1;
            // The number is scaled first and the text is formatted from it, so 253 becomes 25.3
            // and "25.3℃", and -40 becomes "-4.0℃".
            realtime[0] = string.Format("{0:F1}℃", dRealtime[0]);

            dRealtime[1] = Util.CalAddress.mGetConverterAddrToInt16(data, 210) * 0.1;
            realtime[1] = string.Format("{0:F1}℃", dRealtime[1]);

            // system
            addrPos = Util.CalAddress.mGetConverterAddressPos(224);
            // Run and the channel 1 cooling and heating flags come from the byte at addrPos + 1
            // (bits 0x01, 0x40 and 0x80). The channel 2 flags come from the byte at addrPos itself
            // (bits 0x01 and 0x02). So bytes of 0x01 at addrPos and 0x41 at addrPos + 1 set Run,
            // Cooling1 and Cooling2.
            _system[0] = (data[addrPos + 1] & 0x01) > 0;
            _system[1] = (data[addrPos + 1] & 0x40) > 0;
            _system[2] = (data[addrPos + 1] & 0x80) > 0;
            _system[3] = (data[addrPos] & 0x01) > 0;
            _system[4] = (data[addrPos] & 0x02) > 0;

            // Alarm
            addrPos = Util.CalAddress.mGetConverterAddressPos(225);
            // Only bits 0x01, 0x10 and 0x20 of the byte at addrPos + 1 are read, giving the total
            // alarm and the two sensor alarms.
            _alarm[0] = (data[addrPos + 1] & 0x01) > 0;
            _alarm[1] = (data[addrPos + 1] & 0x10) > 0;
            _alarm[2] = (data[addrPos + 1] & 0x20) > 0;

            // Setting
            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // The setpoints are read into a double and scaled to tenths, so 250 displays as
            // "25.0℃".
            setting[0] = string.Format("{0:F1}℃", double_v * 0.1);

            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            setting[1] = string.Format("{0:F1}℃", double_v * 0.1);


            // Param.
            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            // A zero value shows the "unused" resource text instead of "0" plus "sec". The value
            // is unsigned, so it can never be below zero.
            if (u16_v == 0)
                param[0] = Res2Str("unused");
            else
                param[0] = string.Format("{0}{1}", u16_v, Res2Str("sec"));

            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (u16_v == 0)
                param[1] = Res2Str("unused");
            else
                param[1] = string.Format("{0}{1}", u16_v, Res2Str("sec"));


            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (u16_v == 0)
                param[2] = Res2Str("unused");
            else
                param[2] = string.Format("{0}{1}", u16_v, Res2Str("sec"));

            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (u16_v == 0)
                param[3] = Res2Str("unused");
            else
                param[3] = string.Format("{0}{1}", u16_v, Res2Str("sec"));

            // Any nonzero value counts as ON. These two words are literals and are not translated
            // through Res2Str.
            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (u16_v == 0)
                param[4] = "OFF";
            else
                param[4] = "ON";

            // The deviation values arrive in the order cooling 1, cooling 2, heating 1, heating 2,
            // so they land in setting slots 2, 4, 3 and 5 to match the properties' slot mapping.
            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            setting[2] = string.Format("{0:F1}℃", double_v * 0.1);

            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            setting[4] = string.Format("{0:F1}℃", double_v * 0.1);

            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            setting[3] = string.Format("{0:F1}℃", double_v * 0.1);

            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            setting[5] = string.Format("{0:F1}℃", double_v * 0.1);

            // Zero means cooling and every other value means heating, so these two outputs have no
            // "unknown" case.
            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (u16_v == 0)
                param[5] = Res2Str("cooling");
            else
                param[5] = Res2Str("heating");

            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (u16_v == 0)
                param[6] = Res2Str("cooling");
            else
                param[6] = Res2Str("heating");

            // The calibration values are scaled to tenths like the temperatures, so -15 shows as
            // "-1.5℃".
            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            param[7] = string.Format("{0:F1}℃", double_v * 0.1);

            double_v = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            param[8] = string.Format("{0:F1}℃", double_v * 0.1);


            // Runtime
            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            // The runtime counters are unsigned and shown unscaled with the "hours" text, so 1200
            // becomes "1200" followed by that text.
            _runtime[0] = string.Format("{0}{1}", u16_v, Res2Str("hours"));

            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            _runtime[1] = string.Format("{0}{1}", u16_v, Res2Str("hours"));

            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            _runtime[2] = string.Format("{0}{1}", u16_v, Res2Str("hours"));

            u16_v = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            _runtime[3] = string.Format("{0}{1}", u16_v, Res2Str("hours"));


            // One notification after all arrays are written, so a bound view reads a consistent
            // snapshot.
            OnPropertyChanged("");
        }
        
        /// <summary>
        /// Clears each array by its own length, so resizing an array needs no change here. Text
        /// slots become empty strings, flags become false and dRealtime becomes 0, which a numeric
        /// view cannot tell apart from a real 0.0 reading.
        /// </summary>
        public void Init()
        {
            // Output
            for (int i = 0; i < this.outputs.Length; i++)
            {
                this.outputs[i] = false;
            }

            // Real-Time
            for (int i = 0; i < this.realtime.Length; i++)
            {
                this.realtime[i] = string.Empty;
                // dRealtime is cleared inside the loop over realtime, which relies on the two
                // arrays having the same length; both are declared with two slots.
                this.dRealtime[i] = 0;
            }
            
            // system
            for (int i = 0; i < this._system.Length; i++)
            {
                this._system[i] = false;
            }

            // Alarm
            for (int i = 0; i < this._alarm.Length; i++)
            {
                this._alarm[i] = false;
            }

            // Runtime
            for (int i = 0; i < this._runtime.Length; i++)
            {
                this._runtime[i] = string.Empty;
            }

            // Setting
            for (int i = 0; i < this.setting.Length; i++)
            {
                this.setting[i] = string.Empty;
            }
            
            // Param.
            for (int i = 0; i < this.param.Length; i++)
            {
                this.param[i] = string.Empty;
            }
            
            OnPropertyChanged("");
        }
    }
}
