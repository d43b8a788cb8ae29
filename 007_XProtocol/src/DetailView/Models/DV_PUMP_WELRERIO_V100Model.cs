/*
 * Turns one raw reply buffer from a pump controller into values a detail view can show. Update
 * reads fixed address numbers through Util.CalAddress.mGetConverterAddrToInt16 and splits status
 * words into single-bit flags. It scales sensor readings by 0.1 and formats times and settings as
 * text with Korean unit words. Init sets every displayed value back to false, zero or empty. The
 * property setters only store their field, so neither method notifies the view until its last
 * line, where one OnPropertyChanged call with an empty name covers all properties at once.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds one snapshot of the controller's state. Booleans hold bit flags, the two doubles hold
    /// scaled sensor numbers, and the strings hold text already formatted for display, units
    /// included.
    /// </summary>
    class DV_PUMP_WELRERIO_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Output flags come from the word at address 207, one bit each: bit 0 OutPutCoolingPump,
        /// bit 1 OutPutCirculatPump, bits 2 and 3 OutputSparePump1 and OutputSparePump2.
        /// </summary>
        private bool _outPutCoolingPump;

        /// <summary>
        /// Plain store with no change notification, like every property here; the view only sees a
        /// new value after Update or Init calls OnPropertyChanged.
        /// </summary>
        public bool OutPutCoolingPump
        {
            get { return _outPutCoolingPump; }
            set { _outPutCoolingPump = value; }
        }
        private bool _outPutCirculatPump;

        public bool OutPutCirculatPump
        {
            get { return _outPutCirculatPump; }
            set { _outPutCirculatPump = value; }
        }
        private bool _outputSparePump1;

        public bool OutputSparePump1
        {
            get { return _outputSparePump1; }
            set { _outputSparePump1 = value; }
        }
        private bool _outputSparePump2;

        public bool OutputSparePump2
        {
            get { return _outputSparePump2; }
            set { _outputSparePump2 = value; }
        }
        /// <summary>
        /// Input1 to Input8 each hold one bit of the word at address 210. A true value means that
        /// bit was set, whatever N.O or N.C setting InputContact1 to InputContact8 report.
        /// </summary>
        private bool _input1;

        public bool Input1
        {
            get { return _input1; }
            set { _input1 = value; }
        }
        private bool _input2;

        public bool Input2
        {
            get { return _input2; }
            set { _input2 = value; }
        }
        private bool _input3;

        public bool Input3
        {
            get { return _input3; }
            set { _input3 = value; }
        }
        private bool _input4;

        public bool Input4
        {
            get { return _input4; }
            set { _input4 = value; }
        }
        private bool _input5;

        public bool Input5
        {
            get { return _input5; }
            set { _input5 = value; }
        }
        private bool _input6;

        public bool Input6
        {
            get { return _input6; }
            set { _input6 = value; }
        }
        private bool _input7;

        public bool Input7
        {
            get { return _input7; }
            set { _input7 = value; }
        }
        private bool _input8;

        public bool Input8
        {
            get { return _input8; }
            set { _input8 = value; }
        }
        /// <summary>
        /// Numeric copy of the temperature reading, kept beside CurTempSensor so code can compare
        /// or chart it without parsing text; address 216 scaled by 0.1, so raw 235 gives 23.5.
        /// </summary>
        private double _dCurTempSensor;

        public double dCurTempSensor
        {
            get { return _dCurTempSensor; }
            set { _dCurTempSensor = value; }
        }
        /// <summary>
        /// Humidity counterpart of dCurTempSensor, read from address 217 with the same 0.1 scale.
        /// </summary>
        private double _dCurHumiSensor;

        public double dCurHumiSensor
        {
            get { return _dCurHumiSensor; }
            set { _dCurHumiSensor = value; }
        }
        /// <summary>
        /// Same reading as dCurTempSensor, formatted with one decimal and the ℃ suffix; empty after
        /// Init.
        /// </summary>
        private string _curTempSensor;

        public string CurTempSensor
        {
            get { return _curTempSensor; }
            set { _curTempSensor = value; }
        }
        private string _curHumiSensor;

        public string CurHumiSensor
        {
            get { return _curHumiSensor; }
            set { _curHumiSensor = value; }
        }
        /// <summary>
        /// Remaining seconds as text from address 228, so raw 30 gives 30초; unlike StopDelay, zero
        /// is shown as 0초 rather than 사용안함.
        /// </summary>
        private string _stopDelayReaminTime;

        public string StopDelayReaminTime
        {
            get { return _stopDelayReaminTime; }
            set { _stopDelayReaminTime = value; }
        }
        /// <summary>
        /// Read from address 229 with the same seconds format and no zero check as
        /// StopDelayReaminTime.
        /// </summary>
        private string _returnPowerReaminTime;

        public string ReturnPowerReaminTime
        {
            get { return _returnPowerReaminTime; }
            set { _returnPowerReaminTime = value; }
        }
        /// <summary>
        /// System flags come from the word at address 240: bit 1 run, bits 2 to 5 cooling,
        /// circulation, spare and boiler, and bit 15 remote; bit 0 and bits 6 to 14 are not read.
        /// </summary>
        private bool _sYStemRunState;

        public bool SYStemRunState
        {
            get { return _sYStemRunState; }
            set { _sYStemRunState = value; }
        }
        private bool _sYStemCoolingPumpState;

        public bool SYStemCoolingPumpState
        {
            get { return _sYStemCoolingPumpState; }
            set { _sYStemCoolingPumpState = value; }
        }
        private bool _sYStemCirculatPumpState;

        public bool SYStemCirculatPumpState
        {
            get { return _sYStemCirculatPumpState; }
            set { _sYStemCirculatPumpState = value; }
        }
        private bool _sYStemSparePumpState;

        public bool SYStemSparePumpState
        {
            get { return _sYStemSparePumpState; }
            set { _sYStemSparePumpState = value; }
        }
        private bool _sYStemBoilerState;

        public bool SYStemBoilerState
        {
            get { return _sYStemBoilerState; }
            set { _sYStemBoilerState = value; }
        }
        /// <summary>
        /// Bit 15 is the sign bit of the 16-bit word, so the raw value is negative whenever this is
        /// true. The test still works because the sign-extended Int32, shifted right by 15, keeps 1
        /// in its lowest bit.
        /// </summary>
        private bool _sYStemRemote;

        public bool SYStemRemote
        {
            get { return _sYStemRemote; }
            set { _sYStemRemote = value; }
        }

        /// <summary>
        /// AI1SensorUse and AI2SensorUse are the boolean forms of TempSensorUse and HumiSensorUse:
        /// true for any nonzero value at addresses 266 and 267, negative ones included.
        /// </summary>
        private bool _aI1SensorUse;

        public bool AI1SensorUse
        {
            get { return _aI1SensorUse; }
            set { _aI1SensorUse = value; }
        }


        private bool _aI2SensorUse;

        public bool AI2SensorUse
        {
            get { return _aI2SensorUse; }
            set { _aI2SensorUse = value; }
        }


        /// <summary>
        /// Alarm flags come from the word at address 241: bits 0 and 1 for the two sensors and bits
        /// 8 to 11 for the four pumps; bits 2 to 7 and 12 to 15 are ignored.
        /// </summary>
        private bool _alarmTempSensor;

        public bool AlarmTempSensor
        {
            get { return _alarmTempSensor; }
            set { _alarmTempSensor = value; }
        }
        private bool _alarmHumiSensor;

        public bool AlarmHumiSensor
        {
            get { return _alarmHumiSensor; }
            set { _alarmHumiSensor = value; }
        }
        private bool _alarmCoolingPump;

        public bool AlarmCoolingPump
        {
            get { return _alarmCoolingPump; }
            set { _alarmCoolingPump = value; }
        }
        private bool _alarmCirculatPump;

        public bool AlarmCirculatPump
        {
            get { return _alarmCirculatPump; }
            set { _alarmCirculatPump = value; }
        }
        private bool _alarmSparePump;

        public bool AlarmSparePump
        {
            get { return _alarmSparePump; }
            set { _alarmSparePump = value; }
        }
        private bool _alarmBoilerPump;

        public bool AlarmBoilerPump
        {
            get { return _alarmBoilerPump; }
            set { _alarmBoilerPump = value; }
        }
        /// <summary>
        /// ReturnPower and StopDelay are settings in seconds from addresses 244 and 245. Zero is
        /// shown as 사용안함 instead of 0초.
        /// </summary>
        private string _returnPower;

        public string ReturnPower
        {
            get { return _returnPower; }
            set { _returnPower = value; }
        }
        private string _stopDelay;

        public string StopDelay
        {
            get { return _stopDelay; }
            set { _stopDelay = value; }
        }
        /// <summary>
        /// InputContact1 to InputContact8 take bits 0 to 7 of address 246 in order: a set bit shows
        /// N.C, a clear bit N.O.
        /// </summary>
        private string _inputContact1;

        public string InputContact1
        {
            get { return _inputContact1; }
            set { _inputContact1 = value; }
        }
        private string _inputContact2;

        public string InputContact2
        {
            get { return _inputContact2; }
            set { _inputContact2 = value; }
        }
        private string _inputContact3;

        public string InputContact3
        {
            get { return _inputContact3; }
            set { _inputContact3 = value; }
        }
        private string _inputContact4;

        public string InputContact4
        {
            get { return _inputContact4; }
            set { _inputContact4 = value; }
        }
        private string _inputContact5;

        public string InputContact5
        {
            get { return _inputContact5; }
            set { _inputContact5 = value; }
        }
        private string _inputContact6;

        public string InputContact6
        {
            get { return _inputContact6; }
            set { _inputContact6 = value; }
        }
        private string _inputContact7;

        public string InputContact7
        {
            get { return _inputContact7; }
            set { _inputContact7 = value; }
        }
        private string _inputContact8;

        public string InputContact8
        {
            get { return _inputContact8; }
            set { _inputContact8 = value; }
        }
        /// <summary>
        /// InputTime1 to InputTime8 are times in seconds from addresses 248 to 255 in order, with
        /// zero shown as 사용안함.
        /// </summary>
        private string _inputTime1;

        public string InputTime1
        {
            get { return _inputTime1; }
            set { _inputTime1 = value; }
        }
        private string _inputTime2;

        public string InputTime2
        {
            get { return _inputTime2; }
            set { _inputTime2 = value; }
        }
        private string _inputTime3;

        public string InputTime3
        {
            get { return _inputTime3; }
            set { _inputTime3 = value; }
        }
        private string _inputTime4;

        public string InputTime4
        {
            get { return _inputTime4; }
            set { _inputTime4 = value; }
        }
        private string _inputTime5;

        public string InputTime5
        {
            get { return _inputTime5; }
            set { _inputTime5 = value; }
        }
        private string _inputTime6;

        public string InputTime6
        {
            get { return _inputTime6; }
            set { _inputTime6 = value; }
        }
        private string _inputTime7;

        public string InputTime7
        {
            get { return _inputTime7; }
            set { _inputTime7 = value; }
        }
        private string _inputTime8;

        public string InputTime8
        {
            get { return _inputTime8; }
            set { _inputTime8 = value; }
        }
        /// <summary>
        /// Text form of the settings at addresses 266 and 267: 사용함 for any nonzero value, 사용안함 for
        /// zero.
        /// </summary>
        private string _tempSensorUse;

        public string TempSensorUse
        {
            get { return _tempSensorUse; }
            set { _tempSensorUse = value; }
        }
        private string _humiSensorUse;

        public string HumiSensorUse
        {
            get { return _humiSensorUse; }
            set { _humiSensorUse = value; }
        }
        /// <summary>
        /// Values from addresses 274 and 275, scaled by 0.1 and shown with one decimal.
        /// </summary>
        private string _aI1Cal;

        public string AI1Cal
        {
            get { return _aI1Cal; }
            set { _aI1Cal = value; }
        }
        private string _aI2Cal;

        public string AI2Cal
        {
            get { return _aI2Cal; }
            set { _aI2Cal = value; }
        }
        /// <summary>
        /// Recorded values from addresses 282 to 285, each scaled by 0.1: the two temperature ones
        /// end in ℃, the two humidity ones in %.
        /// </summary>
        private string _recodeTempHigh;

        public string RecodeTempHigh
        {
            get { return _recodeTempHigh; }
            set { _recodeTempHigh = value; }
        }
        private string _recodeTempLow;

        public string RecodeTempLow
        {
            get { return _recodeTempLow; }
            set { _recodeTempLow = value; }
        }
        private string _recodeHumiHigh;

        public string RecodeHumiHigh
        {
            get { return _recodeHumiHigh; }
            set { _recodeHumiHigh = value; }
        }
        private string _recodeHumiLow;

        public string RecodeHumiLow
        {
            get { return _recodeHumiLow; }
            set { _recodeHumiLow = value; }
        }
        /// <summary>
        /// Accumulated hours from addresses 292 to 295, shown unscaled with the 시간 suffix, so raw
        /// 1200 gives 1200시간.
        /// </summary>
        private string _runIntegratedTime;

        public string RunIntegratedTime
        {
            get { return _runIntegratedTime; }
            set { _runIntegratedTime = value; }
        }
        private string _coolingPumpIntegratedTime;

        public string CoolingPumpIntegratedTime
        {
            get { return _coolingPumpIntegratedTime; }
            set { _coolingPumpIntegratedTime = value; }
        }
        private string _circulatPumpIntegratedTime;

        public string CirculatPumpIntegratedTime
        {
            get { return _circulatPumpIntegratedTime; }
            set { _circulatPumpIntegratedTime = value; }
        }
        private string _sparePumpIntegratedTime;

        public string SparePumpIntegratedTime
        {
            get { return _sparePumpIntegratedTime; }
            set { _sparePumpIntegratedTime = value; }
        }
        /// <summary>
        /// Decodes a whole reply buffer in one pass, overwriting every property except none and
        /// then raising a single notification. A null or empty buffer returns at once with no
        /// notification, so the previous snapshot stays in place and the caller gets no sign that
        /// nothing was read. How the address numbers passed below map into data is left to
        /// Util.CalAddress.mGetConverterAddrToInt16.
        /// </summary>
        public void Update(byte[] data)
        {
            if(data == null)
                return;
            if(data.Length == 0)
                return;

            // Signed 16-bit result, assigned from the helper without a cast. No range check
            // follows, so a negative raw value formats as, for example, -1.2℃ or -12초.
            Int16 nValue;

            // Bit words are widened to Int32 before masking. Each test shifts the wanted bit to
            // position 0 and masks it; >> binds tighter than &, so n >> 1 & 0x0001 reads bit 1.
            // Example: raw 0x0005 sets OutPutCoolingPump and OutputSparePump1 only.
            Int32 nConINValue = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            OutPutCoolingPump = (nConINValue & 0x0001) > 0 ? true : false;
            OutPutCirculatPump = (nConINValue >> 1 & 0x0001) > 0 ? true : false;
            OutputSparePump1 = (nConINValue >> 2 & 0x0001) > 0 ? true : false;
            OutputSparePump2 = (nConINValue >> 3 & 0x0001) > 0 ? true : false;

            // Example: raw 0x0003 sets Input1 and Input2 and leaves the other inputs false.
            nConINValue = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            Input1 = (nConINValue & 0x0001) > 0 ? true : false;
            Input2 = (nConINValue >> 1 & 0x0001) > 0 ? true : false;
            Input3 = (nConINValue >> 3 & 0x0001) > 0 ? true : false;
            Input4 = (nConINValue >> 4 & 0x0001) > 0 ? true : false;
            Input5 = (nConINValue >> 5 & 0x0001) > 0 ? true : false;
            Input6 = (nConINValue >> 6 & 0x0001) > 0 ? true : false;
            Input7 = (nConINValue >> 7 & 0x0001) > 0 ? true : false;
            Input8 = (nConINValue >> 8 & 0x0001) > 0 ? true : false;
            
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            // A 16-bit integer times 0.1 gives a double, so raw 235 becomes 23.5 here and 23.5℃
            // below. F1 follows the current culture, so the decimal separator can differ by
            // locale.
            dCurTempSensor = nValue * 0.1;
            CurTempSensor = String.Format("{0:F1}℃", nValue * 0.1);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            dCurHumiSensor = nValue * 0.1;
            CurHumiSensor = String.Format("{0:F1}%", nValue * 0.1);
           

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // No zero check here, so a raw 0 shows as 0초.
            StopDelayReaminTime = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            ReturnPowerReaminTime = String.Format("{0}초", nValue);

            nConINValue = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            // Example: raw 0x8006 arrives negative as a 16-bit value, yet bits 1, 2 and 15 still
            // read as set, giving SYStemRunState, SYStemCoolingPumpState and SYStemRemote true and
            // the rest false.
            SYStemRunState = (nConINValue >> 1 & 0x0001) > 0 ? true : false;
            SYStemCoolingPumpState = (nConINValue >> 2 & 0x0001) > 0 ? true : false;
            SYStemCirculatPumpState = (nConINValue >> 3 & 0x0001) > 0 ? true : false;
            SYStemSparePumpState = (nConINValue >> 4 & 0x0001) > 0 ? true : false;
            SYStemBoilerState = (nConINValue >> 5 & 0x0001) > 0 ? true : false;
            SYStemRemote = (nConINValue >> 15 & 0x0001) > 0 ? true : false;
            nConINValue = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            // Example: raw 0x0301 sets AlarmTempSensor, AlarmCoolingPump and AlarmCirculatPump and
            // clears the others.
            AlarmTempSensor = (nConINValue & 0x0001) > 0 ? true : false;
            AlarmHumiSensor = (nConINValue >> 1 & 0x0001) > 0 ? true : false;
            AlarmCoolingPump = (nConINValue >> 8 & 0x0001) > 0 ? true : false;
            AlarmCirculatPump = (nConINValue >> 9 & 0x0001) > 0 ? true : false;
            AlarmSparePump = (nConINValue >> 10 & 0x0001) > 0 ? true : false;
            AlarmBoilerPump = (nConINValue >> 11 & 0x0001) > 0 ? true : false;

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            // Zero becomes 사용안함; any other value, including a negative one, prints as seconds.
            if(nValue == 0)
                ReturnPower = "사용안함";
            else
                ReturnPower = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            if(nValue == 0)
                StopDelay = "사용안함";
            else
                StopDelay = String.Format("{0}초", nValue);
            nConINValue = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // Example: raw 0x0081 shows N.C for inputs 1 and 8 and N.O for the other six.
            InputContact1 = (nConINValue & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact2 = (nConINValue >> 1 & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact3 = (nConINValue >> 2 & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact4 = (nConINValue >> 3 & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact5 = (nConINValue >> 4 & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact6 = (nConINValue >> 5 & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact7 = (nConINValue >> 6 & 0x0001) > 0 ? "N.C" : "N.O";
            InputContact8 = (nConINValue >> 7 & 0x0001) > 0 ? "N.C" : "N.O";

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            // Same zero rule as ReturnPower, repeated for each of the eight inputs at consecutive
            // addresses.
            if(nValue == 0)
                InputTime1 = "사용안함";
            else
                InputTime1 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            if(nValue == 0)
                InputTime2 = "사용안함";
            else
                InputTime2 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if(nValue == 0)
                InputTime3 = "사용안함";
            else
                InputTime3 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            if(nValue == 0)
                InputTime4 = "사용안함";
            else
                InputTime4 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            if(nValue == 0)
                InputTime5 = "사용안함";
            else
                InputTime5 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            if(nValue == 0)
                InputTime6 = "사용안함";
            else
                InputTime6 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if(nValue == 0)
                InputTime7 = "사용안함";
            else
                InputTime7 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if(nValue == 0)
                InputTime8 = "사용안함";
            else
                InputTime8 = String.Format("{0}초", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            // The text and boolean forms are set in the same branch, so after Update they always
            // agree.
            if(nValue == 0)
            {
                TempSensorUse = "사용안함";
                AI1SensorUse = false;
            }
            else
            {
                TempSensorUse = "사용함";
                AI1SensorUse = true;
            }
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            if(nValue == 0)
            {
                HumiSensorUse = "사용안함";
                AI2SensorUse = false;
            }
            else
            {
                HumiSensorUse = "사용함";
                AI2SensorUse = true;
            }
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            // Example: raw 15 gives 1.5℃ and raw -5 gives -0.5℃.
            AI1Cal = String.Format("{0:F1}℃", nValue * 0.1);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            AI2Cal = String.Format("{0:F1}℃", nValue * 0.1);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            RecodeTempHigh = String.Format("{0:F1}℃", nValue * 0.1);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            RecodeTempLow = String.Format("{0:F1}℃", nValue * 0.1);
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            // Humidity records use the same 0.1 scale with a % suffix, so raw 655 gives 65.5%.
            RecodeHumiHigh = String.Format("{0:F1}%", nValue * 0.1);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            RecodeHumiLow = String.Format("{0:F1}%", nValue * 0.1);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            RunIntegratedTime = String.Format("{0}시간",nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            CoolingPumpIntegratedTime = String.Format("{0}시간", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            CirculatPumpIntegratedTime = String.Format("{0}시간", nValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            SparePumpIntegratedTime = String.Format("{0}시간", nValue);

            // The setters raise nothing themselves, so this is the only notification for the whole
            // update. An empty name is the usual INotifyPropertyChanged signal that all properties
            // may have changed, so bound views re-read everything at once.
            OnPropertyChanged("");
        }
        /// <summary>
        /// Sets flags to false, numbers to 0 and text to empty, then notifies once. Empty strings
        /// differ from anything Update writes, so the view shows blanks rather than 0초 or 사용안함.
        /// </summary>
        public void Init()
        {
            OutPutCoolingPump = false;
            OutPutCirculatPump = false;
            OutputSparePump1 = false;
            OutputSparePump2 = false;
           
            Input1 = false;
            Input2 = false;
            Input3 = false;
            Input4 = false;
            Input5 = false;
            Input6 = false;
            Input7 = false;
            Input8 = false;

            // Zero here looks the same as a real 0.0 reading, unlike the text forms, which become
            // empty.
            dCurTempSensor = 0;
            dCurHumiSensor = 0;
            CurTempSensor = string.Empty;
            CurHumiSensor = string.Empty;
            StopDelayReaminTime = string.Empty;
            ReturnPowerReaminTime = string.Empty;

            SYStemRunState = false;
            SYStemCoolingPumpState = false;
            SYStemCirculatPumpState = false;
            SYStemSparePumpState = false;
            SYStemBoilerState = false;
            SYStemRemote = false;

            AlarmTempSensor = false;
            AlarmHumiSensor = false;
            AlarmCoolingPump = false;
            AlarmCirculatPump = false;
            AlarmSparePump = false;
            AlarmBoilerPump = false;
            ReturnPower = string.Empty;
            StopDelay = string.Empty;
            InputContact1 = string.Empty;
            InputContact2 = string.Empty;
            InputContact3 = string.Empty;
            InputContact4 = string.Empty;
            InputContact5 = string.Empty;
            InputContact6 = string.Empty;
            InputContact7 = string.Empty;
            InputContact8 = string.Empty;
            InputTime1 = string.Empty;
            InputTime2 = string.Empty;
            InputTime3 = string.Empty;
            InputTime4 = string.Empty;
            InputTime5 = string.Empty;
            InputTime6 = string.Empty;
            InputTime7 = string.Empty;
            InputTime8 = string.Empty;
            TempSensorUse = string.Empty;
            HumiSensorUse = string.Empty;
            AI1Cal = string.Empty;
            AI2Cal = string.Empty;
            RecodeTempHigh = string.Empty;
            RecodeTempLow = string.Empty;
            RecodeHumiHigh = string.Empty;
            RecodeHumiLow = string.Empty;
            RunIntegratedTime = string.Empty;
            CoolingPumpIntegratedTime = string.Empty;
            CirculatPumpIntegratedTime = string.Empty;
            SparePumpIntegratedTime = string.Empty;
            // Single notification for the whole reset, as at the end of Update.
            OnPropertyChanged("");
        }
    }

}
