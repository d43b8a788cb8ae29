/*
 * Decodes a register snapshot from a radon and formaldehyde air tester into numbers and display
 * texts. Update first reads two unit-selection registers, which fix the scale factor, unit text
 * and composite format string. These are shared by every radon or formaldehyde value formatted
 * later in the same call. It then reads analog outputs, measurements, alarm and warm-up bits,
 * calibration and alarm settings, output setup and sensor life counters. Setting texts that treat
 * a raw zero as off use the text Res2Str returns for "unused", as do the count, days and year
 * suffixes. Init clears everything to NaN, false, zero or empty, and both methods end with a
 * single change notification because the setters raise none.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// ST_BEMS_RF_01_V101 저장소 에어테스터기
    /// </summary>
    public class DV_ST_RF_01_V101Model : DetailViewModelBase
    {
        /*1. 대기 직독 장비 에어박스 통신 리스트
        운전상태 [AO1,AO2][라돈 10bgm 이하] [라돈 10~70] [라돈 70~120] [라돈 120 이상] [라돈 교정] [폼알데히드 동등]:*/

        private double _ao1;
        /// <summary>
        /// Raw register 223 times 0.1 after Update, and NaN after Init.
        /// </summary>
        public double AO1
        {
            get { return _ao1; }
            set { _ao1 = value; }
        }

        private double _ao2;
        public double AO2
        {
            get { return _ao2; }
            set { _ao2 = value; }
        }

        /// <summary>
        /// Scaled radon reading from register 225, whose scale and unit follow register 236.
        /// </summary>
        private double _radon;
        public double Radon
        {
            get { return _radon; }
            set { _radon = value; }
        }

        private double _formaldehyde;
        public double Formaldehyde
        {
            get { return _formaldehyde; }
            set { _formaldehyde = value; }
        }

        /// <summary>
        /// Formatted radon text with unit, empty after Init until the next Update.
        /// </summary>
        private string _strRadon;
        public string StrRadon
        {
            get { return _strRadon; }
            set { _strRadon = value; }
        }

        private string _strFormaldehyde;
        public string StrFormaldehyde
        {
            get { return _strFormaldehyde; }
            set { _strFormaldehyde = value; }
        }


        /*2. 대기 직독 장비 에어박스 통신 리스트
          운전상태 [라돈 센서고장 경보][라돈 통신고장 경보][폼알데히드 센서고장 경보][폼알데히드 통신고장 경보][라돈 하한값 경보] [라돈 상한값 경보] [폼알데히드 상한값 경보][폼알데히드 하한값 경보] [라돈 센서교체 경보] [폼알데히드 센서교체 경보] [시계고장 경보][EEPROM 경보][폼알데히드 기동모드 경보]:*/
        #region 변수
            private bool _alarm_radonSensor;
            /// <summary>
            /// Flags taken from register 227 bits 0 to 12, in declaration order, starting with this
            /// one at bit 0.
            /// </summary>
            public bool Alarm_RadonSensor
            {
                get { return _alarm_radonSensor; }
                set { _alarm_radonSensor = value; }
            }

            private bool _alarm_radonComm;
            public bool Alarm_RadonComm
            {
                get { return _alarm_radonComm; }
                set { _alarm_radonComm = value; }
            }

            private bool _alarm_formaldehydeSensor;
            public bool Alarm_FormaldehydeSensor
            {
                get { return _alarm_formaldehydeSensor; }
                set { _alarm_formaldehydeSensor = value; }
            }

            private bool _alarm_formaldehydeComm;
            public bool Alarm_FormaldehydeComm
            {
                get { return _alarm_formaldehydeComm; }
                set { _alarm_formaldehydeComm = value; }
            }

            private bool _alarm_radonLow;
            public bool Alarm_RadonLow
            {
                get { return _alarm_radonLow; }
                set { _alarm_radonLow = value; }
            }

            private bool _alarm_radonHigh;
            public bool Alarm_RadonHigh
            {
                get { return _alarm_radonHigh; }
                set { _alarm_radonHigh = value; }
            }

            private bool _alarm_formaldehydeLow;
            public bool Alarm_FormaldehydeLow
            {
                get { return _alarm_formaldehydeLow; }
                set { _alarm_formaldehydeLow = value; }
            }

            private bool _alarm_formaldehydeHigh;
            public bool Alarm_FormaldehydeHigh
            {
                get { return _alarm_formaldehydeHigh; }
                set { _alarm_formaldehydeHigh = value; }
            }

            private bool _alarm_radonExpired;
            public bool Alarm_RadonExpired
            {
                get { return _alarm_radonExpired; }
                set { _alarm_radonExpired = value; }
            }

            private bool _alarm_formaldehydeExpired;
            public bool Alarm_FormaldehydeExpired
            {
                get { return _alarm_formaldehydeExpired; }
                set { _alarm_formaldehydeExpired = value; }
            }

            private bool _alarm_rtc;
            public bool Alarm_RTC
            {
                get { return _alarm_rtc; }
                set { _alarm_rtc = value; }
            }

            private bool _alarm_eeprom;
            public bool Alarm_EEPROM
            {
                get { return _alarm_eeprom; }
                set { _alarm_eeprom = value; }
            }

            private bool _alarm_formaldehydeStartTemp;
            public bool Alarm_FormaldehydeStartTemp
            {
                get { return _alarm_formaldehydeStartTemp; }
                set { _alarm_formaldehydeStartTemp = value; }
            }
        #endregion


        /*3. 대기 직독 장비 에어박스 통신 리스트
          운전상태 [AO1 제어장비 종류][AO2 제어장비 종류]:*/
        #region 변수
            private bool _system_radonWarmup;
            /// <summary>
            /// Bits 6 and 7 of register 229, for radon and formaldehyde respectively.
            /// </summary>
            public bool System_RadonWarmup
            {
                get { return _system_radonWarmup; }
                set { _system_radonWarmup = value; }
            }

            private bool _system_formaldehydeWarmup;
            public bool System_FormaldehydeWarmup
            {
                get { return _system_formaldehydeWarmup; }
                set { _system_formaldehydeWarmup = value; }
            }
        #endregion

        #region 측정값

            /// <summary>
            /// Raw value of register 235 followed by the "count" suffix text.
            /// </summary>
            private string _sampling;
            public string Sampling
            {
                get { return _sampling; }
                set { _sampling = value; }
            }


            private string _radonUnit;
            public string RadonUnit
            {
                get { return _radonUnit; }
                set { _radonUnit = value; }
            }

            /// <summary>
            /// Factor applied to raw radon register words, which Update sets to 0.1 or 1 according
            /// to register 236.
            /// </summary>
            private double _radonMultiply;
            public double RadonMultiply
            {
                get { return _radonMultiply; }
                set { _radonMultiply = value; }
            }

            /// <summary>
            /// In every branch of Update this is the reciprocal of RadonMultiply: 10 for 0.1 and 1
            /// for 1.
            /// </summary>
            private double _radonSetMultiply;
            public double RadonSetMultiply
            {
                get { return _radonSetMultiply; }
                set { _radonSetMultiply = value; }
            }

            /// <summary>
            /// Composite format whose {0} takes the scaled value and {1} the unit text, so
            /// "{0:F1}{1}" turns 2.5 and "pCi/L" into "2.5pCi/L".
            /// </summary>
            private string _radonMultiplyStringConvert;
            public string RadonMultiplyStringConvert
            {
                get { return _radonMultiplyStringConvert; }
                set { _radonMultiplyStringConvert = value; }
            }


            private string _formaldehydeUnit;
            public string FormaldehydeUnit
            {
                get { return _formaldehydeUnit; }
                set { _formaldehydeUnit = value; }
            }

            /// <summary>
            /// Factor for raw formaldehyde words, which is 0.1, 0.0001 or 1 depending on register
            /// 237.
            /// </summary>
            private double _formaldehydeMultiply;
            public double FormaldehydeMultiply
            {
                get { return _formaldehydeMultiply; }
                set { _formaldehydeMultiply = value; }
            }
            
            /// <summary>
            /// Reciprocal of FormaldehydeMultiply in each branch of Update: 10, 10000 or 1.
            /// </summary>
            private double _formaldehydeSetMultiply;
            public double FormaldehydeSetMultiply
            {
                get { return _formaldehydeSetMultiply; }
                set { _formaldehydeSetMultiply = value; }
            }
            
            private string _formaldehydeMultiplyStringConvert;
            public string FormaldehydeMultiplyStringConvert
            {
                get { return _formaldehydeMultiplyStringConvert; }
                set { _formaldehydeMultiplyStringConvert = value; }
            }
        #endregion

        #region 설정값
            
            private string _radonCal;
            public string RadonCal
            {
                get { return _radonCal; }
                set { _radonCal = value; }
            }
            
            private string _formaldehydeCal;
            public string FormaldehydeCal
            {
                get { return _formaldehydeCal; }
                set { _formaldehydeCal = value; }
            }
            
            private string _radonGradientCal;
            public string RadonGradientCal
            {
                get { return _radonGradientCal; }
                set { _radonGradientCal = value; }
            }
            
            private string _formaldehydeGradientCal;
            public string FormaldehydeGradientCal
            {
                get { return _formaldehydeGradientCal; }
                set { _formaldehydeGradientCal = value; }
            }
            
            /// <summary>
            /// Alarm limit texts hold either the "unused" text for a raw 0, or a value scaled and
            /// suffixed like the live reading.
            /// </summary>
            private string _radonLowAlarm;
            public string RadonLowAlarm
            {
                get { return _radonLowAlarm; }
                set { _radonLowAlarm = value; }
            }

            private string _radonHighAlarm;
            public string RadonHighAlarm
            {
                get { return _radonHighAlarm; }
                set { _radonHighAlarm = value; }
            }
            
            private string _formaldehydeLowAlarm;
            public string FormaldehydeLowAlarm
            {
                get { return _formaldehydeLowAlarm; }
                set { _formaldehydeLowAlarm = value; }
            }
            
            private string _formaldehydeHighAlarm;
            public string FormaldehydeHighAlarm
            {
                get { return _formaldehydeHighAlarm; }
                set { _formaldehydeHighAlarm = value; }
            }
            
            /// <summary>
            /// Record texts are always a scaled value with unit, even for a raw 0.
            /// </summary>
            private string _radonRecordLow;
            public string RadonRecordLow
            {
                get { return _radonRecordLow; }
                set { _radonRecordLow = value; }
            }
            
            private string _radonRecordHigh;
            public string RadonRecordHigh
            {
                get { return _radonRecordHigh; }
                set { _radonRecordHigh = value; }
            }
            
            private string _formaldehydeRecordLow;
            public string FormaldehydeRecordLow
            {
                get { return _formaldehydeRecordLow; }
                set { _formaldehydeRecordLow = value; }
            }
            
            private string _formaldehydeRecordHigh;
            public string FormaldehydeRecordHigh
            {
                get { return _formaldehydeRecordHigh; }
                set { _formaldehydeRecordHigh = value; }
            }

            /// <summary>
            /// Text for registers 251 and 252: a Res2Str text for the values 0 to 2, or "unknown"
            /// for anything else.
            /// </summary>
            private string _ao1ControlType;
            public string AO1_ControlType
            {
                get { return _ao1ControlType; }
                set { _ao1ControlType = value; }
            }

            private string _ao2ControlType;
            public string AO2_ControlType
            {
                get { return _ao2ControlType; }
                set { _ao2ControlType = value; }
            }
            
            /// <summary>
            /// Voltage texts from registers 253 to 256, each with one decimal and a V suffix.
            /// </summary>
            private string _lowVoltageAO1;
            public string AO1_LowVoltage
            {
                get { return _lowVoltageAO1; }
                set { _lowVoltageAO1 = value; }
            }

            private string _lowVoltageAO2;
            public string AO2_LowVoltage
            {
                get { return _lowVoltageAO2; }
                set { _lowVoltageAO2 = value; }
            }

            private string _highVoltageAO1;
            public string AO1_HighVoltage
            {
                get { return _highVoltageAO1; }
                set { _highVoltageAO1 = value; }
            }

            private string _highVoltageAO2;
            public string AO2_HighVoltage
            {
                get { return _highVoltageAO2; }
                set { _highVoltageAO2 = value; }
            }
            
            /// <summary>
            /// Day-count text from registers 257 and 258, or the "unused" text for 0.
            /// </summary>
            private string _radonSensorUsageTime;
            public string RadonSensorUsageTime
            {
                get { return _radonSensorUsageTime; }
                set { _radonSensorUsageTime = value; }
            }
            
            private string _formaldehydeSensorUsageTime;
            public string FormaldehydeSensorUsageTime
            {
                get { return _formaldehydeSensorUsageTime; }
                set { _formaldehydeSensorUsageTime = value; }
            }

            /// <summary>
            /// Year-count text from registers 259 and 260, or the "unused" text for 0.
            /// </summary>
            private string _radonSensorReplacementCycle;
            public string RadonSensorReplacementCycle
            {
                get { return _radonSensorReplacementCycle; }
                set { _radonSensorReplacementCycle = value; }
            }
            
            private string _formaldehydeSensorReplacementCycle;
            public string FormaldehydeSensorReplacementCycle
            {
                get { return _formaldehydeSensorReplacementCycle; }
                set { _formaldehydeSensorReplacementCycle = value; }
            }
        #endregion

        #region Function

        /// <summary>
        /// 장비 업데이트
        /// </summary>
        /// <param name="data"></param>
        public void Update(byte[] data)
        {
            // A null or empty buffer returns before any property changes, so the previous values
            // stay and no notification is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            // temp is reused for each register read, and strTemp carries only the control-type
            // text. The two unit blocks below must run before any radon or formaldehyde value is
            // formatted, because the later lines read the multiply and format properties those
            // blocks set, and after Init those are 0 and empty.
            int temp = 0; string strTemp = string.Empty;

            //236 = 0b_1111_1111_1111_1111           
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // Only 0 selects pCi/L with one decimal, and every other value selects Bq/㎥ unscaled.
            // For example, raw radon 25 gives 2.5 and "2.5pCi/L" in pCi mode, or 25 and "25Bq/㎥"
            // otherwise.
            if (temp == 0)
            {
                RadonUnit = "pCi/L";
                RadonMultiply = 0.1d;
                RadonSetMultiply = 10d;
                RadonMultiplyStringConvert = "{0:F1}{1}";
            }
            else
            {
                RadonUnit = "Bq/㎥";
                RadonMultiply = 1d;
                RadonSetMultiply = 1d;
                RadonMultiplyStringConvert = "{0}{1}";
            }

            //237 = 0b_1111_1111_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // There are three cases: 0 gives ㎍/㎥ at 0.1 with one decimal, 1 gives ㎎/㎥ at 0.0001
            // with four decimals, and anything else gives ppb unscaled. For example, raw 123
            // becomes "12.3㎍/㎥", "0.0123㎎/㎥" or "123ppb".
            if (temp == 0)
            {
                FormaldehydeUnit = "㎍/㎥";
                FormaldehydeMultiply = 0.1d;
                FormaldehydeSetMultiply = 10d;
                FormaldehydeMultiplyStringConvert = "{0:F1}{1}";
            }
            else if (temp == 1)
            {
                FormaldehydeUnit = "㎎/㎥";
                FormaldehydeMultiply = 0.0001d;
                FormaldehydeSetMultiply = 10000d;
                FormaldehydeMultiplyStringConvert = "{0:F4}{1}";
            }
            else
            {
                FormaldehydeUnit = "ppb";
                FormaldehydeMultiply = 1d;
                FormaldehydeSetMultiply = 1d;
                FormaldehydeMultiplyStringConvert = "{0}{1}";
            }


            //운전상태,제어량
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            // Analog outputs are raw words times 0.1, so 45 becomes 4.5. This scale does not
            // depend on the unit registers.
            AO1 = temp * 0.1d;

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            AO2 = temp * 0.1d;


            //측정라돈,측정폼알데히드
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            // Radon keeps the scaled number for numeric use while StrRadon adds the unit, and both
            // depend on the unit block above.
            Radon = temp * RadonMultiply;
            StrRadon = string.Format(RadonMultiplyStringConvert, Radon, RadonUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            // Formaldehyde follows the same pattern with the factor chosen from register 237, so
            // in ㎎/㎥ mode raw 5 yields 0.0005 and "0.0005㎎/㎥".
            Formaldehyde = temp * FormaldehydeMultiply;
            StrFormaldehyde = string.Format(FormaldehydeMultiplyStringConvert, Formaldehyde, FormaldehydeUnit);


            //운전모드+[라돈 센서고장]:
            //운전모드+[라돈 통신고장]:
            //운전모드+[폼알데히드 센서고장]:
            //운전모드+[폼알데히드 통신고장]:
            //운전모드+[라돈 하한값]:
            //운전모드+[라돈 상한값]:
            //운전모드+[폼알데히드 하한값]:
            //운전모드+[폼알데히드 상한값]:
            //운전모드+[라돈 센서교체 경보]:
            //운전모드+[폼알데히드 센서교체 경보]:
            //운전모드+[시계고장 경보]:
            //운전모드+[EEPROM 경보]:
            //운전모드+[폼알데히드 기동모드 진입 완료]:

            //227 = 0b_0001_1111_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 227);            
            // Bits 0 to 12 of register 227 each map to one flag in order, and bits 13 to 15 are
            // not read. For example, a word of 0x0011 sets only Alarm_RadonSensor and
            // Alarm_RadonLow.
            Alarm_RadonSensor = ((temp >> 0) & 0x01) > 0;
            Alarm_RadonComm = ((temp >> 1) & 0x01) > 0;
            Alarm_FormaldehydeSensor = ((temp >> 2) & 0x01) > 0;
            Alarm_FormaldehydeComm = ((temp >> 3) & 0x01) > 0;
            Alarm_RadonLow = ((temp >> 4) & 0x01) > 0;
            Alarm_RadonHigh = ((temp >> 5) & 0x01) > 0;
            Alarm_FormaldehydeLow = ((temp >> 6) & 0x01) > 0;
            Alarm_FormaldehydeHigh = ((temp >> 7) & 0x01) > 0;
            Alarm_RadonExpired = ((temp >> 8) & 0x01) > 0;
            Alarm_FormaldehydeExpired = ((temp >> 9) & 0x01) > 0;
            Alarm_RTC = ((temp >> 10) & 0x01) > 0;
            Alarm_EEPROM = ((temp >> 11) & 0x01) > 0;
            Alarm_FormaldehydeStartTemp = ((temp >> 12) & 0x01) > 0;

            // Only bits 6 and 7 of register 229 are read here.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            System_RadonWarmup = ((temp >> 6) & 0x01) > 0;
            System_FormaldehydeWarmup = ((temp >> 7) & 0x01) > 0;


            // sampling time
            //235 = 0b_1111_1111_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            // The raw count is followed by the text Res2Str returns for "count", so 30 becomes
            // "30" plus that text.
            Sampling = string.Format("{0}{1}", temp, Res2Str("count"));


            //설정값
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            // Calibration values reuse the unit scale and format of the live reading, so raw 25 in
            // pCi mode reads "2.5pCi/L".
            RadonCal = string.Format(RadonMultiplyStringConvert, temp * RadonMultiply, RadonUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            // Formaldehyde calibration uses register 237's scale, so raw 80 in ㎍/㎥ mode reads
            // "8.0㎍/㎥".
            FormaldehydeCal = string.Format(FormaldehydeMultiplyStringConvert, temp * FormaldehydeMultiply, FormaldehydeUnit);
            
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            // Gradient calibrations are raw words times 0.01 with two decimals, so 10025 becomes
            // "100.25%". The unit registers do not affect them.
            RadonGradientCal = string.Format("{0:F2}%", temp * 0.01d);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            FormaldehydeGradientCal = string.Format("{0:F2}%", temp * 0.01d);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            // A raw 0 shows the "unused" text, and any other value is scaled and suffixed like the
            // radon reading.
            if (temp == 0) RadonLowAlarm = Res2Str("unused");
            else RadonLowAlarm = string.Format(RadonMultiplyStringConvert, temp * RadonMultiply, RadonUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            if (temp == 0) RadonHighAlarm = Res2Str("unused");
            else RadonHighAlarm = string.Format(RadonMultiplyStringConvert, temp * RadonMultiply, RadonUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            // Formaldehyde limits follow the same zero rule, using the formaldehyde scale and
            // unit.
            if (temp == 0) FormaldehydeLowAlarm = Res2Str("unused");
            else FormaldehydeLowAlarm = string.Format(FormaldehydeMultiplyStringConvert, temp * FormaldehydeMultiply, FormaldehydeUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            if (temp == 0) FormaldehydeHighAlarm = Res2Str("unused");
            else FormaldehydeHighAlarm = string.Format(FormaldehydeMultiplyStringConvert, temp * FormaldehydeMultiply, FormaldehydeUnit);

            // Registers 247 to 250 are read here and formatted without the zero check, so a
            // 0 shows as a zero value in these texts.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            // Record extremes reuse the current unit scale, so raw 250 in Bq mode reads "250Bq/㎥".
            RadonRecordLow = string.Format(RadonMultiplyStringConvert, temp * RadonMultiply, RadonUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            RadonRecordHigh = string.Format(RadonMultiplyStringConvert, temp * RadonMultiply, RadonUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            FormaldehydeRecordLow = string.Format(FormaldehydeMultiplyStringConvert, temp * FormaldehydeMultiply, FormaldehydeUnit);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            FormaldehydeRecordHigh = string.Format(FormaldehydeMultiplyStringConvert, temp * FormaldehydeMultiply, FormaldehydeUnit);


            //AO1 제어장비 종류
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            // Values 0, 1 and 2 map to Res2Str texts, and any other value shows the literal
            // "unknown", which is not passed through Res2Str.
            if (temp == 0) strTemp = Res2Str("unused");
            else if (temp == 1) strTemp = Res2Str("radon");
            else if (temp == 2) strTemp = Res2Str("formaldehyde");
            else strTemp = "unknown";
            // Each branch above assigns strTemp, so no text from an earlier register carries over
            // to this property or to AO2's.
            AO1_ControlType = strTemp;

            // AO2 제어장비 종류
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            if (temp == 0) strTemp = Res2Str("unused");
            else if (temp == 1) strTemp = Res2Str("radon");
            else if (temp == 2) strTemp = Res2Str("formaldehyde");
            else strTemp = "unknown";
            AO2_ControlType = strTemp;


            //AO1 최저전압
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // Voltages are raw words times 0.1 with one decimal, so 100 becomes "10.0V".
            AO1_LowVoltage = string.Format("{0:F1}V", temp * 0.1d);
            
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            AO2_LowVoltage = string.Format("{0:F1}V", temp * 0.1d);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            AO1_HighVoltage = string.Format("{0:F1}V", temp * 0.1d);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            AO2_HighVoltage = string.Format("{0:F1}V", temp * 0.1d);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            // Zero shows the "unused" text, and otherwise the raw count is joined with the "days"
            // text.
            if (temp == 0) RadonSensorUsageTime = Res2Str("unused");
            else RadonSensorUsageTime = string.Format("{0}{1}", temp, Res2Str("days"));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (temp == 0) FormaldehydeSensorUsageTime = Res2Str("unused");
            else FormaldehydeSensorUsageTime = string.Format("{0}{1}", temp, Res2Str("days"));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            // The replacement cycles use the "year" text the same way, so a raw 3 reads as "3"
            // followed by that text.
            if (temp == 0) RadonSensorReplacementCycle = Res2Str("unused");
            else RadonSensorReplacementCycle = string.Format("{0}{1}", temp, Res2Str("year"));
            
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            if (temp == 0) FormaldehydeSensorReplacementCycle = Res2Str("unused");
            else FormaldehydeSensorReplacementCycle = string.Format("{0}{1}", temp, Res2Str("year"));

            // Raised once after every property has been assigned, so a bound view refreshes once
            // with values that all come from the same buffer.
            OnPropertyChanged("");
        }

        public void Init()
        {
            // Numeric readings reset to NaN rather than 0, so a cleared reading can be told apart
            // from a measured zero.
            AO1 = Double.NaN;
            AO2 = Double.NaN;
            Radon = Double.NaN;
            Formaldehyde = Double.NaN;
            StrRadon = string.Empty;
            StrFormaldehyde = string.Empty;
            // These chained assignments set every alarm and warm-up flag to false.
            Alarm_RadonSensor = Alarm_RadonComm = Alarm_FormaldehydeSensor = Alarm_FormaldehydeComm = false;
            Alarm_RadonLow = Alarm_RadonHigh = Alarm_FormaldehydeLow = Alarm_FormaldehydeHigh = false;
            Alarm_RadonExpired = Alarm_FormaldehydeExpired = Alarm_RTC = Alarm_EEPROM = Alarm_FormaldehydeStartTemp = false;
            System_RadonWarmup = System_FormaldehydeWarmup = false;

            Sampling = string.Empty;
            RadonUnit = string.Empty;
            // Multipliers return to 0 and format strings to empty. Update always rewrites them
            // before formatting, so these reset values are seen only through the properties
            // themselves.
            RadonMultiply = 0d;
            RadonSetMultiply = 0d;
            RadonMultiplyStringConvert = string.Empty;
            FormaldehydeUnit = string.Empty;
            FormaldehydeMultiply = 0d;
            FormaldehydeSetMultiply = 0d;
            FormaldehydeMultiplyStringConvert = string.Empty;
            RadonCal = string.Empty;
            FormaldehydeCal = string.Empty;
            RadonGradientCal = string.Empty;
            FormaldehydeGradientCal = string.Empty;
            RadonLowAlarm = string.Empty;
            RadonHighAlarm = string.Empty;
            FormaldehydeLowAlarm = string.Empty;
            FormaldehydeHighAlarm = string.Empty;
            RadonRecordLow = string.Empty;
            RadonRecordHigh = string.Empty;
            FormaldehydeRecordLow = string.Empty;
            FormaldehydeRecordHigh = string.Empty;
            AO1_ControlType = string.Empty;
            AO2_ControlType = string.Empty;
            AO1_LowVoltage = string.Empty;
            AO2_LowVoltage = string.Empty;
            AO1_HighVoltage = string.Empty;
            AO2_HighVoltage = string.Empty;
            RadonSensorUsageTime = string.Empty;
            FormaldehydeSensorUsageTime = string.Empty;
            RadonSensorReplacementCycle = string.Empty;
            FormaldehydeSensorReplacementCycle = string.Empty;
            // Raises the same single notification as Update, after every field has been cleared.
            OnPropertyChanged("");
        }
        #endregion
    }
}
