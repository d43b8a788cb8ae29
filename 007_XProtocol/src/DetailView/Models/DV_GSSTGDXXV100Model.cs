/*
 * Decodes a block of device register values into display state for a gas, TVOC and
 * temperature/humidity monitor, holding each reading both as a scaled number and as a formatted
 * string with its unit. Update reads each value by index through Util.CalAddress helpers. It first
 * fixes the gas scale and format from the sensor-type register, then decodes bit-packed alarm and
 * status words, live readings, correction values, alarm thresholds, analog-output settings and
 * recorded min/max values. Init clears every property to empty text, false, NaN or zero. Both
 * methods assign through plain setters and then raise one change notification with an empty name,
 * so listeners hear of the new values once per call.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Every property is a plain get/set pair that raises no notification of its own, so changes
    /// made outside Update and Init reach no listener unless the caller notifies.
    /// </summary>
    public class DV_GSSTGDXXV100Model : DetailViewModelBase
    {
        /// <summary>
        /// Set from bit 0 of the word at index 207 in Update.
        /// </summary>
        private bool _outputAlarm;
        /// <summary>
        /// The four d-prefixed doubles hold the numeric readings next to their formatted strings;
        /// Init sets them to NaN so a cleared reading cannot be mistaken for a real zero.
        /// </summary>
        private double _dCurrentGas;
        private double _dCurrentTVOC;
        private double _dCurrentTemp;
        private double _dCurrentHumi;
        /// <summary>
        /// Formatted counterparts of the numeric readings, each with its unit suffix appended.
        /// </summary>
        private string _currentGas;
        private string _currentTVOC;
        private string _currentTemp;
        private string _currentHumi;
        /// <summary>
        /// Alarm flags, each taken from one bit of the word at index 226.
        /// </summary>
        private bool _alarmGasSensorcomm;
        private bool _alarmTVOCSensorcomm;
        private bool _alarmTempHumiSensorcomm;
        private bool _alarmGasHigh;
        private bool _alarmTVOCHigh;
        private bool _alarmTempHigh;
        private bool _alarmHumiHigh;
        private bool _alarmGasSensorexpire;
        private bool _alarmTVOCSensorexpire;
        private bool _alarmTempHumiSensorexpire;
        private bool _alarmRTC;
        /// <summary>
        /// Status flags from bits 5, 6 and 7 of the word at index 228.
        /// </summary>
        private bool _systemGasState;
        private bool _systemTVOCState;
        private bool _systemTempHumiState;
        /// <summary>
        /// These texts come from small enumerated codes, and an unrecognised code leaves the
        /// earlier text in place.
        /// </summary>
        private string _alarmOutput;
        private string _gasSensorType;
        private string _additionalsensor;
        private string _tvocUnit;
        /// <summary>
        /// Correction, threshold, analog-output and recorded min/max settings are kept only as
        /// formatted text, with no numeric copy.
        /// </summary>
        private string _gasCor;
        private string _tvocCor;
        private string _tempCor;
        private string _humiCor;
        private string _gasTiltCor;
        private string _tvocTiltCor;
        private string _tempTiltCor;
        private string _humiTiltCor;
        private string _gasHighAlarm;
        private string _tvocHighAlarm;
        private string _tempHighAlarm;
        private string _humiHighAlarm;
        private string _ao1ControlType;
        private string _ao2ControlType;
        private string _ao1LowVoltage;
        private string _ao2LowVoltage;
        private string _ao1HighVoltage;
        private string _ao2HighVoltage;
        private string _gasRecordLow;
        private string _gasRecordHigh;
        private string _tvocRecordLow;
        private string _tvocRecordHigh;
        private string _tempRecordLow;
        private string _tempRecordHigh;
        private string _humiRecordLow;
        private string _humiRecordHigh;
        private string _currentAO1;
        private string _currentAO2;
        /// <summary>
        /// After a recognised additional-sensor code, at most one of these two is true.
        /// </summary>
        private bool _visibleTVOCSensor;
        private bool _visibleTempHumiSensor;
        /// <summary>
        /// Gas scale factor and format string are set together from the sensor-type code, and every
        /// gas text in Update depends on both.
        /// </summary>
        private double _gasMultiply;
        /// <summary>
        /// In each of the three recognised sensor cases this is the reciprocal of GasMultiply, for
        /// example 10 when GasMultiply is 0.1.
        /// </summary>
        private double _gasSetMultiply;
        /// <summary>
        /// Format with two slots, the scaled value and a unit suffix, whose decimal places match
        /// the step of GasMultiply.
        /// </summary>
        private string _gasMultiplyStringConvert;

        public bool OutputAlarm
        {
            get
            {
                return this._outputAlarm;
            }
            set
            {
                this._outputAlarm = value;
            }
        }
        /// <summary>
        /// Numeric gas reading, already multiplied by GasMultiply.
        /// </summary>
        public double dCurrentGas
        {
            get
            {
                return this._dCurrentGas;
            }
            set
            {
                this._dCurrentGas = value;
            }
        }
        /// <summary>
        /// Holds the TVOC value as returned by the 32-bit helper, with no scaling.
        /// </summary>
        public double dCurrentTVOC
        {
            get
            {
                return this._dCurrentTVOC;
            }
            set
            {
                this._dCurrentTVOC = value;
            }
        }
        public double dCurrentTemp
        {
            get
            {
                return this._dCurrentTemp;
            }
            set
            {
                this._dCurrentTemp = value;
            }
        }
        public double dCurrentHumi
        {
            get
            {
                return this._dCurrentHumi;
            }
            set
            {
                this._dCurrentHumi = value;
            }
        }
        public string CurrentGas
        {
            get
            {
                return this._currentGas;
            }
            set
            {
                this._currentGas = value;
            }
        }
        public string CurrentTVOC
        {
            get
            {
                return this._currentTVOC;
            }
            set
            {
                this._currentTVOC = value;
            }
        }
        public string CurrentTemp
        {
            get
            {
                return this._currentTemp;
            }
            set
            {
                this._currentTemp = value;
            }
        }
        public string CurrentHumi
        {
            get
            {
                return this._currentHumi;
            }
            set
            {
                this._currentHumi = value;
            }
        }
        public bool Alarm_GasSensorcomm
        {
            get
            {
                return this._alarmGasSensorcomm;
            }
            set
            {
                this._alarmGasSensorcomm = value;
            }
        }
        public bool Alarm_TVOCSensorcomm
        {
            get
            {
                return this._alarmTVOCSensorcomm;
            }
            set
            {
                this._alarmTVOCSensorcomm = value;
            }
        }
        public bool Alarm_TempHumiSensorcomm
        {
            get
            {
                return this._alarmTempHumiSensorcomm;
            }
            set
            {
                this._alarmTempHumiSensorcomm = value;
            }
        }
        public bool Alarm_GasHigh
        {
            get
            {
                return this._alarmGasHigh;
            }
            set
            {
                this._alarmGasHigh = value;
            }
        }
        public bool Alarm_TVOCHigh
        {
            get
            {
                return this._alarmTVOCHigh;
            }
            set
            {
                this._alarmTVOCHigh = value;
            }
        }
        public bool Alarm_TempHigh
        {
            get
            {
                return this._alarmTempHigh;
            }
            set
            {
                this._alarmTempHigh = value;
            }
        }
        public bool Alarm_HumiHigh
        {
            get
            {
                return this._alarmHumiHigh;
            }
            set
            {
                this._alarmHumiHigh = value;
            }
        }
        public bool Alarm_GasSensorexpire
        {
            get
            {
                return this._alarmGasSensorexpire;
            }
            set
            {
                this._alarmGasSensorexpire = value;
            }
        }
        public bool Alarm_TVOCSensorexpire
        {
            get
            {
                return this._alarmTVOCSensorexpire;
            }
            set
            {
                this._alarmTVOCSensorexpire = value;
            }
        }
        public bool Alarm_TempHumiSensorexpire
        {
            get
            {
                return this._alarmTempHumiSensorexpire;
            }
            set
            {
                this._alarmTempHumiSensorexpire = value;
            }
        }
        /// <summary>
        /// Bit 10 of the alarm word; unlike the sensor alarms it has no matching status flag.
        /// </summary>
        public bool Alarm_RTC
        {
            get
            {
                return this._alarmRTC;
            }
            set
            {
                this._alarmRTC = value;
            }
        }
        public bool System_GasState
        {
            get
            {
                return this._systemGasState;
            }
            set
            {
                this._systemGasState = value;
            }
        }
        public bool System_TVOCState
        {
            get
            {
                return this._systemTVOCState;
            }
            set
            {
                this._systemTVOCState = value;
            }
        }
        public bool System_TempHumiState
        {
            get
            {
                return this._systemTempHumiState;
            }
            set
            {
                this._systemTempHumiState = value;
            }
        }
        public string AlarmOutput
        {
            get
            {
                return this._alarmOutput;
            }
            set
            {
                this._alarmOutput = value;
            }
        }
        public string GasSensorType
        {
            get
            {
                return this._gasSensorType;
            }
            set
            {
                this._gasSensorType = value;
            }
        }
        public string Additionalsensor
        {
            get
            {
                return this._additionalsensor;
            }
            set
            {
                this._additionalsensor = value;
            }
        }
        public string TVOCUnit
        {
            get
            {
                return this._tvocUnit;
            }
            set
            {
                this._tvocUnit = value;
            }
        }
        public string GasCor
        {
            get
            {
                return this._gasCor;
            }
            set
            {
                this._gasCor = value;
            }
        }
        public string TVOCCor
        {
            get
            {
                return this._tvocCor;
            }
            set
            {
                this._tvocCor = value;
            }
        }
        public string TempCor
        {
            get
            {
                return this._tempCor;
            }
            set
            {
                this._tempCor = value;
            }
        }
        public string HumiCor
        {
            get
            {
                return this._humiCor;
            }
            set
            {
                this._humiCor = value;
            }
        }
        public string GasTiltCor
        {
            get
            {
                return this._gasTiltCor;
            }
            set
            {
                this._gasTiltCor = value;
            }
        }
        public string TVOCTiltCor
        {
            get
            {
                return this._tvocTiltCor;
            }
            set
            {
                this._tvocTiltCor = value;
            }
        }
        public string TempTiltCor
        {
            get
            {
                return this._tempTiltCor;
            }
            set
            {
                this._tempTiltCor = value;
            }
        }
        public string HumiTiltCor
        {
            get
            {
                return this._humiTiltCor;
            }
            set
            {
                this._humiTiltCor = value;
            }
        }
        public string GasHighAlarm
        {
            get
            {
                return this._gasHighAlarm;
            }
            set
            {
                this._gasHighAlarm = value;
            }
        }
        public string TVOCHighAlarm
        {
            get
            {
                return this._tvocHighAlarm;
            }
            set
            {
                this._tvocHighAlarm = value;
            }
        }
        public string TempHighAlarm
        {
            get
            {
                return this._tempHighAlarm;
            }
            set
            {
                this._tempHighAlarm = value;
            }
        }
        public string HumiHighAlarm
        {
            get
            {
                return this._humiHighAlarm;
            }
            set
            {
                this._humiHighAlarm = value;
            }
        }
        public string AO1ControlType
        {
            get
            {
                return this._ao1ControlType;
            }
            set
            {
                this._ao1ControlType = value;
            }
        }
        public string AO2ControlType
        {
            get
            {
                return this._ao2ControlType;
            }
            set
            {
                this._ao2ControlType = value;
            }
        }
        public string AO1LowVoltage
        {
            get
            {
                return this._ao1LowVoltage;
            }
            set
            {
                this._ao1LowVoltage = value;
            }
        }
        public string AO2LowVoltage
        {
            get
            {
                return this._ao2LowVoltage;
            }
            set
            {
                this._ao2LowVoltage = value;
            }
        }
        public string AO1HighVoltage
        {
            get
            {
                return this._ao1HighVoltage;
            }
            set
            {
                this._ao1HighVoltage = value;
            }
        }
        public string AO2HighVoltage
        {
            get
            {
                return this._ao2HighVoltage;
            }
            set
            {
                this._ao2HighVoltage = value;
            }
        }
        public string GasRecordLow
        {
            get
            {
                return this._gasRecordLow;
            }
            set
            {
                this._gasRecordLow = value;
            }
        }
        public string GasRecordHigh
        {
            get
            {
                return this._gasRecordHigh;
            }
            set
            {
                this._gasRecordHigh = value;
            }
        }
        public string TVOCRecordLow
        {
            get
            {
                return this._tvocRecordLow;
            }
            set
            {
                this._tvocRecordLow = value;
            }
        }
        public string TVOCRecordHigh
        {
            get
            {
                return this._tvocRecordHigh;
            }
            set
            {
                this._tvocRecordHigh = value;
            }
        }
        public string TempRecordLow
        {
            get
            {
                return this._tempRecordLow;
            }
            set
            {
                this._tempRecordLow = value;
            }
        }
        public string TempRecordHigh
        {
            get
            {
                return this._tempRecordHigh;
            }
            set
            {
                this._tempRecordHigh = value;
            }
        }
        public string HumiRecordLow
        {
            get
            {
                return this._humiRecordLow;
            }
            set
            {
                this._humiRecordLow = value;
            }
        }
        public string HumiRecordHigh
        {
            get
            {
                return this._humiRecordHigh;
            }
            set
            {
                this._humiRecordHigh = value;
            }
        }
        public string CurrentAO1
        {
            get
            {
                return this._currentAO1;
            }
            set
            {
                this._currentAO1 = value;
            }
        }
        public string CurrentAO2
        {
            get
            {
                return this._currentAO2;
            }
            set
            {
                this._currentAO2 = value;
            }
        }
        /// <summary>
        /// Changes only when the additional-sensor code is 0, 1 or 2.
        /// </summary>
        public bool VisibleTVOCSensor
        {
            get
            {
                return this._visibleTVOCSensor;
            }
            set
            {
                this._visibleTVOCSensor = value;
            }
        }
        public bool VisibleTempHumiSensor
        {
            get
            {
                return this._visibleTempHumiSensor;
            }
            set
            {
                this._visibleTempHumiSensor = value;
            }
        }
        public double GasMultiply
        {
            get
            {
                return this._gasMultiply;
            }
            set
            {
                this._gasMultiply = value;
            }
        }
        public double GasSetMultiply
        {
            get
            {
                return this._gasSetMultiply;
            }
            set
            {
                this._gasSetMultiply = value;
            }
        }
        /// <summary>
        /// Passed as the format argument to string.Format for every gas text; when it is empty, as
        /// after Init, those calls return an empty string.
        /// </summary>
        public string GasMultiplyStringConvert
        {
            get
            {
                return this._gasMultiplyStringConvert;
            }
            set
            {
                this._gasMultiplyStringConvert = value;
            }
        }
        /// <summary>
        /// Refreshes every property from a register snapshot; a null or empty array leaves all
        /// values as they were and raises no notification.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // One scratch variable reused for every read, so each block consumes it immediately
            // after assigning it.
            int work = 0;
            
            // The sensor type is decoded first because the gas reading, correction, threshold and
            // record values below are all scaled and formatted through GasMultiply and
            // GasMultiplyStringConvert. A code other than 0, 1 or 2 keeps the previous factor and
            // format, which after Init are 0 and an empty string.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            if(work == 0)
            {
                GasSensorType = "NH3";
                // Raw counts are tenths, so raw 125 gives 12.5 and the text "12.5ppm".
                GasMultiply = 0.1;
                GasSetMultiply = 10;
                GasMultiplyStringConvert = "{0:F1}{1}";
            }
            else if(work == 1)
            {
                GasSensorType = "H2S";
                // Raw counts are hundredths, so raw 1234 gives 12.34 and the text "12.34ppm".
                GasMultiply = 0.01;
                GasSetMultiply = 100;
                GasMultiplyStringConvert = "{0:F2}{1}";
            }
            else if(work == 2)
            {
                GasSensorType = "CO";
                // No scaling, and the plain {0} format prints the double as is, so raw 35 becomes
                // "35ppm".
                GasMultiply = 1;
                GasSetMultiply = 1;
                GasMultiplyStringConvert = "{0}{1}";
            }

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            // Only bit 0 of this word is used.
            OutputAlarm = ((work & 0x01) > 0); // 전체 출력 경보

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // Shift binds tighter than &, so each test reads as ((work >> n) & 1) > 0.
            System_GasState = ((work >> 5 & 0x01) > 0);     // 가스센서 상태
            System_TVOCState = ((work >> 6 & 0x01) > 0);    // 복합가스센서 상태
            System_TempHumiState = ((work >> 7 & 0x01) > 0);// 온습도센서 상태

            // Eleven flags are packed into bits 0 to 10. For example, a word of 0x0028 sets bits 3
            // and 5, so only Alarm_GasHigh and Alarm_TempHigh become true.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            Alarm_GasSensorcomm = ((work & 0x01) > 0);          // 가스센서통신	
            Alarm_TVOCSensorcomm = ((work >> 1 & 0x01) > 0);    // 복합가스센서통신	
            Alarm_TempHumiSensorcomm = ((work >> 2 & 0x01) > 0);// 온습도센서통신	
            Alarm_GasHigh = ((work >> 3 & 0x01) > 0);           // 가스경보
            Alarm_TVOCHigh = ((work >> 4 & 0x01) > 0);          // TVOC경보	
            Alarm_TempHigh = ((work >> 5 & 0x01) > 0);          // 온도경보
            Alarm_HumiHigh = ((work >> 6 & 0x01) > 0);          // 습도경보
            Alarm_GasSensorexpire = ((work >> 7 & 0x01) > 0);   // 가스센서수명경보
            Alarm_TVOCSensorexpire = ((work >> 8 & 0x01) > 0);  // 복합가스센서수명경보
            Alarm_TempHumiSensorexpire = ((work >> 9 & 0x01) > 0);// 온습도센서수명경보
            Alarm_RTC = ((work >> 10 & 0x01) > 0);

            // Output levels are tenths of a percent, so raw 567 gives "56.7%".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            CurrentAO1 = string.Format("{0:F1}%", work * 0.1);
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            CurrentAO2 = string.Format("{0:F1}%", work * 0.1);


            // The number and the text both use the current GasMultiply, so they always agree for
            // the same raw value.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 220);  // 가스
            dCurrentGas = work * GasMultiply;
            CurrentGas = string.Format(GasMultiplyStringConvert, work * GasMultiply, "ppm");

            // The 32-bit helper is given 200 besides the index, unlike the 16-bit reads; its
            // result is stored as a double without scaling.
            dCurrentTVOC = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 221);  // 복합가스
            CurrentTVOC = string.Format("{0}{1}", dCurrentTVOC, TVOCUnit);

            // Temperature and humidity are in tenths, so raw 235 gives 23.5 and "23.5℃". A
            // negative raw value gives a negative reading.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 223);  // 온도
            dCurrentTemp = work * 0.1;
            CurrentTemp = string.Format("{0:F1}℃", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 224);  // 습도
            dCurrentHumi = work * 0.1;
            CurrentHumi = string.Format("{0:F1}%", work * 0.1);


            // Codes 0 to 4 select the output-mode text, with code 2 a fixed literal rather than a
            // Res2Str lookup; any other code leaves AlarmOutput unchanged.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 232);    // 경보출력방식
            if (work == 0)
                AlarmOutput = Res2Str("total");
            else if (work == 1)
                AlarmOutput = Res2Str("gas");
            else if (work == 2)
                AlarmOutput = "TVOC";
            else if (work == 3)
                AlarmOutput = Res2Str("temper");
            else if (work == 4)
                AlarmOutput = Res2Str("humi");

            // Selects which extra sensor group is shown. Code 1 shows only temperature/humidity,
            // code 2 only TVOC, and code 0 neither; other codes leave both the text and the
            // visibility flags unchanged.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 237);    // 추가센서 선정
            if (work == 0)
            {
                Additionalsensor = Res2Str("unused");
                VisibleTVOCSensor = false;
                VisibleTempHumiSensor = false;
            }
            else if (work == 1)
            {
                Additionalsensor = Res2Str("temp_humi");  // 외부 센서
                VisibleTVOCSensor = false;
                VisibleTempHumiSensor = true;
            }
            else if (work == 2)
            {
                Additionalsensor = "TVOC";  // 복합가스
                VisibleTVOCSensor = true;
                VisibleTempHumiSensor = false;
            }

            // Unit suffix used by every TVOC text built after this point; codes outside 0 to 2
            // keep the previous unit.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 238);    // TVOC 단위
            if (work == 0)
                TVOCUnit = "ppb";
            else if (work == 1)
                TVOCUnit = "ppm";
            else if (work == 2)
                TVOCUnit = "㎍";

            // Gas correction is scaled like the live reading, so with the H2S factor raw 15 gives
            // "0.15ppm".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 240);    // 가스 보정값 
            GasCor = string.Format(GasMultiplyStringConvert, (work * GasMultiply), "ppm");

            // TVOC correction is printed as the raw integer with no scaling.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 241);    // TVOC 보정값
            TVOCCor = string.Format("{0}{1}", work, TVOCUnit);

            // Temperature and humidity offsets share the tenths scale of the readings, so raw 12
            // gives "1.2℃".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 242);    // 온도 보정값
            TempCor = string.Format("{0:F1}℃", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 243);    // 습도 보정값
            HumiCor = string.Format("{0:F1}%", work * 0.1);

            // Slope corrections are whole integers printed as is, so raw 5 gives "5%".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 244);    // 가스 기울보정
            GasTiltCor = string.Format("{0}%", work);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 245);    // TVOC 기울보정
            TVOCTiltCor = string.Format("{0}%", work);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 246);    // 온도 기울보정
            TempTiltCor = string.Format("{0}%", work);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 247);    // 습도 기울보정
            HumiTiltCor = string.Format("{0}%", work);

            // A raw 0 shows the unused text; any other value is scaled by the gas factor, so with
            // NH3 raw 500 gives "50.0ppm".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 248);    // 가스 경보 설정
            if (work == 0)
                GasHighAlarm = Res2Str("unused");
            else
                GasHighAlarm = string.Format(GasMultiplyStringConvert, (work * GasMultiply), "ppm");

            // This threshold is a 32-bit value read the same way as the live TVOC reading, and 0
            // marks it unused.
            work = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 249);    // TVOC 경보 설정
            if (work == 0)
                TVOCHighAlarm = Res2Str("unused");
            else
                TVOCHighAlarm = string.Format("{0}{1}", work, TVOCUnit);

            // Unlike the other thresholds, the unused marker here is -201 rather than 0, so a raw
            // 0 prints "0.0℃".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 251);    // 온도 경보 설정
            if (work == -201)
                TempHighAlarm = Res2Str("unused");
            else
                TempHighAlarm = string.Format("{0:F1}℃", work * 0.1);

            // A raw 0 marks the humidity threshold unused; otherwise raw 800 gives "80.0%".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 252);    // 습도 경보 설정
            if (work == 0)
                HumiHighAlarm = Res2Str("unused");
            else
                HumiHighAlarm = string.Format("{0:F1}%", work * 0.1);


            // Same code table as the alarm output mode, except that code 0 shows the unused text
            // instead of the total text; unknown codes leave the text unchanged.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 253);   // AO1조절신호 설정
            if (work == 0)
                AO1ControlType = Res2Str("unused");
            else if (work == 1)
                AO1ControlType = Res2Str("gas");
            else if (work == 2)
                AO1ControlType = "TVOC";
            else if (work == 3)
                AO1ControlType = Res2Str("temper");
            else if (work == 4)
                AO1ControlType = Res2Str("humi");

            // AO2 uses the same table as AO1.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 254);   // AO2조절신호 설정
            if (work == 0)
                AO2ControlType = Res2Str("unused");
            else if (work == 1)
                AO2ControlType = Res2Str("gas");
            else if (work == 2)
                AO2ControlType = "TVOC";
            else if (work == 3)
                AO2ControlType = Res2Str("temper");
            else if (work == 4)
                AO2ControlType = Res2Str("humi");

            // Voltages are in tenths of a volt, so raw 100 gives "10.0V".
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 255); // AO1 0% 설정 전압
            AO1LowVoltage = string.Format("{0:F1}V", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 256); // AO2 0% 설정 전압
            AO2LowVoltage = string.Format("{0:F1}V", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 257); // AO1 100% 설정 전압
            AO1HighVoltage = string.Format("{0:F1}V", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 258); // AO2 100% 설정 전압
            AO2HighVoltage = string.Format("{0:F1}V", work * 0.1);

            // Recorded gas extremes use the same scale and format as the live gas reading.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 259); // 가스 기록 최소 값
            GasRecordLow = string.Format(GasMultiplyStringConvert, (work * GasMultiply), "ppm");

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 260); // 가스 기록 최대 값
            GasRecordHigh = string.Format(GasMultiplyStringConvert, (work * GasMultiply), "ppm");

            // TVOC extremes are read at 261 and 263, and the next 16-bit read starts at 265. This
            // is the same two-index step that follows the other 32-bit reads at 221 and 249.
            work = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 261); // TVOC 기록 최소 값
            TVOCRecordLow = string.Format("{0}{1}", work, TVOCUnit);

            work = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 263); // TVOC 기록 최대 값
            TVOCRecordHigh = string.Format("{0}{1}", work, TVOCUnit);

            // Recorded temperature and humidity extremes use the tenths scale of the live
            // readings.
            work = Util.CalAddress.mGetConverterAddrToInt16(data, 265); // 온도 기록 최소 값
            TempRecordLow = string.Format("{0:F1}℃", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 266); // 온도 기록 최대 값
            TempRecordHigh = string.Format("{0:F1}℃", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 267); // 습도 기록 최소 값
            HumiRecordLow = string.Format("{0:F1}%", work * 0.1);

            work = Util.CalAddress.mGetConverterAddrToInt16(data, 268); // 습도 기록 최대 값
            HumiRecordHigh = string.Format("{0:F1}%", work * 0.1);

            // Raised once after every property is set. It passes an empty property name, which
            // under the INotifyPropertyChanged convention means every property, so bindings
            // refresh together.
            OnPropertyChanged("");


        }
        /// <summary>
        /// Returns the model to a blank state: empty text, false flags, NaN readings and a zero gas
        /// factor.
        /// </summary>
        public void Init()
        {
            OutputAlarm = false;
            // NaN rather than 0 so that a cleared reading compares unequal to every value,
            // including itself, and cannot pass for a measured zero.
            dCurrentGas = double.NaN;
            dCurrentTVOC = double.NaN;
            dCurrentTemp = double.NaN;
            dCurrentHumi = double.NaN;
            CurrentGas = string.Empty;
            CurrentTVOC = string.Empty;
            CurrentTemp = string.Empty;
            CurrentHumi = string.Empty;
            Alarm_GasSensorcomm = false;
            Alarm_TVOCSensorcomm = false;
            Alarm_TempHumiSensorcomm = false;
            Alarm_GasHigh = false;
            Alarm_TVOCHigh = false;
            Alarm_TempHigh = false;
            Alarm_HumiHigh = false;
            Alarm_GasSensorexpire = false;
            Alarm_TVOCSensorexpire = false;
            Alarm_TempHumiSensorexpire = false;
            Alarm_RTC = false;
            System_GasState = false;
            System_TVOCState = false;
            System_TempHumiState = false;

            AlarmOutput = string.Empty;
            GasSensorType = string.Empty;
            Additionalsensor = string.Empty;
            TVOCUnit = string.Empty;
            GasCor = string.Empty;
            TVOCCor = string.Empty;
            TempCor = string.Empty;
            HumiCor = string.Empty;
            GasTiltCor = string.Empty;
            TVOCTiltCor = string.Empty;
            TempTiltCor = string.Empty;
            HumiTiltCor = string.Empty;
            GasHighAlarm = string.Empty;
            TVOCHighAlarm = string.Empty;
            TempHighAlarm = string.Empty;
            HumiHighAlarm = string.Empty;
            AO1ControlType = string.Empty;
            AO2ControlType = string.Empty;
            AO1LowVoltage = string.Empty;
            AO2LowVoltage = string.Empty;
            AO1HighVoltage = string.Empty;
            AO2HighVoltage = string.Empty;
            GasRecordLow = string.Empty;
            GasRecordHigh = string.Empty;
            TVOCRecordLow = string.Empty;
            TVOCRecordHigh = string.Empty;
            TempRecordLow = string.Empty;
            TempRecordHigh = string.Empty;
            HumiRecordLow = string.Empty;
            HumiRecordHigh = string.Empty;
            CurrentAO1 = string.Empty;
            CurrentAO2 = string.Empty;
            VisibleTVOCSensor = false;
            VisibleTempHumiSensor = false;
            // With a zero factor and an empty format, an Update whose sensor-type code is
            // unrecognised yields 0 for dCurrentGas and empty gas texts.
            GasMultiply = 0;
            GasSetMultiply = 0;
            GasMultiplyStringConvert = string.Empty;

            // One notification for the whole reset, matching the end of Update.
            OnPropertyChanged("");
        }

    }
}
