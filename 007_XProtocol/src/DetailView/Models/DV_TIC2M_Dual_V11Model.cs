/*
 * Holds the decoded state of a two-channel temperature controller for a detail view and turns a
 * raw byte block into display values. Update reads bit flags and 16-bit values at fixed addresses
 * through Util.CalAddress. It scales temperatures by 0.1, formats values as strings with ℃, hour
 * or second units, and stores them in private arrays. The public properties are plain views onto
 * those arrays by fixed index. Init clears every array, and both Update and Init finish by raising
 * a single change notification with an empty property name so bound views reread everything.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Each property reads or writes one slot of a backing array. Its setter only assigns and
    /// raises no change notification, so a bound view refreshes only after Update or Init.
    /// </summary>
    class DV_TIC2M_Dual_V11Model : DetailViewModelBase
    {        
        #region 출력

        /// <summary>
        /// Output1 and Output2 come from bits 0x01 and 0x02 of the byte at pos + 1, where pos is
        /// the position returned for address 207.
        /// </summary>
        public bool Output1
        {
            get
            {
                return outputs[0];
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
                return outputs[1];
            }
            set
            {
                outputs[1] = value;
            }
        }

        #endregion

        #region 계측
        /// <summary>
        /// Formatted text of the first measured temperature, such as "25.3℃". Update writes it
        /// together with ControlTemper1_Numeric, but setting either property leaves the other
        /// unchanged.
        /// </summary>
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
        /// Scaled value behind ControlTemper1. A raw 253 is stored as the double product 253 * 0.1,
        /// which is about 25.3.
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
        #endregion

        #region 운전, 알람상태
        /// <summary>
        /// Run, Cooling1 and Heating1 come from the byte at pos + 1 for address 224. Cooling2 and
        /// Heating2 come from the byte at pos itself.
        /// </summary>
        public bool Run
        {
            get
            {
                return _system[0];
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
                return _system[1];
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
                return _system[2];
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
                return _system[3];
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
                return _system[4];
            }
            set
            {
                _system[4] = value;
            }
        }

        /// <summary>
        /// The three alarm flags come from bits 0x01, 0x10 and 0x20 of the byte at pos + 1 for
        /// address 225.
        /// </summary>
        public bool AlarmTotal
        {
            get
            {
                return _alarm[0];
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
                return _alarm[1];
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
                return _alarm[2];
            }
            set
            {
                _alarm[2] = value;
            }
        }

        /// <summary>
        /// The four RT properties hold UInt16 counts from addresses 261 to 264, each followed by
        /// the text Res2Str returns for "hours".
        /// </summary>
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
        #endregion

        #region 설정
        /// <summary>
        /// SettingTemp1 and SettingTemp2 are read from addresses 228 and 229 and formatted to one
        /// decimal with ℃.
        /// </summary>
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

        /// <summary>
        /// The four deviation settings are not stored in address order. Addresses 239 and 241 fill
        /// slots 2 and 3 (the ...Dev1 properties), while 240 and 242 fill slots 4 and 5 (the
        /// ...Dev2 properties).
        /// </summary>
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

        #endregion

        #region 파라미터
        /// <summary>
        /// The first four Param properties hold either the "unused" text for a raw zero or the raw
        /// number followed by the "sec" text.
        /// </summary>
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

        /// <summary>
        /// Holds the literal "OFF" for a raw zero at address 236 and "ON" for any other value, not
        /// resource text.
        /// </summary>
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

        /// <summary>
        /// ParamOutput1 and ParamOutput2 hold the "cooling" text when the raw value is zero and the
        /// "heating" text otherwise.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Data 갱신
        /// </summary>
        /// <param name="data">입력 데이터</param>
        public void Update(byte[] data)
        {            
            //data 유효성 점검
            if (data == null) return;
            // A null or empty array leaves all stored values as they were and raises no
            // notification. A non-empty array is indexed directly, so it must be long enough to
            // reach every address read below.
            if (data.Length == 0) return;

            // Reused scratch values: tmpH holds unsigned counts and switches, and tmpValue holds
            // signed readings before the 0.1 scale.
            ushort tmpH;
            double tmpValue;

            #region 1. 출력 (2개)

            // pos is used as an index into data for address 207, and both output bits are taken
            // from the byte after it.
            int pos = Util.CalAddress.mGetConverterAddressPos(207);
            outputs[0] = (data[pos + 1] & 0x01) > 0;
            outputs[1] = (data[pos + 1] & 0x02) > 0;
            
            #endregion

            #region 2. 계측(2개)

            //온도
            dRealtime[0] = Util.CalAddress.mGetConverterAddrToInt16(data, 209) * 0.1;
            // F1 keeps one decimal, so 25.3 becomes "25.3℃" and a raw -50 becomes "-5.0℃".
            realtime[0] = string.Format("{0:F1}℃", dRealtime[0]);

            dRealtime[1] = Util.CalAddress.mGetConverterAddrToInt16(data, 210) * 0.1;
            realtime[1] = string.Format("{0:F1}℃", dRealtime[1]);

            #endregion

            #region 3. 주운전/알람 상태
            //운전상태
            pos = Util.CalAddress.mGetConverterAddressPos(224);
            // For example, if the byte at pos + 1 is 0xC1, Run, Cooling1 and Heating1 all become
            // true.
            _system[0] = (data[pos + 1] & 0x01) > 0;
            _system[1] = (data[pos + 1] & 0x40) > 0;
            _system[2] = (data[pos + 1] & 0x80) > 0;
            // Cooling2 and Heating2 read the byte at pos, not pos + 1, using bits 0x01 and 0x02.
            _system[3] = (data[pos] & 0x01) > 0;
            _system[4] = (data[pos] & 0x02) > 0;

            pos = Util.CalAddress.mGetConverterAddressPos(225);
            _alarm[0] = (data[pos + 1] & 0x01) > 0;
            _alarm[1] = (data[pos + 1] & 0x10) > 0;
            _alarm[2] = (data[pos + 1] & 0x20) > 0;
            #endregion
            
            #region 4. 설정 파라미터
            // The 0.1 scale is applied only inside the format call, so setting keeps just the text
            // and no numeric copy.
            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            setting[0] = string.Format("{0:F1}℃", tmpValue * 0.1);

            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            setting[1] = string.Format("{0:F1}℃", tmpValue * 0.1);
            #endregion

            #region 5. 운전 파라미터

            // A zero time maps to the "unused" text, and any other value such as 30 becomes "30"
            // followed by the "sec" text. Address 232 is not read, and 233 feeds
            // ParamOutput1Delay.
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (tmpH == 0)
                param[0] = Res2Str("unused");
            else
                param[0] = string.Format("{0}{1}", tmpH, Res2Str("sec"));

            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (tmpH == 0)
                param[1] = Res2Str("unused");
            else
                param[1] = string.Format("{0}{1}", tmpH, Res2Str("sec"));

            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (tmpH == 0)
                param[2] = Res2Str("unused");
            else
                param[2] = string.Format("{0}{1}", tmpH, Res2Str("sec"));

            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (tmpH == 0)
                param[3] = Res2Str("unused");
            else
                param[3] = string.Format("{0}{1}", tmpH, Res2Str("sec"));

            // Only zero versus nonzero matters here: 0 gives "OFF", while 1 or 5 both give "ON".
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (tmpH == 0)
                param[4] = "OFF";
            else
                param[4] = "ON";
            #endregion

            #region 6. 온도 제어 파라미터

            // Slot order here is 2, 4, 3, 5. Changing these indexes would swap which deviation
            // property shows which address.
            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            setting[2] = string.Format("{0:F1}℃", tmpValue * 0.1);

            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            setting[4] = string.Format("{0:F1}℃", tmpValue * 0.1);

            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            setting[3] = string.Format("{0:F1}℃", tmpValue * 0.1);

            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            setting[5] = string.Format("{0:F1}℃", tmpValue * 0.1);

            // As with address 236, any nonzero raw value selects the "heating" text, not just 1.
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (tmpH == 0)
                param[5] = Res2Str("cooling");
            else
                param[5] = Res2Str("heating");

            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (tmpH == 0)
                param[6] = Res2Str("cooling");
            else
                param[6] = Res2Str("heating");

            #endregion

            #region 7. 제어센서보정 파라미터

            // Read as Int16 so a negative calibration offset keeps its sign before scaling; a raw
            // -15 shows as "-1.5℃".
            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            param[7] = string.Format("{0:F1}℃", tmpValue * 0.1);

            tmpValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            param[8] = string.Format("{0:F1}℃", tmpValue * 0.1);

            #endregion

            #region 9. 누적 운전 시간
                        
            // Hours are read as UInt16, so the shown count runs from 0 to 65535 with no scaling.
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            _runtime[0] = string.Format("{0}{1}", tmpH, Res2Str("hours"));
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            _runtime[1] = string.Format("{0}{1}", tmpH, Res2Str("hours"));
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            _runtime[2] = string.Format("{0}{1}", tmpH, Res2Str("hours"));
            tmpH = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            _runtime[3] = string.Format("{0}{1}", tmpH, Res2Str("hours"));
            #endregion

            // The empty name follows the INotifyPropertyChanged convention that all properties
            // changed. It is raised after every array is filled, so the reread sees the new
            // values.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Array sizes fix the index ranges the properties use, and Init walks each array by its
        /// Length.
        /// </summary>
        private bool[] outputs = new bool[2];
        private string[] realtime = new string[2];
        private double[] dRealtime = new double[2];
        private bool[] _system = new bool[6];
        private bool[] _alarm = new bool[3];
        private string[] _runtime = new string[4];
        private string[] setting = new string[6];
        private string[] param = new string[9];

        /// <summary>
        /// 초기화 - 메시지 초기화시 호출
        /// </summary>
        public void Init()
        {
            // Init resets flags to false and texts to string.Empty, so views show blank fields
            // until the next Update.
            for (int i = 0; i < outputs.Length; i++)
            {
                outputs[i] = false;
            }

            // This loop also clears dRealtime using the realtime index, relying on both arrays
            // having the same length of two.
            for (int i = 0; i < realtime.Length; i++)
            {
                realtime[i] = string.Empty;
                dRealtime[i] = 0.0;
            }

            for (int i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }

            for (int i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }

            for (int i = 0; i < _runtime.Length; i++)
            {
                _runtime[i] = string.Empty;
            }

            for (int i = 0; i < setting.Length; i++)
            {
                setting[i] = string.Empty;
            }

            for (int i = 0; i < param.Length; i++)
            {
                param[i] = string.Empty;
            }

            // Same all-properties notification as in Update, so bound views show the cleared
            // values at once.
            OnPropertyChanged("");
        }
    }
}
