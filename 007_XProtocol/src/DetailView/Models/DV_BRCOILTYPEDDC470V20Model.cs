/*
 * Maps a byte array of register values onto display strings and flags for a detail view. Update
 * reads each value by address through Util.CalAddress and splits bit fields into the bool arrays.
 * It scales signed readings by 0.1 into one-decimal text with a unit, turns choice codes into
 * Res2Str texts or literals, and then raises one change notification for all properties. Every
 * public property is a thin view over a fixed index of a private array, so the index an Update
 * step writes must match the index its property reads. Init resets the arrays to empty text, false
 * or -999 and notifies the same way; before either method runs, the string entries are still null.
 */
using System;
using XLanguage;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// DDC470V20
    /// </summary>
    public class DV_BRCOILTYPEDDC470V20Model : DetailViewModelBase
    {
        #region Realtime Info.

        /// <summary>
        /// Update fills the clock values from consecutive addresses: Hour 200, Minute 201, Second
        /// 202, Date 203, Month 204, Year 205 and DayOfWeek 206. Each is cast to int with no check
        /// that they form a valid date, and Init does not reset them, so they keep the last decoded
        /// values.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }
        public int Date { get; set; }
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
        public int DayOfWeek { get; set; }

        /// <summary>
        /// Holds four status flags. Indexes 0 to 2 come from bits 0x2, 0x10 and 0x20 of address
        /// 243. Index 3 comes from bit 0x8000 of that address or, when that bit is clear, from bit
        /// 0x1 of address 241.
        /// </summary>
        private bool[] _system = new bool[4];
        /// <summary>
        /// Holds ten output flags. Indexes 0 to 7 are bits 0x1 through 0x80 of address 207 in
        /// order, and indexes 8 and 9 are bits 0x1 and 0x2 of address 208.
        /// </summary>
        private bool[] _outputs = new bool[10];

        /// <summary>
        /// _realtime and _dRealtime are parallel arrays of eleven readings: the same index holds
        /// the formatted text and the number it was built from. A new reading must be added to both
        /// at the same index, and both sizes kept equal.
        /// </summary>
        private string[] _realtime = new string[11];
        private double[] _dRealtime = new double[11];

        /// <summary>
        /// Two percentage strings built from the unsigned values at addresses 217 and 218 without
        /// scaling, so a raw 75 shows as 75%.
        /// </summary>
        private string[] _AO = new string[2];

        /// <summary>
        /// Update sets this to true whenever the remaining time at address 219 is nonzero, together
        /// with the matching text in _remaintime[0].
        /// </summary>
        private bool _ReturnPowerTime;
        /// <summary>
        /// Update sets this to true whenever the remaining time at address 220 is nonzero, paired
        /// with the text in _remaintime[1].
        /// </summary>
        private bool _StopDelayTime;
        /// <summary>
        /// Two remaining-time strings. Values of 60 or more are split into a quotient and remainder
        /// by 60 with minute and second texts; smaller values are shown as seconds only.
        /// </summary>
        private string[] _remaintime = new string[2];
        /// <summary>
        /// Two temperature setpoints from signed addresses 248 and 249, each scaled by 0.1 and
        /// shown with one decimal and a degree suffix.
        /// </summary>
        private string[] _setup = new string[2];
        /// <summary>
        /// Fourteen parameter strings. Indexes 0 to 8 come from addresses 251 to 259 in order as
        /// durations, and all but index 6 show zero as the unused text. Indexes 9, 10, 12 and 13
        /// are pressures from 356, 357, 363 and 364, and index 11 is a two-way choice from 360.
        /// </summary>
        private string[] _param = new string[14];
        /// <summary>
        /// Thirteen system-option strings: three choice lists from addresses 260 to 262, two minute
        /// counts from 263 and 264, and eight values scaled by 0.1 from 265, 266, 269 to 272, 361
        /// and 362.
        /// </summary>
        private string[] _ossystem = new string[13];
        /// <summary>
        /// Six defrost settings from addresses 273 to 278 in order. Indexes 0 and 2 are choice
        /// lists; the rest are durations in minutes, hours or seconds.
        /// </summary>
        private string[] _defrost = new string[6];
        /// <summary>
        /// These flags and the first six entries of _sensor stay in step: Update writes each flag
        /// first and derives its used or unused text from it, so after an Update the text always
        /// matches the flag.
        /// </summary>
        private bool[] _bsensor = new bool[6];
        /// <summary>
        /// Indexes 0 to 5 hold the used or unused texts, and indexes 6 to 14 hold nine calibration
        /// offsets scaled by 0.1. The address order is not the index order: index 14 comes from
        /// address 287, while index 7 comes from 288.
        /// </summary>
        private string[] _sensor = new string[15];
        /// <summary>
        /// Indexes 0 and 1 are the type choices from addresses 296 and 297. Indexes 2 and 3 are
        /// unscaled percentages from 300 and 301, and indexes 4 and 5 are the signal ranges from
        /// 298 and 299.
        /// </summary>
        private string[] _setupAo = new string[6];
        /// <summary>
        /// Six warning thresholds. The first five show the unused text when the raw signed value
        /// equals a fixed marker (-901, -11 or -401 depending on the entry); the sixth is always
        /// formatted as a temperature.
        /// </summary>
        private string[] _setupwarning = new string[6];
        /// <summary>
        /// Ten contact types, each N.O when its bit in address 304 is clear and N.C when it is set.
        /// </summary>
        private string[] _cp = new string[10];
        /// <summary>
        /// Ten durations from addresses 305 to 313 and 315, each shown as the unused text when zero
        /// and otherwise as a count of seconds.
        /// </summary>
        private string[] _cpTime = new string[10];
        /// <summary>
        /// Six run-hour totals from addresses 347 to 352 in order, shown as a count followed by the
        /// hours text; zero stays as 0.
        /// </summary>
        private string[] _accumTime = new string[6];
        /// <summary>
        /// Twenty-nine warning flags spread over two registers. Indexes 0 to 15 are all sixteen
        /// bits of address 244 from lowest to highest, and indexes 16 to 28 are the low thirteen
        /// bits of address 245.
        /// </summary>
        private bool[] _warnings = new bool[29];
        /// <summary>
        /// Five current-state strings, read through CurMode, CurStep, CurStepRunTime,
        /// CurDefrostStartCycle and CurDefrostRunTime in index order.
        /// </summary>
        private string[] _curstate = new string[5];

        /// <summary>
        /// Bit 0x2 of address 243. Like every setter in this class, this one stores the value
        /// without raising a change notification, and the next Update overwrites it.
        /// </summary>
        public bool SystemRun
        {
            get
            {
                bool val = _system[0];
                return val;
            }
            set
            {
                _system[0] = value;
            }
        }

        /// <summary>
        /// Bit 0x10 of address 243.
        /// </summary>
        public bool SystemCooling
        {
            get
            {
                bool val = _system[1];
                return val;
            }
            set
            {
                _system[1] = value;
            }
        }

        /// <summary>
        /// Bit 0x20 of address 243. The same bit also decides which remaining-time source Update
        /// puts into CurDefrostRunTime and which title it puts into DefrostTitle.
        /// </summary>
        public bool SystemDefrost
        {
            get
            {
                bool val = _system[2];
                return val;
            }
            set
            {
                _system[2] = value;
            }
        }

        /// <summary>
        /// True when bit 0x8000 of address 243 is set. Update consults bit 0x1 of address 241 only
        /// when that bit is clear, so either source alone can make this true.
        /// </summary>
        public bool SystemRemoteStop
        {
            get
            {
                bool val = _system[3];
                return val;
            }
            set
            {
                _system[3] = value;
            }
        }

        /// <summary>
        /// Output flags follow bit order: this one is bit 0x1 of address 207, and each following
        /// output up to Output_BYPASS takes the next bit, ending at 0x80.
        /// </summary>
        public bool Output_Cooler_Fan
        {
            get
            {
                bool val = _outputs[0];
                return val;
            }
            set
            {
                _outputs[0] = value;
            }
        }

        public bool Output_Defrost
        {
            get
            {
                bool val = _outputs[1];
                return val;
            }
            set
            {
                _outputs[1] = value;
            }
        }

        public bool Output_LSV_Low
        {
            get
            {
                bool val = _outputs[2];
                return val;
            }
            set
            {
                _outputs[2] = value;
            }
        }

        public bool Output_Comp_Low
        {
            get
            {
                bool val = _outputs[3];
                return val;
            }
            set
            {
                _outputs[3] = value;
            }
        }

        public bool Output_Comp_High
        {
            get
            {
                bool val = _outputs[4];
                return val;
            }
            set
            {
                _outputs[4] = value;
            }
        }

        public bool Output_LSV_High
        {
            get
            {
                bool val = _outputs[5];
                return val;
            }
            set
            {
                _outputs[5] = value;
            }
        }

        public bool Output_CPC
        {
            get
            {
                bool val = _outputs[6];
                return val;
            }
            set
            {
                _outputs[6] = value;
            }
        }

        public bool Output_BYPASS
        {
            get
            {
                bool val = _outputs[7];
                return val;
            }
            set
            {
                _outputs[7] = value;
            }
        }

        /// <summary>
        /// Outputs past the eighth come from address 208: this one is bit 0x1, and Output_CFM2 is
        /// bit 0x2.
        /// </summary>
        public bool Output_CFM
        {
            get
            {
                bool val = _outputs[8];
                return val;
            }
            set
            {
                _outputs[8] = value;
            }
        }

        public bool Output_CFM2
        {
            get
            {
                bool val = _outputs[9];
                return val;
            }
            set
            {
                _outputs[9] = value;
            }
        }

        /// <summary>
        /// Text form of the reading at address 211: the signed raw value times 0.1 with one decimal
        /// and a degree suffix, so raw -185 shows as -18.5℃. It is empty after Init.
        /// </summary>
        public string CurControlTempStr
        {
            get
            {
                return _realtime[0];
            }
            set
            {
                _realtime[0] = value;
            }
        }

        /// <summary>
        /// Numeric twin of CurControlTempStr, holding the same scaled value (raw -185 gives -18.5).
        /// It is -999 after Init until the next Update writes it.
        /// </summary>
        public double CurControlTemp
        {
            get
            {
                return _dRealtime[0];
            }
            set
            {
                _dRealtime[0] = value;
            }
        }

        /// <summary>
        /// Address 212, scaled by 0.1 like the control temperature, with the text and number stored
        /// at index 1 of the two arrays.
        /// </summary>
        public string CurEvaporatorTempStr
        {
            get
            {
                return _realtime[1];
            }
            set
            {
                _realtime[1] = value;
            }
        }

        public double CurEvaporatorTemp
        {
            get
            {
                return _dRealtime[1];
            }
            set
            {
                _dRealtime[1] = value;
            }
        }

        /// <summary>
        /// Address 213, scaled by 0.1, stored at index 2 of both reading arrays.
        /// </summary>
        public string CurCascadeTempStr
        {
            get
            {
                return _realtime[2];
            }
            set
            {
                _realtime[2] = value;
            }
        }

        public double CurCascadeTemp
        {
            get
            {
                return _dRealtime[2];
            }
            set
            {
                _dRealtime[2] = value;
            }
        }
        /// <summary>
        /// Pressure readings use the same 0.1 scaling with a kgf/㎠ suffix. This one reads address
        /// 225, and the next three Str properties read 226, 227 and 228 in order.
        /// </summary>
        public string CurLowStepLowPressureStr
        {
            get
            {
                return _realtime[3];
            }
            set
            {
                _realtime[3] = value;
            }
        }

        public double CurLowStepLowPressure
        {
            get
            {
                return _dRealtime[3];
            }
            set
            {
                _dRealtime[3] = value;
            }
        }

        public string CurLowStepHighPressureStr
        {
            get
            {
                return _realtime[4];
            }
            set
            {
                _realtime[4] = value;
            }
        }

        public double CurLowStepHighPressure
        {
            get
            {
                return _dRealtime[4];
            }
            set
            {
                _dRealtime[4] = value;
            }
        }

        public string CurHighStepLowPressureStr
        {
            get
            {
                return _realtime[5];
            }
            set
            {
                _realtime[5] = value;
            }
        }

        public double CurHighStepLowPressure
        {
            get
            {
                return _dRealtime[5];
            }
            set
            {
                _dRealtime[5] = value;
            }
        }

        public string CurHighStepHighPressureStr
        {
            get
            {
                return _realtime[6];
            }
            set
            {
                _realtime[6] = value;
            }
        }

        public double CurHighStepHighPressure
        {
            get
            {
                return _dRealtime[6];
            }
            set
            {
                _dRealtime[6] = value;
            }
        }
        /// <summary>
        /// Address 235, scaled by 0.1 with the pressure suffix; CurHighStepOPStr reads 236 the same
        /// way.
        /// </summary>
        public string CurLowStepOPStr
        {
            get
            {
                return _realtime[7];
            }
            set
            {
                _realtime[7] = value;
            }
        }

        public double CurLowStepOP
        {
            get
            {
                return _dRealtime[7];
            }
            set
            {
                _dRealtime[7] = value;
            }
        }
        public string CurHighStepOPStr
        {
            get
            {
                return _realtime[8];
            }
            set
            {
                _realtime[8] = value;
            }
        }

        public double CurHighStepOP
        {
            get
            {
                return _dRealtime[8];
            }
            set
            {
                _dRealtime[8] = value;
            }
        }

        /// <summary>
        /// Address 229 shown as a whole-number percentage with no scaling, so raw 65 shows as 65%;
        /// CurLowStepComp holds the same unscaled number.
        /// </summary>
        public string CurLowStepCompStr
        {
            get
            {
                return _realtime[9];
            }
            set
            {
                _realtime[9] = value;
            }
        }

        public double CurLowStepComp
        {
            get
            {
                return _dRealtime[9];
            }
            set
            {
                _dRealtime[9] = value;
            }
        }

        /// <summary>
        /// Index 10 pairs with CurHighStepCompStr; both come from address 237 without scaling. It
        /// is declared before its text twin, unlike the other pairs, which does not change the
        /// index mapping.
        /// </summary>
        public double CurHighStepComp
        {
            get
            {
                return _dRealtime[10];
            }
            set
            {
                _dRealtime[10] = value;
            }
        }
        public string CurHighStepCompStr
        {
            get
            {
                return _realtime[10];
            }
            set
            {
                _realtime[10] = value;
            }
        }

        /// <summary>
        /// Unsigned value of address 217 followed by a percent sign; OutputAO02 reads 218 the same
        /// way.
        /// </summary>
        public string OutputAO01
        {
            get
            {
                return _AO[0];
            }
            set
            {
                _AO[0] = value;
            }
        }

        public string OutputAO02
        {
            get
            {
                return _AO[1];
            }
            set
            {
                _AO[1] = value;
            }
        }

        /// <summary>
        /// Derived rather than read directly: Update sets it to true when the value at address 219
        /// is nonzero, so a zero remaining time clears it.
        /// </summary>
        public bool OnReturnPowerTime
        {
            get
            {
                return _ReturnPowerTime;
            }
            set
            {
                _ReturnPowerTime = value;
            }
        }

        public bool OnStopDelayTime
        {
            get
            {
                return _StopDelayTime;
            }
            set
            {
                _StopDelayTime = value;
            }
        }

        /// <summary>
        /// Address 219 as text. Raw 125 gives 125/60 = 2 and 125 % 60 = 5, formatted as 2 plus the
        /// minute text, a space, then 5 plus the second text. Raw 45 gives 45 plus the second text
        /// only.
        /// </summary>
        public string RemainTimeReturePower
        {
            get
            {
                return _remaintime[0];
            }
            set
            {
                _remaintime[0] = value;
            }
        }

        public string RemainTimeStopDelay
        {
            get
            {
                return _remaintime[1];
            }
            set
            {
                _remaintime[1] = value;
            }
        }

        /// <summary>
        /// Address 248 scaled by 0.1 with a degree suffix; SetupCoolingStep reads 249 the same way.
        /// </summary>
        public string SetupTemp
        {
            get
            {
                return _setup[0];
            }
            set
            {
                _setup[0] = value;
            }
        }

        public string SetupCoolingStep
        {
            get
            {
                return _setup[1];
            }
            set
            {
                _setup[1] = value;
            }
        }

        /// <summary>
        /// Address 251: raw 0 shows the unused text, otherwise the number followed by the second
        /// text. The next five parameters follow the same rule for addresses 252 to 256.
        /// </summary>
        public string ParamReturnPower
        {
            get
            {
                return _param[0];
            }
            set
            {
                _param[0] = value;
            }
        }

        public string ParamStopDelay
        {
            get
            {
                return _param[1];
            }
            set
            {
                _param[1] = value;
            }
        }

        public string ParamPumpDown
        {
            get
            {
                return _param[2];
            }
            set
            {
                _param[2] = value;
            }
        }

        public string ParamCoolingDelay
        {
            get
            {
                return _param[3];
            }
            set
            {
                _param[3] = value;
            }
        }

        public string ParamLowStepDelay
        {
            get
            {
                return _param[4];
            }
            set
            {
                _param[4] = value;
            }
        }

        public string ParamHighStepDelay
        {
            get
            {
                return _param[5];
            }
            set
            {
                _param[5] = value;
            }
        }

        /// <summary>
        /// Address 257 shown as minutes. Unlike its neighbours, zero is not replaced by the unused
        /// text and shows as 0 followed by the minute text.
        /// </summary>
        public string ParamReStartDelay
        {
            get
            {
                return _param[6];
            }
            set
            {
                _param[6] = value;
            }
        }

        /// <summary>
        /// Address 258: zero shows the unused text, otherwise the count followed by the hours text.
        /// </summary>
        public string ParamCompAlramAccum
        {
            get
            {
                return _param[7];
            }
            set
            {
                _param[7] = value;
            }
        }

        /// <summary>
        /// Address 259: zero shows the unused text, otherwise a count of seconds.
        /// </summary>
        public string ParamBYPASSVV
        {
            get
            {
                return _param[8];
            }
            set
            {
                _param[8] = value;
            }
        }
        /// <summary>
        /// Pressure setting from signed address 356 scaled by 0.1; ParamHighStepPumpDown reads 357
        /// the same way.
        /// </summary>
        public string ParamLowStepPumpDown
        {
            get
            {
                return _param[9];
            }
            set
            {
                _param[9] = value;
            }
        }
        public string ParamHighStepPumpDown
        {
            get
            {
                return _param[10];
            }
            set
            {
                _param[10] = value;
            }
        }
        /// <summary>
        /// Address 360 as a two-way choice: zero gives the standard text, and any other value gives
        /// the pump_down text.
        /// </summary>
        public string ParamRemoteStopType
        {
            get
            {
                return _param[11];
            }
            set
            {
                _param[11] = value;
            }
        }
        /// <summary>
        /// Address 363 scaled by 0.1 with the pressure suffix; ParamWaitPumpDownDev reads 364 the
        /// same way.
        /// </summary>
        public string ParamWaitPumpDownPressure
        {
            get
            {
                return _param[12];
            }
            set
            {
                _param[12] = value;
            }
        }
        public string ParamWaitPumpDownDev
        {
            get
            {
                return _param[13];
            }
            set
            {
                _param[13] = value;
            }
        }

        /// <summary>
        /// Address 260: zero gives the unit_cooler text, and any other value gives the coil_type
        /// text.
        /// </summary>
        public string OSIndoorUnit
        {
            get
            {
                return _ossystem[0];
            }
            set
            {
                _ossystem[0] = value;
            }
        }

        /// <summary>
        /// Address 261: 0 gives normal and 1 gives step_2. Every other value, including
        /// out-of-range ones, falls to general_operation_after_step.
        /// </summary>
        public string OSRunType
        {
            get
            {
                return _ossystem[1];
            }
            set
            {
                _ossystem[1] = value;
            }
        }

        /// <summary>
        /// Address 262: 0 gives manual, 1 gives auto, and anything else gives mixing.
        /// </summary>
        public string OSAirBlowType
        {
            get
            {
                return _ossystem[2];
            }
            set
            {
                _ossystem[2] = value;
            }
        }

        /// <summary>
        /// Address 263 as whole minutes with zero shown as 0; OSAirBlowMixingStop reads 264 the
        /// same way.
        /// </summary>
        public string OSAirBlowMixingStart
        {
            get
            {
                return _ossystem[3];
            }
            set
            {
                _ossystem[3] = value;
            }
        }

        public string OSAirBlowMixingStop
        {
            get
            {
                return _ossystem[4];
            }
            set
            {
                _ossystem[4] = value;
            }
        }

        /// <summary>
        /// Address 265 scaled by 0.1 with the pressure suffix; OSCPTimeCPCDev reads 266.
        /// </summary>
        public string OSCPTimeCPCSet
        {
            get
            {
                return _ossystem[5];
            }
            set
            {
                _ossystem[5] = value;
            }
        }

        public string OSCPTimeCPCDev
        {
            get
            {
                return _ossystem[6];
            }
            set
            {
                _ossystem[6] = value;
            }
        }

        /// <summary>
        /// Temperature from signed address 269 scaled by 0.1 with a degree suffix; OSCascadeDev
        /// reads 270.
        /// </summary>
        public string OSCascadeSet
        {
            get
            {
                return _ossystem[7];
            }
            set
            {
                _ossystem[7] = value;
            }
        }

        public string OSCascadeDev
        {
            get
            {
                return _ossystem[8];
            }
            set
            {
                _ossystem[8] = value;
            }
        }

        /// <summary>
        /// Address 271 scaled by 0.1 with the pressure suffix; OSCFMDev reads 272.
        /// </summary>
        public string OSCFMSet
        {
            get
            {
                return _ossystem[9];
            }
            set
            {
                _ossystem[9] = value;
            }
        }

        public string OSCFMDev
        {
            get
            {
                return _ossystem[10];
            }
            set
            {
                _ossystem[10] = value;
            }
        }

        /// <summary>
        /// Address 361 scaled by 0.1, with OSCFM2Dev reading 362. These two sit apart from the
        /// other system options in the address range, yet still fill the last two slots of the same
        /// array.
        /// </summary>
        public string OSCFM2Set
        {
            get
            {
                return _ossystem[11];
            }
            set
            {
                _ossystem[11] = value;
            }
        }

        public string OSCFM2Dev
        {
            get
            {
                return _ossystem[12];
            }
            set
            {
                _ossystem[12] = value;
            }
        }

        /// <summary>
        /// Address 273: 0 gives the unused text, 1 gives natural, and anything else gives heater.
        /// </summary>
        public string DefrostRunType
        {
            get
            {
                return _defrost[0];
            }
            set
            {
                _defrost[0] = value;
            }
        }

        /// <summary>
        /// Address 274 as whole minutes, with zero shown as 0.
        /// </summary>
        public string DefrostRunTime
        {
            get
            {
                return _defrost[1];
            }
            set
            {
                _defrost[1] = value;
            }
        }

        /// <summary>
        /// Address 275: zero gives the cycle text, and any other value gives comp_cycle.
        /// </summary>
        public string DefrostStartCondition
        {
            get
            {
                return _defrost[2];
            }
            set
            {
                _defrost[2] = value;
            }
        }

        /// <summary>
        /// Address 276 as hours; DefrostStartCompCycle reads 277 the same way.
        /// </summary>
        public string DefrostStartCycle
        {
            get
            {
                return _defrost[3];
            }
            set
            {
                _defrost[3] = value;
            }
        }

        public string DefrostStartCompCycle
        {
            get
            {
                return _defrost[4];
            }
            set
            {
                _defrost[4] = value;
            }
        }

        /// <summary>
        /// Address 278: zero shows the unused text, otherwise a count of seconds.
        /// </summary>
        public string DefrostAfterCooling
        {
            get
            {
                return _defrost[5];
            }
            set
            {
                _defrost[5] = value;
            }
        }

        /// <summary>
        /// Bit 0x1 of address 279; the next two flags are bits 0x2 and 0x4 of the same register.
        /// </summary>
        public bool SensorUseLowStepPressure
        {
            get
            {
                bool val = _bsensor[0];
                return val;
            }
            set
            {
                _bsensor[0] = value;
            }
        }

        public bool SensorUseHighStepPressure
        {
            get
            {
                bool val = _bsensor[1];
                return val;
            }
            set
            {
                _bsensor[1] = value;
            }
        }

        public bool SensorUseOP
        {
            get
            {
                bool val = _bsensor[2];
                return val;
            }
            set
            {
                _bsensor[2] = value;
            }
        }

        /// <summary>
        /// Unlike the three bit flags before it, this flag counts the whole value at address 280 as
        /// on when it is 1 or more. The evaporator and cascade flags do the same with 281 and 282.
        /// </summary>
        public bool SensorUseControl
        {
            get
            {
                bool val = _bsensor[3];
                return val;
            }
            set
            {
                _bsensor[3] = value;
            }
        }

        public bool SensorUseEvaporator
        {
            get
            {
                bool val = _bsensor[4];
                return val;
            }
            set
            {
                _bsensor[4] = value;
            }
        }

        public bool SensorUseCascade
        {
            get
            {
                bool val = _bsensor[5];
                return val;
            }
            set
            {
                _bsensor[5] = value;
            }
        }

        /// <summary>
        /// Text twin of SensorUseLowStepPressure, holding the used or unused text chosen from the
        /// flag at the same index. Setting either property alone leaves the two out of step until
        /// the next Update.
        /// </summary>
        public string SensorUseLowStepPressureStr
        {
            get
            {
                return _sensor[0];
            }
            set
            {
                _sensor[0] = value;
            }
        }

        public string SensorUseHighStepPressureStr
        {
            get
            {
                return _sensor[1];
            }
            set
            {
                _sensor[1] = value;
            }
        }

        public string SensorUseOPStr
        {
            get
            {
                return _sensor[2];
            }
            set
            {
                _sensor[2] = value;
            }
        }

        public string SensorUseControlStr
        {
            get
            {
                return _sensor[3];
            }
            set
            {
                _sensor[3] = value;
            }
        }

        public string SensorUseEvaporatorStr
        {
            get
            {
                return _sensor[4];
            }
            set
            {
                _sensor[4] = value;
            }
        }

        public string SensorUseCascadeStr
        {
            get
            {
                return _sensor[5];
            }
            set
            {
                _sensor[5] = value;
            }
        }

        /// <summary>
        /// Calibration offset from signed address 286, scaled by 0.1 with a degree suffix.
        /// </summary>
        public string SensorControlTempCal
        {
            get
            {
                return _sensor[6];
            }
            set
            {
                _sensor[6] = value;
            }
        }

        /// <summary>
        /// Address 288, while SensorEvaporatorTempCal at index 14 reads 287.
        /// </summary>
        public string SensorCascadeTempCal
        {
            get
            {
                return _sensor[7];
            }
            set
            {
                _sensor[7] = value;
            }
        }

        /// <summary>
        /// Pressure offsets: addresses 292 to 295 feed this property and the next three in order,
        /// each scaled by 0.1 with the pressure suffix.
        /// </summary>
        public string SensorLowStepLowPressureCal
        {
            get
            {
                return _sensor[8];
            }
            set
            {
                _sensor[8] = value;
            }
        }

        public string SensorLowStepHighPressureCal
        {
            get
            {
                return _sensor[9];
            }
            set
            {
                _sensor[9] = value;
            }
        }

        public string SensorHighStepLowPressureCal
        {
            get
            {
                return _sensor[10];
            }
            set
            {
                _sensor[10] = value;
            }
        }

        public string SensorHighStepHighPressureCal
        {
            get
            {
                return _sensor[11];
            }
            set
            {
                _sensor[11] = value;
            }
        }

        /// <summary>
        /// Address 358 scaled by 0.1; SensorHighStepOPCal reads 359.
        /// </summary>
        public string SensorLowStepOPCal
        {
            get
            {
                return _sensor[12];
            }
            set
            {
                _sensor[12] = value;
            }
        }

        public string SensorHighStepOPCal
        {
            get
            {
                return _sensor[13];
            }
            set
            {
                _sensor[13] = value;
            }
        }

        public string SensorEvaporatorTempCal
        {
            get
            {
                return _sensor[14];
            }
            set
            {
                _sensor[14] = value;
            }
        }

        /// <summary>
        /// Address 296: 0 gives the unused text, 1 gives the literal CFM, and anything else gives
        /// CFM2. SetupAO02Type reads 297 the same way.
        /// </summary>
        public string SetupAO01Type
        {
            get
            {
                return _setupAo[0];
            }
            set
            {
                _setupAo[0] = value;
            }
        }

        public string SetupAO02Type
        {
            get
            {
                return _setupAo[1];
            }
            set
            {
                _setupAo[1] = value;
            }
        }

        /// <summary>
        /// Signed address 300 as a whole percent without scaling, so raw -5 shows -5%; SetupAO02Cal
        /// reads 301.
        /// </summary>
        public string SetupAO01Cal
        {
            get
            {
                return _setupAo[2];
            }
            set
            {
                _setupAo[2] = value;
            }
        }

        public string SetupAO02Cal
        {
            get
            {
                return _setupAo[3];
            }
            set
            {
                _setupAo[3] = value;
            }
        }

        /// <summary>
        /// Address 298: 0 gives 4~20mA, 1 gives 0~5V, and anything else gives 0~10V;
        /// SetupAO02OutPutType reads 299. These indexes 4 and 5 are filled from lower addresses
        /// than indexes 2 and 3.
        /// </summary>
        public string SetupAO01OutPutType
        {
            get
            {
                return _setupAo[4];
            }
            set
            {
                _setupAo[4] = value;
            }
        }

        public string SetupAO02OutPutType
        {
            get
            {
                return _setupAo[5];
            }
            set
            {
                _setupAo[5] = value;
            }
        }

        /// <summary>
        /// Address 302: raw -901 shows the unused text, and any other value is scaled by 0.1, so
        /// -50 shows -5.0℃. SetupWarningHighTemp reads 303 with the same marker.
        /// </summary>
        public string SetupWarningLowTemp
        {
            get
            {
                return _setupwarning[0];
            }
            set
            {
                _setupwarning[0] = value;
            }
        }

        public string SetupWarningHighTemp
        {
            get
            {
                return _setupwarning[1];
            }
            set
            {
                _setupwarning[1] = value;
            }
        }

        /// <summary>
        /// Address 365 with the pressure suffix, where raw -11 shows the unused text;
        /// SetupWarningHighStepOPLowLimit reads 366 with the same marker.
        /// </summary>
        public string SetupWarningLowStepOPLowLimit
        {
            get
            {
                return _setupwarning[2];
            }
            set
            {
                _setupwarning[2] = value;
            }
        }

        public string SetupWarningHighStepOPLowLimit
        {
            get
            {
                return _setupwarning[3];
            }
            set
            {
                _setupwarning[3] = value;
            }
        }

        /// <summary>
        /// Address 367: raw -401 shows the unused text, otherwise a temperature scaled by 0.1.
        /// </summary>
        public string SetupWarningCascadeOvercooling
        {
            get
            {
                return _setupwarning[4];
            }
            set
            {
                _setupwarning[4] = value;
            }
        }

        /// <summary>
        /// Address 368, always scaled by 0.1 and shown as a temperature; no raw value is treated as
        /// unused here.
        /// </summary>
        public string SetupWarningCascadeOvercoolingDev
        {
            get
            {
                return _setupwarning[5];
            }
            set
            {
                _setupwarning[5] = value;
            }
        }

        /// <summary>
        /// Contact type from bit 0x001 of address 304; the next eight properties take bits 0x002 to
        /// 0x100 in order.
        /// </summary>
        public string CPCompLowStep
        {
            get
            {
                return _cp[0];
            }
            set
            {
                _cp[0] = value;
            }
        }

        public string CPCompHighStep
        {
            get
            {
                return _cp[1];
            }
            set
            {
                _cp[1] = value;
            }
        }

        public string CPOPSLowStep
        {
            get
            {
                return _cp[2];
            }
            set
            {
                _cp[2] = value;
            }
        }

        public string CPOPSHighStep
        {
            get
            {
                return _cp[3];
            }
            set
            {
                _cp[3] = value;
            }
        }

        public string CPINTSLowStep
        {
            get
            {
                return _cp[4];
            }
            set
            {
                _cp[4] = value;
            }
        }

        public string CPINTSHighStep
        {
            get
            {
                return _cp[5];
            }
            set
            {
                _cp[5] = value;
            }
        }

        public string CPAirBlowOverCurrnet
        {
            get
            {
                return _cp[6];
            }
            set
            {
                _cp[6] = value;
            }
        }

        public string CPCondenseFanOverCurrnt
        {
            get
            {
                return _cp[7];
            }
            set
            {
                _cp[7] = value;
            }
        }

        public string CPCondenseFan2OverCurrnt
        {
            get
            {
                return _cp[8];
            }
            set
            {
                _cp[8] = value;
            }
        }

        /// <summary>
        /// Bit 0x400 of address 304. Bit 0x200, which lies between this and the bit for
        /// CPCondenseFan2OverCurrnt, is not read into any entry.
        /// </summary>
        public string CPRemoteStop
        {
            get
            {
                return _cp[9];
            }
            set
            {
                _cp[9] = value;
            }
        }

        /// <summary>
        /// Address 305 in seconds, with zero shown as the unused text; the next eight properties
        /// read 306 to 313 in order.
        /// </summary>
        public string CPTimeCompLowStep
        {
            get
            {
                return _cpTime[0];
            }
            set
            {
                _cpTime[0] = value;
            }
        }

        public string CPTimeCompHighStep
        {
            get
            {
                return _cpTime[1];
            }
            set
            {
                _cpTime[1] = value;
            }
        }

        public string CPTimeOPSLowStep
        {
            get
            {
                return _cpTime[2];
            }
            set
            {
                _cpTime[2] = value;
            }
        }

        public string CPTimeOPSHighStep
        {
            get
            {
                return _cpTime[3];
            }
            set
            {
                _cpTime[3] = value;
            }
        }

        public string CPTimeINTSLowStep
        {
            get
            {
                return _cpTime[4];
            }
            set
            {
                _cpTime[4] = value;
            }
        }

        public string CPTimeINTSHighStep
        {
            get
            {
                return _cpTime[5];
            }
            set
            {
                _cpTime[5] = value;
            }
        }

        public string CPTimeAirBlowOverCurrnet
        {
            get
            {
                return _cpTime[6];
            }
            set
            {
                _cpTime[6] = value;
            }
        }

        public string CPTimeCondenseFanOverCurrnt
        {
            get
            {
                return _cpTime[7];
            }
            set
            {
                _cpTime[7] = value;
            }
        }

        public string CPTimeCondenseFan2OverCurrnt
        {
            get
            {
                return _cpTime[8];
            }
            set
            {
                _cpTime[8] = value;
            }
        }

        /// <summary>
        /// Address 315 rather than 314, formatted the same way as the other CP times.
        /// </summary>
        public string CPTimeRemoteStop
        {
            get
            {
                return _cpTime[9];
            }
            set
            {
                _cpTime[9] = value;
            }
        }

        /// <summary>
        /// Address 347 as hours; ACDefrost through ACCondenserFan2 read 348 to 352 in order.
        /// </summary>
        public string ACCoolerFan
        {
            get
            {
                return _accumTime[0];
            }
            set
            {
                _accumTime[0] = value;
            }
        }

        public string ACDefrost
        {
            get
            {
                return _accumTime[1];
            }
            set
            {
                _accumTime[1] = value;
            }
        }

        public string ACCompLowStep
        {
            get
            {
                return _accumTime[2];
            }
            set
            {
                _accumTime[2] = value;
            }
        }

        public string ACCompHighStep
        {
            get
            {
                return _accumTime[3];
            }
            set
            {
                _accumTime[3] = value;
            }
        }

        public string ACCondenserFan
        {
            get
            {
                return _accumTime[4];
            }
            set
            {
                _accumTime[4] = value;
            }
        }

        public string ACCondenserFan2
        {
            get
            {
                return _accumTime[5];
            }
            set
            {
                _accumTime[5] = value;
            }
        }

        /// <summary>
        /// Bit 0x1 of address 244; each following warning through WarnCFM takes the next bit,
        /// ending at 0x8000.
        /// </summary>
        public bool WarnPT1
        {
            get
            {
                bool val = _warnings[0];
                return val;
            }
            set
            {
                _warnings[0] = value;
            }
        }

        public bool WarnPT2
        {
            get
            {
                bool val = _warnings[1];
                return val;
            }
            set
            {
                _warnings[1] = value;
            }
        }

        public bool WarnNTC
        {
            get
            {
                bool val = _warnings[2];
                return val;
            }
            set
            {
                _warnings[2] = value;
            }
        }

        public bool WarnAI1
        {
            get
            {
                bool val = _warnings[3];
                return val;
            }
            set
            {
                _warnings[3] = value;
            }
        }

        public bool WarnAI2
        {
            get
            {
                bool val = _warnings[4];
                return val;
            }
            set
            {
                _warnings[4] = value;
            }
        }

        public bool WarnINT_NTC
        {
            get
            {
                bool val = _warnings[5];
                return val;
            }
            set
            {
                _warnings[5] = value;
            }
        }

        public bool WarnLowTemp
        {
            get
            {
                bool val = _warnings[6];
                return val;
            }
            set
            {
                _warnings[6] = value;
            }
        }

        public bool WarnHighTemp
        {
            get
            {
                bool val = _warnings[7];
                return val;
            }
            set
            {
                _warnings[7] = value;
            }
        }

        public bool WarnCompLowStep
        {
            get
            {
                bool val = _warnings[8];
                return val;
            }
            set
            {
                _warnings[8] = value;
            }
        }

        public bool WarnCompHighStep
        {
            get
            {
                bool val = _warnings[9];
                return val;
            }
            set
            {
                _warnings[9] = value;
            }
        }

        public bool WarnOPSLowStep
        {
            get
            {
                bool val = _warnings[10];
                return val;
            }
            set
            {
                _warnings[10] = value;
            }
        }

        public bool WarnOPSHighStep
        {
            get
            {
                bool val = _warnings[11];
                return val;
            }
            set
            {
                _warnings[11] = value;
            }
        }

        public bool WarnINTLowStep
        {
            get
            {
                bool val = _warnings[12];
                return val;
            }
            set
            {
                _warnings[12] = value;
            }
        }

        public bool WarnINTHighStep
        {
            get
            {
                bool val = _warnings[13];
                return val;
            }
            set
            {
                _warnings[13] = value;
            }
        }

        public bool WarnFan
        {
            get
            {
                bool val = _warnings[14];
                return val;
            }
            set
            {
                _warnings[14] = value;
            }
        }

        public bool WarnCFM
        {
            get
            {
                bool val = _warnings[15];
                return val;
            }
            set
            {
                _warnings[15] = value;
            }
        }

        /// <summary>
        /// First flag from address 245, bit 0x1; the rest through WarnHighStepOPLowLimit take bits
        /// 0x2 to 0x1000 in order.
        /// </summary>
        public bool WarnLowStepPressureSensorComm
        {
            get
            {
                bool val = _warnings[16];
                return val;
            }
            set
            {
                _warnings[16] = value;
            }
        }

        public bool WarnLowStepLowPressureSensor
        {
            get
            {
                bool val = _warnings[17];
                return val;
            }
            set
            {
                _warnings[17] = value;
            }
        }

        public bool WarnLowStepHighPressureSensor
        {
            get
            {
                bool val = _warnings[18];
                return val;
            }
            set
            {
                _warnings[18] = value;
            }
        }

        public bool WarnHighStepPressureSensorComm
        {
            get
            {
                bool val = _warnings[19];
                return val;
            }
            set
            {
                _warnings[19] = value;
            }
        }

        public bool WarnHighStepLowPressureSensor
        {
            get
            {
                bool val = _warnings[20];
                return val;
            }
            set
            {
                _warnings[20] = value;
            }
        }

        public bool WarnHighStepHighPressureSensor
        {
            get
            {
                bool val = _warnings[21];
                return val;
            }
            set
            {
                _warnings[21] = value;
            }
        }

        public bool WarnOPSensorComm
        {
            get
            {
                bool val = _warnings[22];
                return val;
            }
            set
            {
                _warnings[22] = value;
            }
        }

        public bool WarnLowStepOPSensor
        {
            get
            {
                bool val = _warnings[23];
                return val;
            }
            set
            {
                _warnings[23] = value;
            }
        }

        public bool WarnHighStepOPSensor
        {
            get
            {
                bool val = _warnings[24];
                return val;
            }
            set
            {
                _warnings[24] = value;
            }
        }

        public bool WarnCFM2
        {
            get
            {
                bool val = _warnings[25];
                return val;
            }
            set
            {
                _warnings[25] = value;
            }
        }

        public bool WarnCascadeOverCooling
        {
            get
            {
                bool val = _warnings[26];
                return val;
            }
            set
            {
                _warnings[26] = value;
            }
        }

        public bool WarnLowStepOPLowLimit
        {
            get
            {
                bool val = _warnings[27];
                return val;
            }
            set
            {
                _warnings[27] = value;
            }
        }

        public bool WarnHighStepOPLowLimit
        {
            get
            {
                bool val = _warnings[28];
                return val;
            }
            set
            {
                _warnings[28] = value;
            }
        }

        /// <summary>
        /// Address 230: zero gives the normal text and any nonzero value the step_2 text. The same
        /// test decides how CurStep and CurStepRunTime are filled.
        /// </summary>
        public string CurMode
        {
            get
            {
                return _curstate[0];
            }
            set
            {
                _curstate[0] = value;
            }
        }

        /// <summary>
        /// In normal mode this is a dash; otherwise it is the number at address 232 followed by the
        /// step_2 text.
        /// </summary>
        public string CurStep
        {
            get
            {
                return _curstate[1];
            }
            set
            {
                _curstate[1] = value;
            }
        }

        /// <summary>
        /// In normal mode this is the fixed placeholder ---:--. Otherwise it is address 231 split
        /// by 60 into a three-digit and a two-digit part, so raw 754 gives 012:34.
        /// </summary>
        public string CurStepRunTime
        {
            get
            {
                return _curstate[2];
            }
            set
            {
                _curstate[2] = value;
            }
        }

        public string CurDefrostStartCycle
        {
            get
            {
                return _curstate[3];
            }
            set
            {
                _curstate[3] = value;
            }
        }

        /// <summary>
        /// While SystemDefrost is set, Update fills this from address 234 as minutes and seconds;
        /// otherwise it fills it from address 233 as hours and minutes. DefrostTitle changes along
        /// with it.
        /// </summary>
        public string CurDefrostRunTime
        {
            get
            {
                return _curstate[4];
            }
            set
            {
                _curstate[4] = value;
            }
        }

        #endregion Realtime Info.

        #region Set INfo.

        /// <summary>
        /// Text form of address 316 followed by the step_2 text; Init sets it to empty.
        /// </summary>
        private string _setRunStep;

        public string SetRunStep
        {
            get
            {
                return _setRunStep;
            }
            set
            {
                _setRunStep = value;
            }
        }

        /// <summary>
        /// Holds the number from address 232, which Update writes in both branches of the mode
        /// check, so it is refreshed on every Update whatever the mode. It differs from SetRunStep,
        /// which reads 316.
        /// </summary>
        private ushort _ussetRunStep;

        public ushort UsSetRunStep
        {
            get
            {
                return _ussetRunStep;
            }
            set
            {
                _ussetRunStep = value;
            }
        }

        /// <summary>
        /// Fifteen step temperatures. Update reads entry i from signed address 317 + 2i,
        /// interleaved with the run times, so step 1 uses 317 and step 15 uses 345.
        /// </summary>
        private string[] _stepSetTemp = new string[15];

        /// <summary>
        /// Step 1, at index 0 of both step arrays: the temperature scaled by 0.1 with a degree
        /// suffix.
        /// </summary>
        public string StepSet01Temp
        {
            get
            {
                return _stepSetTemp[0];
            }
            set
            {
                _stepSetTemp[0] = value;
            }
        }

        /// <summary>
        /// Run times paired with _stepSetTemp. Entry i comes from address 318 + 2i, so step 1 uses
        /// 318 and step 15 uses 346, each shown as a count followed by the hours text.
        /// </summary>
        private string[] _stepSetRunTime = new string[15];
        public string StepSet01RunTime
        {
            get
            {
                return _stepSetRunTime[0];
            }
            set
            {
                _stepSetRunTime[0] = value;
            }
        }

        public string StepSet02Temp
        {
            get
            {
                return _stepSetTemp[1];
            }
            set
            {
                _stepSetTemp[1] = value;
            }
        }

        public string StepSet02RunTime
        {
            get
            {
                return _stepSetRunTime[1];
            }
            set
            {
                _stepSetRunTime[1] = value;
            }
        }

        public string StepSet03Temp
        {
            get
            {
                return _stepSetTemp[2];
            }
            set
            {
                _stepSetTemp[2] = value;
            }
        }

        public string StepSet03RunTime
        {
            get
            {
                return _stepSetRunTime[2];
            }
            set
            {
                _stepSetRunTime[2] = value;
            }
        }

        public string StepSet04Temp
        {
            get
            {
                return _stepSetTemp[3];
            }
            set
            {
                _stepSetTemp[3] = value;
            }
        }

        public string StepSet04RunTime
        {
            get
            {
                return _stepSetRunTime[3];
            }
            set
            {
                _stepSetRunTime[3] = value;
            }
        }

        public string StepSet05Temp
        {
            get
            {
                return _stepSetTemp[4];
            }
            set
            {
                _stepSetTemp[4] = value;
            }
        }

        public string StepSet05RunTime
        {
            get
            {
                return _stepSetRunTime[4];
            }
            set
            {
                _stepSetRunTime[4] = value;
            }
        }

        public string StepSet06Temp
        {
            get
            {
                return _stepSetTemp[5];
            }
            set
            {
                _stepSetTemp[5] = value;
            }
        }

        public string StepSet06RunTime
        {
            get
            {
                return _stepSetRunTime[5];
            }
            set
            {
                _stepSetRunTime[5] = value;
            }
        }

        public string StepSet07Temp
        {
            get
            {
                return _stepSetTemp[6];
            }
            set
            {
                _stepSetTemp[6] = value;
            }
        }

        public string StepSet07RunTime
        {
            get
            {
                return _stepSetRunTime[6];
            }
            set
            {
                _stepSetRunTime[6] = value;
            }
        }

        public string StepSet08Temp
        {
            get
            {
                return _stepSetTemp[7];
            }
            set
            {
                _stepSetTemp[7] = value;
            }
        }

        public string StepSet08RunTime
        {
            get
            {
                return _stepSetRunTime[7];
            }
            set
            {
                _stepSetRunTime[7] = value;
            }
        }

        public string StepSet09Temp
        {
            get
            {
                return _stepSetTemp[8];
            }
            set
            {
                _stepSetTemp[8] = value;
            }
        }

        public string StepSet09RunTime
        {
            get
            {
                return _stepSetRunTime[8];
            }
            set
            {
                _stepSetRunTime[8] = value;
            }
        }

        public string StepSet10Temp
        {
            get
            {
                return _stepSetTemp[9];
            }
            set
            {
                _stepSetTemp[9] = value;
            }
        }

        public string StepSet10RunTime
        {
            get
            {
                return _stepSetRunTime[9];
            }
            set
            {
                _stepSetRunTime[9] = value;
            }
        }

        public string StepSet11Temp
        {
            get
            {
                return _stepSetTemp[10];
            }
            set
            {
                _stepSetTemp[10] = value;
            }
        }

        public string StepSet11RunTime
        {
            get
            {
                return _stepSetRunTime[10];
            }
            set
            {
                _stepSetRunTime[10] = value;
            }
        }

        public string StepSet12Temp
        {
            get
            {
                return _stepSetTemp[11];
            }
            set
            {
                _stepSetTemp[11] = value;
            }
        }

        public string StepSet12RunTime
        {
            get
            {
                return _stepSetRunTime[11];
            }
            set
            {
                _stepSetRunTime[11] = value;
            }
        }

        public string StepSet13Temp
        {
            get
            {
                return _stepSetTemp[12];
            }
            set
            {
                _stepSetTemp[12] = value;
            }
        }

        public string StepSet13RunTime
        {
            get
            {
                return _stepSetRunTime[12];
            }
            set
            {
                _stepSetRunTime[12] = value;
            }
        }

        public string StepSet14Temp
        {
            get
            {
                return _stepSetTemp[13];
            }
            set
            {
                _stepSetTemp[13] = value;
            }
        }

        public string StepSet14RunTime
        {
            get
            {
                return _stepSetRunTime[13];
            }
            set
            {
                _stepSetRunTime[13] = value;
            }
        }

        /// <summary>
        /// Last step, at index 14. Adding steps means growing both arrays, because the loop in
        /// Update is bounded by _stepSetTemp.Length and indexes _stepSetRunTime with the same
        /// counter.
        /// </summary>
        public string StepSet15Temp
        {
            get
            {
                return _stepSetTemp[14];
            }
            set
            {
                _stepSetTemp[14] = value;
            }
        }

        public string StepSet15RunTime
        {
            get
            {
                return _stepSetRunTime[14];
            }
            set
            {
                _stepSetRunTime[14] = value;
            }
        }

        /// <summary>
        /// Label for CurDefrostRunTime. Update sets it to the remain_time_defrost_stop text while
        /// defrosting and to defrost_start_remain_time otherwise; Init leaves it untouched.
        /// </summary>
        private string _strDefrostTitle;
        public string DefrostTitle
        {
            get
            {
                return _strDefrostTitle;
            }
            set
            {
                _strDefrostTitle = value;
            }
        }

        #endregion Set Info.

        /// <summary>
        /// Decodes a full snapshot in one pass and notifies once at the end, so bound views see one
        /// consistent set. Every read goes through Util.CalAddress with an address between 200 and
        /// 368, so the input must hold values for that whole range; only null and empty arrays are
        /// screened here.
        /// </summary>
        public void Update(byte[] data)
        {
            // Null or empty input returns before any field is touched, leaving every value as it
            // was and raising no notification.
            if (null == data)
                return;
            if (0 == data.Length)
                return;

            // Clock values are cast straight to int; an invalid day or month passes through as is.
            Hour = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)200);
            Minute = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)201);
            Second = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)202);
            Date = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)203);
            Month = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)204);
            Year = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)205);
            DayOfWeek = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)206);

            // tmpData is reused for many registers below. The remote-stop branch can replace it
            // with address 241, which is harmless only because it is reloaded from 207 right
            // after.
            ushort tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)243);
            _system[0] = (tmpData & 0x2) > 0 ? true : false;
            _system[1] = (tmpData & 0x10) > 0 ? true : false;
            _system[2] = (tmpData & 0x20) > 0 ? true : false;
            // The defrost bit decides the title, the source address and the units of the remaining
            // time together.
            if ((tmpData & 0x20) > 0)
            {
                var tempData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)234);

                DefrostTitle = Res2Str("remain_time_defrost_stop");
                // Worked example: raw 125 gives 125/60 = 2 and 125 % 60 = 5, so the text is 2, the
                // minute text, 5 and the second text with no space between the parts, unlike the
                // remaining-time strings further down.
                if (tempData >= 60)
                {
                    _curstate[4] = string.Format("{0}{1}{2}{3}", tempData / 60, Res2Str("minute"), tempData % 60, Res2Str("sec"));
                }
                else
                {
                    _curstate[4] = string.Format("{0}{1}", tempData, Res2Str("sec"));
                }
            }
            else
            {
                // Outside defrost, the count at address 233 is split by 60 into hours and minutes:
                // raw 90 gives 1 plus the hours text, then 30 plus the minute text.
                var tempData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)233);

                DefrostTitle = Res2Str("defrost_start_remain_time");
                if (tempData >= 60)
                {
                    _curstate[4] = string.Format("{0}{1}{2}{3}", tempData / 60, Res2Str("hours"), tempData % 60, Res2Str("minute"));
                }
                else
                {
                    _curstate[4] = string.Format("{0}{1}", tempData, Res2Str("minute"));
                }
            }
            // Bit 0x8000 of address 243 sets the remote-stop flag by itself; bit 0x1 of address
            // 241 is consulted only when that bit is clear.
            if ((tmpData & 0x8000) > 0)
            {
                _system[3] = (tmpData & 0x8000) > 0 ? true : false;
            }
            else
            {
                tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)241);
                _system[3] = (tmpData & 0x1) > 0 ? true : false;
            }
            // Eight output bits packed from low to high in one register, mapped to indexes 0 to 7.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)207);
            _outputs[0] = (tmpData & 0x1) > 0 ? true : false;
            _outputs[1] = (tmpData & 0x2) > 0 ? true : false;
            _outputs[2] = (tmpData & 0x4) > 0 ? true : false;
            _outputs[3] = (tmpData & 0x8) > 0 ? true : false;
            _outputs[4] = (tmpData & 0x10) > 0 ? true : false;
            _outputs[5] = (tmpData & 0x20) > 0 ? true : false;
            _outputs[6] = (tmpData & 0x40) > 0 ? true : false;
            _outputs[7] = (tmpData & 0x80) > 0 ? true : false;

            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)208);
            _outputs[8] = (tmpData & 0x1) > 0 ? true : false;
            _outputs[9] = (tmpData & 0x2) > 0 ? true : false;

            // These are signed reads, so negative temperatures come through; the same scaled value
            // goes to both the text array and the numeric array.
            var data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)211);
            _realtime[0] = string.Format("{0:F1}℃", data16 * 0.1);
            _dRealtime[0] = data16 * 0.1;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)212);
            _realtime[1] = string.Format("{0:F1}℃", data16 * 0.1);
            _dRealtime[1] = data16 * 0.1;
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)213);
            _realtime[2] = string.Format("{0:F1}℃", data16 * 0.1);
            _dRealtime[2] = data16 * 0.1;

            // Pressures use the same 0.1 scaling: raw 152 gives 15.2kgf/㎠ in the text and 15.2 in
            // the numeric array.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)225);
            _realtime[3] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            _dRealtime[3] = data16 * 0.1;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)226);
            _realtime[4] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            _dRealtime[4] = data16 * 0.1;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)227);
            _realtime[5] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            _dRealtime[5] = data16 * 0.1;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)228);
            _realtime[6] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            _dRealtime[6] = data16 * 0.1;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)235);
            _realtime[7] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            _dRealtime[7] = data16 * 0.1;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)236);
            _realtime[8] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            _dRealtime[8] = data16 * 0.1;
            // Percent readings are stored unscaled in both arrays, so _dRealtime[9] and [10] hold
            // whole numbers, unlike the other entries.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)229);
            _realtime[9] = string.Format("{0}%", data16);
            _dRealtime[9] = data16;
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)237);
            _realtime[10] = string.Format("{0}%", data16);
            _dRealtime[10] = data16;

            // Unsigned read with no scaling, so the analog output percent is never negative.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)217);
            _AO[0] = string.Format("{0}%", tmpData);

            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)218);
            _AO[1] = string.Format("{0}%", tmpData);

            // strData starts empty, but one branch or the other always assigns it before it is
            // used.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)219);
            string strData = string.Empty;
            // Raw 125 gives 2 plus the minute text, a space, then 5 plus the second text. Raw 0
            // gives 0 plus the second text and clears OnReturnPowerTime.
            if (tmpData >= 60)
            {
                strData = string.Format("{0}{1} {2}{3}", tmpData / 60, Res2Str("minute"), tmpData % 60, Res2Str("sec"));
            }
            else
                strData = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            _remaintime[0] = strData;
            _ReturnPowerTime = (0 != tmpData);

            // Same formatting and flag rule as address 219, applied to the stop delay and
            // OnStopDelayTime.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)220);
            if (tmpData >= 60)
            {
                strData = string.Format("{0}{1} {2}{3}", tmpData / 60, Res2Str("minute"), tmpData % 60, Res2Str("sec"));
            }
            else
                strData = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            _remaintime[1] = strData;
            _StopDelayTime = (0 != tmpData);

            // Setup temperatures use signed reads and 0.1 scaling, so raw 35 shows 3.5℃.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)248);
            _setup[0] = string.Format("{0:F1}℃", data16 * 0.1);

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)249);
            _setup[1] = string.Format("{0:F1}℃", data16 * 0.1);
            // Durations: zero means the unused text; anything else is a plain count of seconds
            // with no minute split, so 125 shows as 125 plus the second text.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)251);
            if (tmpData == 0)
                _param[0] = Res2Str("unused");
            else
                _param[0] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)252);
            if (tmpData == 0)
                _param[1] = Res2Str("unused");
            else
                _param[1] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)253);
            if (tmpData == 0)
                _param[2] = Res2Str("unused");
            else
                _param[2] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)254);
            if (tmpData == 0)
                _param[3] = Res2Str("unused");
            else
                _param[3] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)255);
            if (tmpData == 0)
                _param[4] = Res2Str("unused");
            else
                _param[4] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)256);
            if (tmpData == 0)
                _param[5] = Res2Str("unused");
            else
                _param[5] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            // Address 257 has no unused case, so zero shows as 0 followed by the minute text.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)257);
            _param[6] = string.Format("{0}{1}", tmpData, Res2Str("minute"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)258);
            if (tmpData == 0)
                _param[7] = Res2Str("unused");
            else
                _param[7] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)259);
            if (tmpData == 0)
                _param[8] = Res2Str("unused");
            else
                _param[8] = string.Format("{0}{1}", tmpData, Res2Str("sec"));

            // Addresses 356 and 357 lie far from 251 to 259, yet they fill the next parameter
            // slots, 9 and 10.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)356);
            _param[9] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)357);
            _param[10] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);

            // Any nonzero value, not only 1, picks the pump_down text.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)360);
            if (tmpData == 0)
                _param[11] = Res2Str("standard");
            else
                _param[11] = Res2Str("pump_down");
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)363);
            _param[12] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)364);
            _param[13] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);

            // Zero selects unit_cooler and any other value coil_type, so only the zero case is
            // singled out.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)260);
            if (tmpData == 0)
                _ossystem[0] = Res2Str("unit_cooler");
            else
                _ossystem[0] = Res2Str("coil_type");
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)261);
            // 0 and 1 have their own texts; values of 2 and above all fall into the last choice.
            if (tmpData == 0)
                _ossystem[1] = Res2Str("normal");
            else if (tmpData == 1)
                _ossystem[1] = Res2Str("step_2");
            else
                _ossystem[1] = Res2Str("general_operation_after_step");
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)262);
            if (tmpData == 0)
                _ossystem[2] = Res2Str("manual");
            else if (tmpData == 1)
                _ossystem[2] = Res2Str("auto");
            else
                _ossystem[2] = Res2Str("mixing");
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)263);
            _ossystem[3] = string.Format("{0}{1}", tmpData, Res2Str("minute"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)264);
            _ossystem[4] = string.Format("{0}{1}", tmpData, Res2Str("minute"));
            // Signed reads scaled by 0.1, so raw 35 shows as 3.5 with the suffix; the pressure and
            // temperature suffixes alternate by address.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)265);
            _ossystem[5] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)266);
            _ossystem[6] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)269);
            _ossystem[7] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)270);
            _ossystem[8] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)271);
            _ossystem[9] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)272);
            _ossystem[10] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)361);
            _ossystem[11] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)362);
            _ossystem[12] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);

            // strData is reused as scratch for each choice and copied into the array before it is
            // overwritten.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)273);
            if (tmpData == 0)
                strData = Res2Str("unused");
            else if (tmpData == 1)
                strData = Res2Str("natural");
            else
                strData = Res2Str("heater");
            _defrost[0] = strData;
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)274);
            _defrost[1] = string.Format("{0}{1}", tmpData, Res2Str("minute"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)275);
            if (tmpData == 0)
                strData = Res2Str("cycle");
            else
                strData = Res2Str("comp_cycle");
            _defrost[2] = strData;
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)276);
            _defrost[3] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)277);
            _defrost[4] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)278);
            if (tmpData == 0)
                _defrost[5] = Res2Str("unused");
            else
                _defrost[5] = string.Format("{0}{1}", tmpData, Res2Str("sec"));

            // The first three sensor flags are separate bits of one register; the next three each
            // use a whole register.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)279);
            _bsensor[0] = (tmpData & 0x1) > 0 ? true : false;
            _sensor[0] = (_bsensor[0]) ? Res2Str("used") : Res2Str("unused");
            _bsensor[1] = (tmpData & 0x2) > 0 ? true : false;
            _sensor[1] = (_bsensor[1]) ? Res2Str("used") : Res2Str("unused");
            _bsensor[2] = (tmpData & 0x4) > 0 ? true : false;
            _sensor[2] = (_bsensor[2]) ? Res2Str("used") : Res2Str("unused");
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)280);
            // Any value of 1 or more counts as used, so raw 2 also reads as used.
            _bsensor[3] = (tmpData >= 1) ? true : false;
            _sensor[3] = _bsensor[3] ? Res2Str("used") : Res2Str("unused");
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)281);
            _bsensor[4] = (tmpData >= 1) ? true : false;
            _sensor[4] = _bsensor[4] ? Res2Str("used") : Res2Str("unused");
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)282);
            _bsensor[5] = (tmpData >= 1) ? true : false;
            _sensor[5] = _bsensor[5] ? Res2Str("used") : Res2Str("unused");

            // Calibration offsets are read out of address order: 286, 288, then pressures 292 to
            // 295, 358 and 359, and finally 287 for the evaporator at index 14.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)286);
            _sensor[6] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)288);
            _sensor[7] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)292);
            _sensor[8] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)293);
            _sensor[9] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)294);
            _sensor[10] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)295);
            _sensor[11] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)358);
            _sensor[12] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)359);
            _sensor[13] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)287);
            _sensor[14] = string.Format("{0:F1}℃", data16 * 0.1);

            // The type choices use literal CFM and CFM2 text rather than resource strings; only
            // zero goes through Res2Str.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)296);
            if (tmpData == 0)
                strData = Res2Str("unused");
            else if (tmpData == 1)
                strData = "CFM";
            else
                strData = "CFM2";
            _setupAo[0] = strData;
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)297);
            if (tmpData == 0)
                strData = Res2Str("unused");
            else if (tmpData == 1)
                strData = "CFM";
            else
                strData = "CFM2";
            _setupAo[1] = strData;
            // Signed but unscaled, so raw -5 shows -5%.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)300);
            _setupAo[2] = string.Format("{0}%", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)301);
            _setupAo[3] = string.Format("{0}%", data16);
            // Output range choice: 0 and 1 have fixed texts, and any value above 1 gives 0~10V.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)298);
            if (tmpData == 0)
                strData = "4~20mA";
            else if (tmpData == 1)
                strData = "0~5V";
            else
                strData = "0~10V";
            _setupAo[4] = strData;
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)299);
            if (tmpData == 0)
                strData = "4~20mA";
            else if (tmpData == 1)
                strData = "0~5V";
            else
                strData = "0~10V";
            _setupAo[5] = strData;

            // Each threshold is compared with its marker before scaling: raw -901 shows the unused
            // text, while -900 would show -90.0℃.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)302);
            if (data16 == -901)
                _setupwarning[0] = Res2Str("unused");
            else
                _setupwarning[0] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)303);
            if (data16 == -901)
                _setupwarning[1] = Res2Str("unused");
            else
                _setupwarning[1] = string.Format("{0:F1}℃", data16 * 0.1);
            // Pressure thresholds use -11 as the unused marker; raw -10 would show -1.0kgf/㎠.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)365);
            if (data16 == -11)
                _setupwarning[2] = Res2Str("unused");
            else
                _setupwarning[2] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)366);
            if (data16 == -11)
                _setupwarning[3] = Res2Str("unused");
            else
                _setupwarning[3] = string.Format("{0:F1}kgf/㎠", data16 * 0.1);
            // The cascade overcooling threshold uses -401 as its marker; any other raw value is
            // scaled by 0.1.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)367);
            if (data16 == -401)
                _setupwarning[4] = Res2Str("unused");
            else
                _setupwarning[4] = string.Format("{0:F1}℃", data16 * 0.1);
            // The deviation has no unused marker, so every raw value is formatted.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)368);
            _setupwarning[5] = string.Format("{0:F1}℃", data16 * 0.1);

            // A clear bit gives N.O and a set bit N.C. Bits 0x001 to 0x100 feed indexes 0 to 8,
            // and bit 0x400 feeds index 9.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)304);
            _cp[0] = ((tmpData & 0x001) == 0) ? "N.O" : "N.C";
            _cp[1] = ((tmpData & 0x002) == 0) ? "N.O" : "N.C";
            _cp[2] = ((tmpData & 0x004) == 0) ? "N.O" : "N.C";
            _cp[3] = ((tmpData & 0x008) == 0) ? "N.O" : "N.C";
            _cp[4] = ((tmpData & 0x010) == 0) ? "N.O" : "N.C";
            _cp[5] = ((tmpData & 0x020) == 0) ? "N.O" : "N.C";
            _cp[6] = ((tmpData & 0x040) == 0) ? "N.O" : "N.C";
            _cp[7] = ((tmpData & 0x080) == 0) ? "N.O" : "N.C";
            _cp[8] = ((tmpData & 0x100) == 0) ? "N.O" : "N.C";
            _cp[9] = ((tmpData & 0x400) == 0) ? "N.O" : "N.C";

            // Ten durations where zero shows the unused text; the addresses run 305 to 313, then
            // 315.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)305);
            if (tmpData == 0)
                _cpTime[0] = Res2Str("unused");
            else
                _cpTime[0] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)306);
            if (tmpData == 0)
                _cpTime[1] = Res2Str("unused");
            else
                _cpTime[1] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)307);
            if (tmpData == 0)
                _cpTime[2] = Res2Str("unused");
            else
                _cpTime[2] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)308);
            if (tmpData == 0)
                _cpTime[3] = Res2Str("unused");
            else
                _cpTime[3] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)309);
            if (tmpData == 0)
                _cpTime[4] = Res2Str("unused");
            else
                _cpTime[4] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)310);
            if (tmpData == 0)
                _cpTime[5] = Res2Str("unused");
            else
                _cpTime[5] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)311);
            if (tmpData == 0)
                _cpTime[6] = Res2Str("unused");
            else
                _cpTime[6] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)312);
            if (tmpData == 0)
                _cpTime[7] = Res2Str("unused");
            else
                _cpTime[7] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)313);
            if (tmpData == 0)
                _cpTime[8] = Res2Str("unused");
            else
                _cpTime[8] = string.Format("{0}{1}", tmpData, Res2Str("sec"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)315);
            if (tmpData == 0)
                _cpTime[9] = Res2Str("unused");
            else
                _cpTime[9] = string.Format("{0}{1}", tmpData, Res2Str("sec"));

            // Totals are unsigned counts shown as hours, with no unused case.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)347);
            _accumTime[0] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)348);
            _accumTime[1] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)349);
            _accumTime[2] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)350);
            _accumTime[3] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)351);
            _accumTime[4] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)352);
            _accumTime[5] = string.Format("{0}{1}", tmpData, Res2Str("hours"));

            // All sixteen bits of address 244 map to warnings 0 to 15; a raw 0x0005 sets WarnPT1
            // and WarnNTC only.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)244);
            _warnings[0] = (tmpData & 0x1) > 0 ? true : false;
            _warnings[1] = (tmpData & 0x2) > 0 ? true : false;
            _warnings[2] = (tmpData & 0x4) > 0 ? true : false;
            _warnings[3] = (tmpData & 0x8) > 0 ? true : false;
            _warnings[4] = (tmpData & 0x10) > 0 ? true : false;
            _warnings[5] = (tmpData & 0x20) > 0 ? true : false;
            _warnings[6] = (tmpData & 0x40) > 0 ? true : false;
            _warnings[7] = (tmpData & 0x80) > 0 ? true : false;
            _warnings[8] = (tmpData & 0x100) > 0 ? true : false;
            _warnings[9] = (tmpData & 0x200) > 0 ? true : false;
            _warnings[10] = (tmpData & 0x400) > 0 ? true : false;
            _warnings[11] = (tmpData & 0x800) > 0 ? true : false;
            _warnings[12] = (tmpData & 0x1000) > 0 ? true : false;
            _warnings[13] = (tmpData & 0x2000) > 0 ? true : false;
            _warnings[14] = (tmpData & 0x4000) > 0 ? true : false;
            _warnings[15] = (tmpData & 0x8000) > 0 ? true : false;
            // Address 245 supplies warnings 16 to 28 from bits 0x1 to 0x1000; higher bits are
            // ignored.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)245);
            _warnings[16] = (tmpData & 0x1) > 0 ? true : false;
            _warnings[17] = (tmpData & 0x2) > 0 ? true : false;
            _warnings[18] = (tmpData & 0x4) > 0 ? true : false;
            _warnings[19] = (tmpData & 0x8) > 0 ? true : false;
            _warnings[20] = (tmpData & 0x10) > 0 ? true : false;
            _warnings[21] = (tmpData & 0x20) > 0 ? true : false;
            _warnings[22] = (tmpData & 0x40) > 0 ? true : false;
            _warnings[23] = (tmpData & 0x80) > 0 ? true : false;
            _warnings[24] = (tmpData & 0x100) > 0 ? true : false;
            _warnings[25] = (tmpData & 0x200) > 0 ? true : false;
            _warnings[26] = (tmpData & 0x400) > 0 ? true : false;
            _warnings[27] = (tmpData & 0x800) > 0 ? true : false;
            _warnings[28] = (tmpData & 0x1000) > 0 ? true : false;

            // Mode at address 230: zero means normal with placeholder step text, and any other
            // value means step mode.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)230);
            if (tmpData == 0)
            {
                strData = Res2Str("normal");
                _curstate[1] = "-";
                _curstate[2] = "---:--";
                // The number at 232 is still read in normal mode so that UsSetRunStep stays
                // current.
                tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)232);
                _ussetRunStep = tmpData;
            }
            else
            {
                strData = Res2Str("step_2");
                tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)232);
                _curstate[1] = string.Format("{0}{1}", tmpData, Res2Str("step_2"));
                _ussetRunStep = tmpData;
                // Address 231 is split by 60 with zero padding: 754 gives 12 and 34, shown as
                // 012:34.
                tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)231);
                _curstate[2] = string.Format("{0:D3}:{1:D2}", tmpData / 60, tmpData % 60);
            }
            // Assigned after the branch so that both paths share one write of the mode text.
            _curstate[0] = strData;

            // The set run step text comes from address 316, separate from UsSetRunStep, which
            // reads 232.
            tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)316);
            _setRunStep = string.Format("{0}{1}", tmpData, Res2Str("step_2"));

            // The loop covers 15 steps and reads the address pairs 317/318 through 345/346; i = 3
            // reads 323 and 324.
            for (int i = 0; i < _stepSetTemp.Length; i++) //step1~15(STEP2)
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)(317 + i * 2));
                _stepSetTemp[i] = string.Format("{0:F1}℃", data16 * 0.1);

                tmpData = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)(318 + i * 2));
                _stepSetRunTime[i] = string.Format("{0}{1}", tmpData, Res2Str("hours"));
            }

            // One notification with an empty name after all fields are written; under the
            // INotifyPropertyChanged convention an empty name stands for every property.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Blanks text to empty, flags to false and numeric readings to -999, clears the run-step
        /// values, then notifies once. The clock fields, OnReturnPowerTime, OnStopDelayTime and
        /// DefrostTitle keep their values.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < _outputs.Length; i++)
            {
                _outputs[i] = false;
            }
            for (int i = 0; i < _realtime.Length; i++)
            {
                _realtime[i] = string.Empty;
            }
            for (int i = 0; i < _dRealtime.Length; i++)
            {
                // Numeric readings start at -999 rather than 0 until an Update writes them, so a
                // view can tell them apart from a real zero.
                _dRealtime[i] = -999;
            }
            for (int i = 0; i < _AO.Length; i++)
            {
                _AO[i] = string.Empty;
            }
            for (int i = 0; i < _remaintime.Length; i++)
            {
                _remaintime[i] = string.Empty;
            }
            for (int i = 0; i < _setup.Length; i++)
            {
                _setup[i] = string.Empty;
            }
            for (int i = 0; i < _param.Length; i++)
            {
                _param[i] = string.Empty;
            }
            for (int i = 0; i < _ossystem.Length; i++)
            {
                _ossystem[i] = string.Empty;
            }
            for (int i = 0; i < _defrost.Length; i++)
            {
                _defrost[i] = string.Empty;
            }
            for (int i = 0; i < _bsensor.Length; i++)
            {
                _bsensor[i] = false;
            }
            for (int i = 0; i < _sensor.Length; i++)
            {
                _sensor[i] = string.Empty;
            }
            for (int i = 0; i < _setupAo.Length; i++)
            {
                _setupAo[i] = string.Empty;
            }
            for (int i = 0; i < _setupwarning.Length; i++)
            {
                _setupwarning[i] = string.Empty;
            }
            for (int i = 0; i < _cp.Length; i++)
            {
                _cp[i] = string.Empty;
            }
            for (int i = 0; i < _cpTime.Length; i++)
            {
                _cpTime[i] = string.Empty;
            }
            for (int i = 0; i < _accumTime.Length; i++)
            {
                _accumTime[i] = string.Empty;
            }
            for (int i = 0; i < _warnings.Length; i++)
            {
                _warnings[i] = false;
            }
            for (int i = 0; i < _stepSetTemp.Length; i++)
            {
                _stepSetTemp[i] = string.Empty;
            }
            for (int i = 0; i < _stepSetRunTime.Length; i++)
            {
                _stepSetRunTime[i] = string.Empty;
            }
            for (int i = 0; i < _curstate.Length; i++)
            {
                _curstate[i] = string.Empty;
            }
            for (int i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }
            // Set through the properties, but these setters do not notify, so the final call below
            // is what refreshes bound views.
            SetRunStep = string.Empty;
            UsSetRunStep = 0;

            // A single notification after every array is reset, matching the way Update notifies.
            OnPropertyChanged("");
        }

    }
}
