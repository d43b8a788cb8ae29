/*
 * Holds the decoded state of one compressor controller for a detail view and turns a raw register
 * snapshot into display-ready values. Update takes the byte array and reads each register address
 * through the Util.CalAddress helpers. It scales, labels or bit-splits each value into a set of
 * fixed-size backing arrays, then raises one change notification with an empty property name. The
 * public properties are plain index accessors into those arrays, and their setters raise nothing,
 * so only that final call in Update refreshes bound views. Init sets the arrays it loops over back
 * to empty strings, false and -999; until Init or Update runs, every string slot holds null.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Inherits Res2Str and OnPropertyChanged from DetailViewModelBase; both are called by Update.
    /// The slot number inside each backing array is the contract between Update and the properties,
    /// so a property and its Update line must move together.
    /// </summary>
    class DV_Compressor_Zalsato_V111Model : DetailViewModelBase
    { 
        #region bool variable

        /// <summary>
        /// Ten digital output flags. Slots 0–7 come from bits 0x01 to 0x80 of the byte at pos + 1
        /// for address 207, and slots 8–9 from bits 0x01 and 0x02 of address 208. Slot order must
        /// match that bit order in Update.
        /// </summary>
        bool[] _output = new bool[10];
        /// <summary>
        /// Slot 0, bit 0x01 of address 207. A value assigned here changes only the cached flag, and
        /// the next Update overwrites it without checking what was set.
        /// </summary>
        public bool Output_YD_C_Main
        {
            get
            {
                return _output[0];
            }
            set
            {
                _output[0] = value;
            }
        }
        /// <summary>
        /// Slot 1, bit 0x02 of address 207.
        /// </summary>
        public bool Output_YD_C_Y
        {
            get
            {
                return _output[1];
            }
            set
            {
                _output[1] = value;
            }
        }
        /// <summary>
        /// Slot 2, bit 0x04 of address 207.
        /// </summary>
        public bool Output_YD_C_D
        {
            get
            {
                return _output[2];
            }
            set
            {
                _output[2] = value;
            }
        }
        /// <summary>
        /// Slot 3, bit 0x08 of address 207.
        /// </summary>
        public bool Output_B_SV
        {
            get
            {
                return _output[3];
            }
            set
            {
                _output[3] = value;
            }
        }
        public bool Output_C_Fan
        {
            get
            {
                return _output[4];
            }
            set
            {
                _output[4] = value;
            }
        }
        /// <summary>
        /// Slot 5, bit 0x20 of address 207.
        /// </summary>
        public bool Output_T_Fault
        {
            get
            {
                return _output[5];
            }
            set
            {
                _output[5] = value;
            }
        }
        public bool Output_T_Alarm
        {
            get
            {
                return _output[6];
            }
            set
            {
                _output[6] = value;
            }
        }
        /// <summary>
        /// Slot 7, bit 0x80, the last flag that fits in the pos + 1 byte of address 207.
        /// </summary>
        public bool Output_Load
        {
            get
            {
                return _output[7];
            }
            set
            {
                _output[7] = value;
            }
        }
        /// <summary>
        /// Slot 8 starts the second register: bit 0x01 of address 208, for which Update calls
        /// mGetConverterAddressPos again to get a fresh pos.
        /// </summary>
        public bool Output_Remote
        {
            get
            {
                return _output[8];
            }
            set
            {
                _output[8] = value;
            }
        }
        /// <summary>
        /// Slot 9, bit 0x02 of address 208; the other bits of that register are not read.
        /// </summary>
        public bool Output_Inverter
        {
            get
            {
                return _output[9];
            }
            set
            {
                _output[9] = value;
            }
        }
        #endregion
        #region string Realtime variable

        /// <summary>
        /// Formatted text for the five analog inputs. _dRealtime holds the same readings as numbers
        /// in the same slot order, so index n of one array always pairs with index n of the other.
        /// </summary>
        string[] _realtime = new string[5];
        /// <summary>
        /// Numeric readings after the 0.1 scaling, for code that compares rather than displays.
        /// Update writes Double.MinValue for a disabled sensor while Init writes -999, so a test
        /// for no reading has to accept both values.
        /// </summary>
        double[] _dRealtime = new double[5];
        /// <summary>
        /// Slot 0, filled from address 215 on every Update with no enable check, unlike the other
        /// four readings; e.g. raw 853 gives "85.3℃".
        /// </summary>
        public string DischargeTemp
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
        /// Numeric form of DischargeTemp; raw 853 gives 85.3, and a negative raw such as -25 gives
        /// -2.5 because the register is read as signed.
        /// </summary>
        public double D_DischargeTemp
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
        /// Address 216 scaled by 0.1 when the oil temperature sensor is enabled (address 347
        /// positive), otherwise "-".
        /// </summary>
        public string OilTemp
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
        public double D_OilTemp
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
        /// Address 217 scaled by 0.1 when address 348 is positive, otherwise "-".
        /// </summary>
        public string SurroundingTemp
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
        public double D_SurroundingTemp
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
        /// Address 218 scaled by 0.1 with a "Bar" suffix; shown as "-" when address 349 is zero or
        /// negative.
        /// </summary>
        public string DischargePressure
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
        /// <summary>
        /// Numeric counterpart of DischargePressure: it reads slot 3, filled from address 218 when
        /// that sensor is enabled and Double.MinValue when it is not.
        /// </summary>
        public double D_SurroundingPressure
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
        /// <summary>
        /// Slot 4, from address 219 whenever address 350 is positive, including type codes above 3
        /// that are labelled unknown. The suffix is "Bar", while setting values elsewhere use
        /// "barg".
        /// </summary>
        public string OilPressure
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
        public double D_OilPressure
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

        #endregion
        #region string OP variable

        /// <summary>
        /// Nine operation-status strings. Slot 8 is the controller clock text built first in
        /// Update. Slots 0 and 3 are blanked when no countdown is active.
        /// </summary>
        string[] _op = new string[9];
        /// <summary>
        /// Shows the outage-recovery countdown when address 221 is positive, else the stop-delay
        /// countdown from 222, else an empty string. When both are running, the recovery countdown
        /// wins.
        /// </summary>
        public string OP_SystemProgress
        {
            get
            {
                return _op[0];
            }
            set
            {
                _op[0] = value;
            }
        }
        /// <summary>
        /// Whole seconds from address 223; unlike slot 0 it is never blanked, so an idle counter
        /// reads 0 plus the sec text.
        /// </summary>
        public string OP_UnloadOPTime
        {
            get
            {
                return _op[1];
            }
            set
            {
                _op[1] = value;
            }
        }
        /// <summary>
        /// Whole seconds from address 224, shown even at zero.
        /// </summary>
        public string OP_StopProgress
        {
            get
            {
                return _op[2];
            }
            set
            {
                _op[2] = value;
            }
        }
        /// <summary>
        /// Seconds from address 225, or from 226 when 225 is zero or negative. Both sources use the
        /// same format, so the text does not tell which one supplied it.
        /// </summary>
        public string OP_B_SVProgress
        {
            get
            {
                return _op[3];
            }
            set
            {
                _op[3] = value;
            }
        }
        /// <summary>
        /// Raw address 227 with an "RPM" suffix and no scaling.
        /// </summary>
        public string OP_InverterRPM
        {
            get
            {
                return _op[4];
            }
            set
            {
                _op[4] = value;
            }
        }
        /// <summary>
        /// Whole seconds from address 228, shown even at zero.
        /// </summary>
        public string OP_CompRestartProgress
        {
            get
            {
                return _op[5];
            }
            set
            {
                _op[5] = value;
            }
        }
        /// <summary>
        /// Raw address 229 as a whole percent.
        /// </summary>
        public string OP_LoadAmount
        {
            get
            {
                return _op[6];
            }
            set
            {
                _op[6] = value;
            }
        }
        /// <summary>
        /// Percent text from address 213, read right after the output bits and before the sensor
        /// configuration.
        /// </summary>
        public string OP_InverterRate
        {
            get
            {
                return _op[7];
            }
            set
            {
                _op[7] = value;
            }
        }
        /// <summary>
        /// Text built from addresses 200 to 206: three slash-separated fields, three
        /// colon-separated fields and a weekday name in brackets.
        /// </summary>
        public string OP_Clock
        {
            get
            {
                return _op[8];
            }
            set
            {
                _op[8] = value;
            }
        }

        #endregion

        #region bool System variable
        /// <summary>
        /// Seven run-state flags, all decoded from address 249. Slots 0–4 come from the byte at pos
        /// + 1, and slots 5–6 from the byte at pos.
        /// </summary>
        bool[] _system = new bool[7];

        /// <summary>
        /// Bit 0x01 of address 249's pos + 1 byte. Bit 0x02 is skipped, so Unload sits on 0x04.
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
        /// <summary>
        /// Bit 0x04 of address 249's pos + 1 byte.
        /// </summary>
        public bool Unload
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
        /// <summary>
        /// Bit 0x08 of address 249's pos + 1 byte.
        /// </summary>
        public bool Load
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
        /// <summary>
        /// Bit 0x10 of address 249's pos + 1 byte.
        /// </summary>
        public bool AutoStop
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
        /// <summary>
        /// Bit 0x20 of address 249's pos + 1 byte, the last flag taken from that byte.
        /// </summary>
        public bool ManualStop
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
        /// The first flag taken from the other byte of address 249: bit 0x08 of data[pos]. Bits
        /// 0x01 to 0x04 of that byte are not read.
        /// </summary>
        public bool RemoteStop
        {
            get
            {
                return _system[5];
            }
            set
            {
                _system[5] = value;
            }
        }
        /// <summary>
        /// Bit 0x10 of data[pos] for address 249.
        /// </summary>
        public bool EmergencyStop
        {
            get
            {
                return _system[6];
            }
            set
            {
                _system[6] = value;
            }
        }

        #endregion
        #region bool Alarm variable

       /// <summary>
       /// Twenty-three alarm flags spread over two registers. The pos + 1 byte of address 250 fills
       /// slots 0–7, its pos byte fills 8–15, and the pos + 1 byte of address 251 fills 16–22, with
       /// bit 0x80 there unread.
       /// </summary>
       bool[] _alarm = new bool[23];

        /// <summary>
        /// Bit 0x01 of address 250's pos + 1 byte. Like every flag here, an assigned value lasts
        /// only until the next Update.
        /// </summary>
        public bool Alarm_DischargeTempSensor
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
        public bool Alarm_OilTempSensor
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
        public bool Alarm_SurroundingTempSensor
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
        public bool Alarm_DischargePressSensor
        {
            get
            {
                return _alarm[3];
            }
            set
            {
                _alarm[3] = value;
            }
        }
        public bool Alarm_OilPressSensor
        {
            get
            {
                return _alarm[4];
            }
            set
            {
                _alarm[4] = value;
            }
        }
        public bool Alarm_InnerTempSensor
        {
            get
            {
                return _alarm[5];
            }
            set
            {
                _alarm[5] = value;
            }
        }
        /// <summary>
        /// Bit 0x40 of address 250's pos + 1 byte.
        /// </summary>
        public bool Alarm_DP
        {
            get
            {
                return _alarm[6];
            }
            set
            {
                _alarm[6] = value;
            }
        }
        /// <summary>
        /// Bit 0x80, the last flag from address 250's pos + 1 byte.
        /// </summary>
        public bool Alarm_External
        {
            get
            {
                return _alarm[7];
            }
            set
            {
                _alarm[7] = value;
            }
        }
        /// <summary>
        /// Slot 8 is where decoding moves to the byte at pos of address 250, starting again at bit
        /// 0x01.
        /// </summary>
        public bool Alarm_CompEOCR
        {
            get
            {
                return _alarm[8];
            }
            set
            {
                _alarm[8] = value;
            }
        }
        public bool Alarm_CoolingFanEOCR
        {
            get
            {
                return _alarm[9];
            }
            set
            {
                _alarm[9] = value;
            }
        }
        /// <summary>
        /// Bit 0x04 of the pos byte of address 250.
        /// </summary>
        public bool Alarm_WaterFlow
        {
            get
            {
                return _alarm[10];
            }
            set
            {
                _alarm[10] = value;
            }
        }
        public bool Alarm_RP
        {
            get
            {
                return _alarm[11];
            }
            set
            {
                _alarm[11] = value;
            }
        }
        /// <summary>
        /// Bit 0x10 of the pos byte of address 250; the three exchange flags after it take 0x20,
        /// 0x40 and 0x80.
        /// </summary>
        public bool Alarm_AirFilterExchange
        {
            get
            {
                return _alarm[12];
            }
            set
            {
                _alarm[12] = value;
            }
        }
        public bool Alarm_SeparatorExchange
        {
            get
            {
                return _alarm[13];
            }
            set
            {
                _alarm[13] = value;
            }
        }
        public bool Alarm_OilFilterExchange
        {
            get
            {
                return _alarm[14];
            }
            set
            {
                _alarm[14] = value;
            }
        }
        /// <summary>
        /// Bit 0x80 of the pos byte of address 250, the last flag from that register.
        /// </summary>
        public bool Alarm_LubricantExchange
        {
            get
            {
                return _alarm[15];
            }
            set
            {
                _alarm[15] = value;
            }
        }
        /// <summary>
        /// First flag of address 251, bit 0x01 of its pos + 1 byte.
        /// </summary>
        public bool Alarm_DischargeUpperLimit
        {
            get
            {
                return _alarm[16];
            }
            set
            {
                _alarm[16] = value;
            }
        }
        public bool Alarm_DischargeOverheat
        {
            get
            {
                return _alarm[17];
            }
            set
            {
                _alarm[17] = value;
            }
        }
        /// <summary>
        /// Bit 0x04 of address 251.
        /// </summary>
        public bool Alarm_OilLowerLimitPress
        {
            get
            {
                return _alarm[18];
            }
            set
            {
                _alarm[18] = value;
            }
        }
        public bool Alarm_OilUpperLimitPress
        {
            get
            {
                return _alarm[19];
            }
            set
            {
                _alarm[19] = value;
            }
        }
        /// <summary>
        /// Bit 0x10 of address 251.
        /// </summary>
        public bool Alarm_LowerLimitTempTemp
        {
            get
            {
                return _alarm[20];
            }
            set
            {
                _alarm[20] = value;
            }
        }
        public bool Alarm_UpperLimitTempTemp
        {
            get
            {
                return _alarm[21];
            }
            set
            {
                _alarm[21] = value;
            }
        }
        /// <summary>
        /// Bit 0x40 of address 251 and the last alarm slot, so a new flag needs _alarm grown past
        /// 23.
        /// </summary>
        public bool Alarm_MotorGreaseExchange
        {
            get
            {
                return _alarm[22];
            }
            set
            {
                _alarm[22] = value;
            }
        }
        #endregion
        #region string Run variable

        /// <summary>
        /// Eight running-time counters from addresses 304 to 311 in slot order. They are read as
        /// UInt16, so values run from 0 to 65535 and never print negative.
        /// </summary>
        string[] _run = new string[8];

        /// <summary>
        /// Address 304 followed by the text Res2Str returns for "time".
        /// </summary>
        public string Run_Total
        {
            get
            {
                return _run[0];
            }
            set
            {
                _run[0] = value;
            }
        }
        /// <summary>
        /// Address 305, unsigned, with the "time" text.
        /// </summary>
        public string Run_AirFilter
        {
            get
            {
                return _run[1];
            }
            set
            {
                _run[1] = value;
            }
        }
        public string Run_Separator
        {
            get
            {
                return _run[2];
            }
            set
            {
                _run[2] = value;
            }
        }
        public string Run_OilFilter
        {
            get
            {
                return _run[3];
            }
            set
            {
                _run[3] = value;
            }
        }
        public string Run_Lubricant
        {
            get
            {
                return _run[4];
            }
            set
            {
                _run[4] = value;
            }
        }
        public string Run_CoolingFan
        {
            get
            {
                return _run[5];
            }
            set
            {
                _run[5] = value;
            }
        }
        /// <summary>
        /// Address 310, unsigned.
        /// </summary>
        public string Run_Load
        {
            get
            {
                return _run[6];
            }
            set
            {
                _run[6] = value;
            }
        }
        /// <summary>
        /// Address 311, the last counter in the run block.
        /// </summary>
        public string Run_MotorGrease
        {
            get
            {
                return _run[7];
            }
            set
            {
                _run[7] = value;
            }
        }
        #endregion
        #region string SystemSettings variable

        /// <summary>
        /// Four mode selections. Each is a 0/1 code turned into localized text, and any other code
        /// becomes the literal "unknown", which is not localized.
        /// </summary>
        string[] _systemSettings = new string[4];

        /// <summary>
        /// Address 358: 0 gives the auto text and 1 the manual text, the reverse of
        /// Settings_InverterComp at address 370.
        /// </summary>
        public string SystemSettings_AutoManual
        {
            get
            {
                return _systemSettings[0];
            }
            set
            {
                _systemSettings[0] = value;
            }
        }
        /// <summary>
        /// Address 359: 0 load, 1 unload.
        /// </summary>
        public string SystemSettings_LoadUnload
        {
            get
            {
                return _systemSettings[1];
            }
            set
            {
                _systemSettings[1] = value;
            }
        }
        /// <summary>
        /// Address 360: 0 remote, 1 local.
        /// </summary>
        public string SystemSettings_RemoteLocal
        {
            get
            {
                return _systemSettings[2];
            }
            set
            {
                _systemSettings[2] = value;
            }
        }
        /// <summary>
        /// Address 369: 0 gives the mode_a text, 1 the mode_b text.
        /// </summary>
        public string SystemSettings_ABMode
        {
            get
            {
                return _systemSettings[3];
            }
            set
            {
                _systemSettings[3] = value;
            }
        }
        #endregion
        #region string Settings variable

        /// <summary>
        /// Ten controller settings. Slots are not filled in address order; e.g. slot 1 comes from
        /// address 255 and slot 0 from 256.
        /// </summary>
        string[] _settings = new string[10];

        /// <summary>
        /// Address 256 in tenths of a bar; e.g. raw 75 gives "7.5barg".
        /// </summary>
        public string Settings_ModeA_Unload_Press
        {
            get
            {
                return _settings[0];
            }
            set
            {
                _settings[0] = value;
            }
        }
        /// <summary>
        /// Address 255, read before the unload value, also in tenths of a bar.
        /// </summary>
        public string Settings_ModeA_Load_Press
        {
            get
            {
                return _settings[1];
            }
            set
            {
                _settings[1] = value;
            }
        }
        /// <summary>
        /// Address 366 in tenths of a bar, formatted like the mode A pair.
        /// </summary>
        public string Settings_ModeB_Unload_Press
        {
            get
            {
                return _settings[2];
            }
            set
            {
                _settings[2] = value;
            }
        }
        /// <summary>
        /// Address 365 in tenths of a bar.
        /// </summary>
        public string Settings_ModeB_Load_Press
        {
            get
            {
                return _settings[3];
            }
            set
            {
                _settings[3] = value;
            }
        }
        /// <summary>
        /// Address 258 in tenths of a degree, with no unused case; the stop temperature follows at
        /// 259.
        /// </summary>
        public string Settings_CoolingFanRunTemp
        {
            get
            {
                return _settings[4];
            }
            set
            {
                _settings[4] = value;
            }
        }
        /// <summary>
        /// Address 259 in tenths of a degree; e.g. raw 650 gives "65.0℃".
        /// </summary>
        public string Settings_CoolingFanStopTemp
        {
            get
            {
                return _settings[5];
            }
            set
            {
                _settings[5] = value;
            }
        }
        /// <summary>
        /// Address 260. Zero shows the unused text; otherwise the count uses the minute text, the
        /// only setting in this class measured in minutes.
        /// </summary>
        public string Settings_AutoStopDelay
        {
            get
            {
                return _settings[6];
            }
            set
            {
                _settings[6] = value;
            }
        }
        /// <summary>
        /// Address 261 in whole seconds; zero means unused.
        /// </summary>
        public string Settings_ManualStopDelay
        {
            get
            {
                return _settings[7];
            }
            set
            {
                _settings[7] = value;
            }
        }
        /// <summary>
        /// Address 265 in whole seconds, zero meaning unused; Update reads it between parameter
        /// addresses 264 and 266.
        /// </summary>
        public string Settings_LoadDelay
        {
            get
            {
                return _settings[8];
            }
            set
            {
                _settings[8] = value;
            }
        }
        /// <summary>
        /// Address 370: 0 manual, 1 auto, anything else "unknown".
        /// </summary>
        public string Settings_InverterComp
        {
            get
            {
                return _settings[9];
            }
            set
            {
                _settings[9] = value;
            }
        }
        #endregion
        #region string Param variable

        /// <summary>
        /// Six timing parameters. Each raw zero shows the unused text instead of a zero count.
        /// </summary>
        string[] _param = new string[6];
        /// <summary>
        /// Address 253 in whole seconds.
        /// </summary>
        public string Param_OutageRecovery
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
        /// <summary>
        /// Address 262 in whole seconds.
        /// </summary>
        public string Param_CompDelay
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
        /// <summary>
        /// Address 263 in whole seconds.
        /// </summary>
        public string Param_CoolingFanDelay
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
        /// <summary>
        /// Address 264 in tenths of a second, unlike the rest of this group; e.g. raw 35 gives
        /// "3.5" plus the sec text.
        /// </summary>
        public string Param_YDSwitchingTime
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
        /// <summary>
        /// Address 367 in whole seconds, read much later in Update than the rest of this group.
        /// </summary>
        public string Param_CompRestart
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
        /// <summary>
        /// Address 266 in whole seconds.
        /// </summary>
        public string Param_B_SVRestart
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
        #endregion
        #region string Output.Setting.ModbusAddr variable

        /// <summary>
        /// Output and analog-output configuration, filled from scattered sources: address 267,
        /// address 362, three bits of address 280, and addresses 342 to 345.
        /// </summary>
        string[] _os = new string[9];

        /// <summary>
        /// Address 267: 0 gives the yd_op text, 1 the inverter text, anything else "unknown".
        /// </summary>
        public string OS_OPMode
        {
            get
            {
                return _os[0];
            }
            set
            {
                _os[0] = value;
            }
        }
        /// <summary>
        /// Address 362: 0 gives the self_holding text, 1 the push text.
        /// </summary>
        public string OS_RemoteInputMode
        {
            get
            {
                return _os[1];
            }
            set
            {
                _os[1] = value;
            }
        }
        /// <summary>
        /// Contact type from bit 0x08 of address 280's pos + 1 byte: a set bit gives "N.C" and a
        /// clear bit "N.O".
        /// </summary>
        public string OS_B_SV_Output
        {
            get
            {
                return _os[2];
            }
            set
            {
                _os[2] = value;
            }
        }
        /// <summary>
        /// Bit 0x20 of address 280's pos + 1 byte, using the same N.C/N.O rule.
        /// </summary>
        public string OS_T_Fault_Output
        {
            get
            {
                return _os[3];
            }
            set
            {
                _os[3] = value;
            }
        }
        /// <summary>
        /// Bit 0x80 of address 280's pos + 1 byte.
        /// </summary>
        public string OS_Load_Output
        {
            get
            {
                return _os[4];
            }
            set
            {
                _os[4] = value;
            }
        }
        /// <summary>
        /// Address 342: 0 gives "4~20㎃", 1 "1~5V", 2 "0~10V". These are the same strings as the
        /// pressure-sensor types, but one code lower, because sensor code 0 means unused.
        /// </summary>
        public string OS_AO1
        {
            get
            {
                return _os[5];
            }
            set
            {
                _os[5] = value;
            }
        }
        /// <summary>
        /// Address 343, using the same coding as OS_AO1.
        /// </summary>
        public string OS_AO2
        {
            get
            {
                return _os[6];
            }
            set
            {
                _os[6] = value;
            }
        }
        /// <summary>
        /// Address 344 as a whole percent with its sign kept; e.g. -3 gives "-3%".
        /// </summary>
        public string OS_AO1Cal
        {
            get
            {
                return _os[7];
            }
            set
            {
                _os[7] = value;
            }
        }
        /// <summary>
        /// Address 345 as a whole percent.
        /// </summary>
        public string OS_AO2Cal
        {
            get
            {
                return _os[8];
            }
            set
            {
                _os[8] = value;
            }
        }

        #endregion
        #region string Inverter variable

        /// <summary>
        /// Nine inverter settings; each raw zero shows the unused text. Slots 2 and 3 come from
        /// addresses 374 and 373, and slot 4 from 393, out of address order.
        /// </summary>
        string[] _inverter = new string[9];

        /// <summary>
        /// Address 371 in tenths of a second.
        /// </summary>
        public string Inverter_PressMeasureCycle
        {
            get
            {
                return _inverter[0];
            }
            set
            {
                _inverter[0] = value;
            }
        }
        /// <summary>
        /// Address 372 as a whole percent.
        /// </summary>
        public string Inverter_ChangeAmount
        {
            get
            {
                return _inverter[1];
            }
            set
            {
                _inverter[1] = value;
            }
        }
        /// <summary>
        /// Address 374 as a whole percent, read after RestartMaintain's 373.
        /// </summary>
        public string Inverter_FixOP
        {
            get
            {
                return _inverter[2];
            }
            set
            {
                _inverter[2] = value;
            }
        }
        /// <summary>
        /// Address 373 in whole seconds.
        /// </summary>
        public string Inverter_RestartMaintain
        {
            get
            {
                return _inverter[3];
            }
            set
            {
                _inverter[3] = value;
            }
        }
        /// <summary>
        /// Address 393 in tenths of a bar. Address 393 is the one address between the schedule-2
        /// finish-hour block (386–392) and the schedule-1 start-minute block (394–400).
        /// </summary>
        public string Inverter_B_SV_Dev
        {
            get
            {
                return _inverter[4];
            }
            set
            {
                _inverter[4] = value;
            }
        }
        /// <summary>
        /// Address 375 as a whole percent.
        /// </summary>
        public string Inverter_MaxOP
        {
            get
            {
                return _inverter[5];
            }
            set
            {
                _inverter[5] = value;
            }
        }
        /// <summary>
        /// Address 376 as a whole percent.
        /// </summary>
        public string Inverter_MinOP
        {
            get
            {
                return _inverter[6];
            }
            set
            {
                _inverter[6] = value;
            }
        }
        /// <summary>
        /// Address 377 with an "RPM" suffix.
        /// </summary>
        public string Inverter_MaxRPM
        {
            get
            {
                return _inverter[7];
            }
            set
            {
                _inverter[7] = value;
            }
        }
        /// <summary>
        /// Address 378 with an "RPM" suffix.
        /// </summary>
        public string Inverter_MinRPM
        {
            get
            {
                return _inverter[8];
            }
            set
            {
                _inverter[8] = value;
            }
        }
        #endregion
        #region string Contact_Point_variable

        /// <summary>
        /// Ten input contact types from address 279. A set bit means "N.C" and a clear bit "N.O",
        /// so an all-zero register reads N.O everywhere.
        /// </summary>
        string[] _cp = new string[10];

        /// <summary>
        /// Bit 0x01 of address 279's pos + 1 byte.
        /// </summary>
        public string CP_EmergencyStop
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
        public string CP_WaterFlowSW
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
        public string CP_CompEOCR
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
        public string CP_CoolingFanEOCR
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
        public string CP_OverheatTrip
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
        /// <summary>
        /// Bit 0x20 of address 279's pos + 1 byte.
        /// </summary>
        public string CP_Remote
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
        /// <summary>
        /// Bit 0x80 of address 279's pos + 1 byte. Bit 0x40 is not read, so this does not follow on
        /// from CP_Remote's 0x20.
        /// </summary>
        public string CP_G_Load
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
        /// <summary>
        /// Moves to the pos byte of address 279 at bit 0x01; CP_DP and CP_ExternalAlarm follow at
        /// 0x02 and 0x04.
        /// </summary>
        public string CP_G_Select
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
        public string CP_DP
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
        public string CP_ExternalAlarm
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
        #endregion
        #region string AlarmSetting variable

        /// <summary>
        /// Twenty-four alarm thresholds and delays. Delays and exchange intervals use zero as their
        /// unused marker. Oil pressure limits use -11 and oil temperature limits use -1, so a raw
        /// zero for those prints as a real value.
        /// </summary>
        string[] _alarmSetting = new string[24];
        /// <summary>
        /// Address 281 in tenths of a second; zero means unused.
        /// </summary>
        public string AS_EmergencyStop
        {
            get
            {
                return _alarmSetting[0];
            }
            set
            {
                _alarmSetting[0] = value;
            }
        }
        /// <summary>
        /// Address 282 in whole seconds, unlike its neighbours 281 and 283 to 287, which are
        /// tenths.
        /// </summary>
        public string AS_WaterFlowSW
        {
            get
            {
                return _alarmSetting[1];
            }
            set
            {
                _alarmSetting[1] = value;
            }
        }
        /// <summary>
        /// Address 283 in tenths of a second.
        /// </summary>
        public string AS_CompEOCR
        {
            get
            {
                return _alarmSetting[2];
            }
            set
            {
                _alarmSetting[2] = value;
            }
        }
        public string AS_CoolingFanEOCR
        {
            get
            {
                return _alarmSetting[3];
            }
            set
            {
                _alarmSetting[3] = value;
            }
        }
        public string AS_OverheatTrip
        {
            get
            {
                return _alarmSetting[4];
            }
            set
            {
                _alarmSetting[4] = value;
            }
        }
        /// <summary>
        /// Address 286 in tenths of a second.
        /// </summary>
        public string AS_RemoteStart
        {
            get
            {
                return _alarmSetting[5];
            }
            set
            {
                _alarmSetting[5] = value;
            }
        }
       
        /// <summary>
        /// Slot 7, from address 288 in whole seconds; addresses 288 to 291 all use whole seconds.
        /// </summary>
        public string AS_G_Load
        {
            get
            {
                return _alarmSetting[7];
            }
            set
            {
                _alarmSetting[7] = value;
            }
        }
        public string AS_G_Select
        {
            get
            {
                return _alarmSetting[8];
            }
            set
            {
                _alarmSetting[8] = value;
            }
        }
        public string AS_DP
        {
            get
            {
                return _alarmSetting[9];
            }
            set
            {
                _alarmSetting[9] = value;
            }
        }
        /// <summary>
        /// Slot 10, address 291 in whole seconds.
        /// </summary>
        public string AS_ExternalAlarm
        {
            get
            {
                return _alarmSetting[10];
            }
            set
            {
                _alarmSetting[10] = value;
            }
        }
        /// <summary>
        /// Address 296 in tenths of a degree with no unused case; e.g. raw 1050 gives "105.0℃".
        /// </summary>
        public string AS_DischargeTempUpperLimit
        {
            get
            {
                return _alarmSetting[11];
            }
            set
            {
                _alarmSetting[11] = value;
            }
        }
        /// <summary>
        /// Address 297 in tenths of a degree.
        /// </summary>
        public string AS_DischargeOverheat
        {
            get
            {
                return _alarmSetting[12];
            }
            set
            {
                _alarmSetting[12] = value;
            }
        }
        /// <summary>
        /// Address 298 in tenths of a bar. Only raw -11 shows unused; any other value is printed,
        /// e.g. -10 gives "-1.0barg" and 0 gives "0.0barg".
        /// </summary>
        public string AS_OilPressureLowerLimit
        {
            get
            {
                return _alarmSetting[13];
            }
            set
            {
                _alarmSetting[13] = value;
            }
        }
        /// <summary>
        /// Address 299, with the same -11 unused marker.
        /// </summary>
        public string AS_OilPressureUpperLimit
        {
            get
            {
                return _alarmSetting[14];
            }
            set
            {
                _alarmSetting[14] = value;
            }
        }
        /// <summary>
        /// Address 300 in tenths of a degree; -1 marks unused, so raw 0 prints "0.0℃".
        /// </summary>
        public string AS_OilTempUpperLimit
        {
            get
            {
                return _alarmSetting[15];
            }
            set
            {
                _alarmSetting[15] = value;
            }
        }
        /// <summary>
        /// Address 301, with the -1 marker.
        /// </summary>
        public string AS_OilTempUpperLimitRecovery
        {
            get
            {
                return _alarmSetting[16];
            }
            set
            {
                _alarmSetting[16] = value;
            }
        }
        /// <summary>
        /// Address 302, with the -1 marker.
        /// </summary>
        public string AS_OilTempLowerLimit
        {
            get
            {
                return _alarmSetting[17];
            }
            set
            {
                _alarmSetting[17] = value;
            }
        }
        /// <summary>
        /// Address 303, with the -1 marker.
        /// </summary>
        public string AS_OilTempLowerLimitRecovery
        {
            get
            {
                return _alarmSetting[18];
            }
            set
            {
                _alarmSetting[18] = value;
            }
        }
        /// <summary>
        /// Address 292 in whole hours, zero meaning unused. Slots 19–22 come from 292 to 295, while
        /// temperature slots 11–18 are read afterwards from 296 to 303.
        /// </summary>
        public string AS_AirFilterExchange
        {
            get
            {
                return _alarmSetting[19];
            }
            set
            {
                _alarmSetting[19] = value;
            }
        }
        public string AS_SeparatorExchange
        {
            get
            {
                return _alarmSetting[20];
            }
            set
            {
                _alarmSetting[20] = value;
            }
        }
        public string AS_OilFilterExchange
        {
            get
            {
                return _alarmSetting[21];
            }
            set
            {
                _alarmSetting[21] = value;
            }
        }
        /// <summary>
        /// Address 295 in whole hours.
        /// </summary>
        public string AS_LubricantExchange
        {
            get
            {
                return _alarmSetting[22];
            }
            set
            {
                _alarmSetting[22] = value;
            }
        }
        /// <summary>
        /// Slot 23, from address 368 in whole hours, read far from the other exchange intervals.
        /// </summary>
        public string AS_MotorGreaseExchange
        {
            get
            {
                return _alarmSetting[23];
            }
            set
            {
                _alarmSetting[23] = value;
            }
        }
        #endregion
        #region string Sensor variable

        /// <summary>
        /// Thirteen sensor configuration strings. Slots 0–4 describe each input, slots 5–9 hold the
        /// Cal values, slots 10–11 the pressure sensor range, and slot 12 the cooling-fan sensor
        /// type.
        /// </summary>
        string[] _sensor = new string[13];
        /// <summary>
        /// Set to true when the matching configuration register (346 to 350) is positive. Update
        /// uses slots 1–4 to decide whether to read the live values at addresses 216 to 219.
        /// </summary>
        bool[] _useSensor = new bool[5];
        /// <summary>
        /// Address 347: a positive value gives the used text, otherwise the unused text.
        /// </summary>
        public string Sensor_OilTemp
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
        /// <summary>
        /// Gates the read of address 216; Update sets it before decoding the live value in the same
        /// call.
        /// </summary>
        public bool SensorUse_OilTemp
        {
            get
            {
                return _useSensor[1];
            }
            set
            {
                _useSensor[1] = value;
            }
        }
        /// <summary>
        /// Address 348: positive gives used, otherwise unused.
        /// </summary>
        public string Sensor_SurroudingTemp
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
        public bool SensorUse_SurroudingTemp
        {
            get
            {
                return _useSensor[2];
            }
            set
            {
                _useSensor[2] = value;
            }
        }
        /// <summary>
        /// Address 349: 0 unused, 1 "4~20㎃", 2 "1~5V", 3 "0~10V", anything else "unknown". The
        /// enable flag is still true for any positive code, so an unknown type still has its live
        /// value read.
        /// </summary>
        public string Sensor_DischargePress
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
        /// <summary>
        /// Set from the same raw value before the type switch, and it gates the read of address
        /// 218.
        /// </summary>
        public bool SensorUse_DischargePress
        {
            get
            {
                return _useSensor[3];
            }
            set
            {
                _useSensor[3] = value;
            }
        }
        /// <summary>
        /// Address 350, using the same type coding as Sensor_DischargePress.
        /// </summary>
        public string Sensor_OilPress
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
        public bool SensorUse_OilPress
        {
            get
            {
                return _useSensor[4];
            }
            set
            {
                _useSensor[4] = value;
            }
        }
        /// <summary>
        /// Address 352 in tenths of a degree, signed.
        /// </summary>
        public string Sensor_DischargeTempCal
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
        public string Sensor_OilTempCal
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
        /// Address 354 in tenths of a degree.
        /// </summary>
        public string Sensor_SurroundingTempCal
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
        /// Address 355 in tenths of a bar.
        /// </summary>
        public string Sensor_DischargePressCal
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
        /// <summary>
        /// Address 356 in tenths of a bar.
        /// </summary>
        public string Sensor_OilPressCal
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
        /// <summary>
        /// Address 363 as whole barg with no 0.1 scaling, unlike the other pressures in this class.
        /// </summary>
        public string Sensor_PressSensorMax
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
        /// <summary>
        /// Address 364 as whole barg.
        /// </summary>
        public string Sensor_PressSensorMin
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
        /// Address 422: 0 gives the pt_sensor text, 1 ntc_sensor, 2 dual_sensor. This is the last
        /// register Update reads.
        /// </summary>
        public string Sensor_CoolingFanControl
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
        #endregion
        #region string Schedule variable

        /// <summary>
        /// Master schedule switch, true when address 319 is positive. The per-day flags and times
        /// below are decoded whatever its value.
        /// </summary>
        bool _bUseSchedule = false;
        public bool UseSchedule
        {
            get
            {
                return _bUseSchedule;
            }
            set
            {
                _bUseSchedule = value;
            }
        }

        /// <summary>
        /// Per-day enable flags from addresses 335 to 341, with index 0 for Sunday, the same
        /// ordering NumberToDayString uses.
        /// </summary>
        bool[] _useDaySchedule = new bool[7];
        public bool UseDaySchedule_Sunday
        {
            get
            {
                return _useDaySchedule[0];
            }
            set
            {
                _useDaySchedule[0] = value;
            }
        }
        public bool UseDaySchedule_Monday
        {
            get
            {
                return _useDaySchedule[1];
            }
            set
            {
                _useDaySchedule[1] = value;
            }
        }
        public bool UseDaySchedule_Tuesday
        {
            get
            {
                return _useDaySchedule[2];
            }
            set
            {
                _useDaySchedule[2] = value;
            }
        }
        public bool UseDaySchedule_Wednesday
        {
            get
            {
                return _useDaySchedule[3];
            }
            set
            {
                _useDaySchedule[3] = value;
            }
        }
        public bool UseDaySchedule_Thursday
        {
            get
            {
                return _useDaySchedule[4];
            }
            set
            {
                _useDaySchedule[4] = value;
            }
        }
        public bool UseDaySchedule_Friday
        {
            get
            {
                return _useDaySchedule[5];
            }
            set
            {
                _useDaySchedule[5] = value;
            }
        }
        public bool UseDaySchedule_Saturday
        {
            get
            {
                return _useDaySchedule[6];
            }
            set
            {
                _useDaySchedule[6] = value;
            }
        }

        /// <summary>
        /// First-schedule start hours from addresses 321 to 327. All eight time arrays are indexed
        /// 0 for Sunday through 6 for Saturday and are filled in one loop in Update.
        /// </summary>
        string[] _schedule1_start_hour = new string[7];
        public string Schedule1_Start_Hour_Sunday
        {
            get
            {
                return _schedule1_start_hour[0];
            }
            set
            {
                _schedule1_start_hour[0] = value;
            }
        }
        public string Schedule1_Start_Hour_Monday
        {
            get
            {
                return _schedule1_start_hour[1];
            }
            set
            {
                _schedule1_start_hour[1] = value;
            }
        }
        public string Schedule1_Start_Hour_Tuesday
        {
            get
            {
                return _schedule1_start_hour[2];
            }
            set
            {
                _schedule1_start_hour[2] = value;
            }
        }
        public string Schedule1_Start_Hour_Wednesday
        {
            get
            {
                return _schedule1_start_hour[3];
            }
            set
            {
                _schedule1_start_hour[3] = value;
            }
        }
        public string Schedule1_Start_Hour_Thursday
        {
            get
            {
                return _schedule1_start_hour[4];
            }
            set
            {
                _schedule1_start_hour[4] = value;
            }
        }
        public string Schedule1_Start_Hour_Friday
        {
            get
            {
                return _schedule1_start_hour[5];
            }
            set
            {
                _schedule1_start_hour[5] = value;
            }
        }
        public string Schedule1_Start_Hour_Saturday
        {
            get
            {
                return _schedule1_start_hour[6];
            }
            set
            {
                _schedule1_start_hour[6] = value;
            }
        }

        /// <summary>
        /// First-schedule start minutes from addresses 394 to 400, far from the hours at 321 to
        /// 327, so one time's hour and minute are not adjacent registers.
        /// </summary>
        string[] _schedule1_start_min = new string[7];
        public string Schedule1_Start_Min_Sunday
        {
            get
            {
                return _schedule1_start_min[0];
            }
            set
            {
                _schedule1_start_min[0] = value;
            }
        }
        public string Schedule1_Start_Min_Monday
        {
            get
            {
                return _schedule1_start_min[1];
            }
            set
            {
                _schedule1_start_min[1] = value;
            }
        }
        public string Schedule1_Start_Min_Tuesday
        {
            get
            {
                return _schedule1_start_min[2];
            }
            set
            {
                _schedule1_start_min[2] = value;
            }
        }
        public string Schedule1_Start_Min_Wednesday
        {
            get
            {
                return _schedule1_start_min[3];
            }
            set
            {
                _schedule1_start_min[3] = value;
            }
        }
        public string Schedule1_Start_Min_Thursday
        {
            get
            {
                return _schedule1_start_min[4];
            }
            set
            {
                _schedule1_start_min[4] = value;
            }
        }
        public string Schedule1_Start_Min_Friday
        {
            get
            {
                return _schedule1_start_min[5];
            }
            set
            {
                _schedule1_start_min[5] = value;
            }
        }
        public string Schedule1_Start_Min_Saturday
        {
            get
            {
                return _schedule1_start_min[6];
            }
            set
            {
                _schedule1_start_min[6] = value;
            }
        }

        /// <summary>
        /// First-schedule finish hours from addresses 328 to 334.
        /// </summary>
        string[] _schedule1_finish_hour = new string[7];
        public string Schedule1_Finish_Hour_Sunday
        {
            get
            {
                return _schedule1_finish_hour[0];
            }
            set
            {
                _schedule1_finish_hour[0] = value;
            }
        }
        public string Schedule1_Finish_Hour_Monday
        {
            get
            {
                return _schedule1_finish_hour[1];
            }
            set
            {
                _schedule1_finish_hour[1] = value;
            }
        }
        public string Schedule1_Finish_Hour_Tuesday
        {
            get
            {
                return _schedule1_finish_hour[2];
            }
            set
            {
                _schedule1_finish_hour[2] = value;
            }
        }
        public string Schedule1_Finish_Hour_Wednesday
        {
            get
            {
                return _schedule1_finish_hour[3];
            }
            set
            {
                _schedule1_finish_hour[3] = value;
            }
        }
        public string Schedule1_Finish_Hour_Thursday
        {
            get
            {
                return _schedule1_finish_hour[4];
            }
            set
            {
                _schedule1_finish_hour[4] = value;
            }
        }
        public string Schedule1_Finish_Hour_Friday
        {
            get
            {
                return _schedule1_finish_hour[5];
            }
            set
            {
                _schedule1_finish_hour[5] = value;
            }
        }
        public string Schedule1_Finish_Hour_Saturday
        {
            get
            {
                return _schedule1_finish_hour[6];
            }
            set
            {
                _schedule1_finish_hour[6] = value;
            }
        }

        /// <summary>
        /// First-schedule finish minutes from addresses 401 to 407.
        /// </summary>
        string[] _schedule1_finish_min = new string[7];
        public string Schedule1_Finish_Min_Sunday
        {
            get
            {
                return _schedule1_finish_min[0];
            }
            set
            {
                _schedule1_finish_min[0] = value;
            }
        }
        public string Schedule1_Finish_Min_Monday
        {
            get
            {
                return _schedule1_finish_min[1];
            }
            set
            {
                _schedule1_finish_min[1] = value;
            }
        }
        public string Schedule1_Finish_Min_Tuesday
        {
            get
            {
                return _schedule1_finish_min[2];
            }
            set
            {
                _schedule1_finish_min[2] = value;
            }
        }
        public string Schedule1_Finish_Min_Wednesday
        {
            get
            {
                return _schedule1_finish_min[3];
            }
            set
            {
                _schedule1_finish_min[3] = value;
            }
        }
        public string Schedule1_Finish_Min_Thursday
        {
            get
            {
                return _schedule1_finish_min[4];
            }
            set
            {
                _schedule1_finish_min[4] = value;
            }
        }
        public string Schedule1_Finish_Min_Friday
        {
            get
            {
                return _schedule1_finish_min[5];
            }
            set
            {
                _schedule1_finish_min[5] = value;
            }
        }
        public string Schedule1_Finish_Min_Saturday
        {
            get
            {
                return _schedule1_finish_min[6];
            }
            set
            {
                _schedule1_finish_min[6] = value;
            }
        }

        /// <summary>
        /// Second-schedule start hours from addresses 379 to 385.
        /// </summary>
        string[] _schedule2_start_hour = new string[7];
        public string Schedule2_Start_Hour_Sunday
        {
            get
            {
                return _schedule2_start_hour[0];
            }
            set
            {
                _schedule2_start_hour[0] = value;
            }
        }
        public string Schedule2_Start_Hour_Monday
        {
            get
            {
                return _schedule2_start_hour[1];
            }
            set
            {
                _schedule2_start_hour[1] = value;
            }
        }
        public string Schedule2_Start_Hour_Tuesday
        {
            get
            {
                return _schedule2_start_hour[2];
            }
            set
            {
                _schedule2_start_hour[2] = value;
            }
        }
        public string Schedule2_Start_Hour_Wednesday
        {
            get
            {
                return _schedule2_start_hour[3];
            }
            set
            {
                _schedule2_start_hour[3] = value;
            }
        }
        public string Schedule2_Start_Hour_Thursday
        {
            get
            {
                return _schedule2_start_hour[4];
            }
            set
            {
                _schedule2_start_hour[4] = value;
            }
        }
        public string Schedule2_Start_Hour_Friday
        {
            get
            {
                return _schedule2_start_hour[5];
            }
            set
            {
                _schedule2_start_hour[5] = value;
            }
        }
        public string Schedule2_Start_Hour_Saturday
        {
            get
            {
                return _schedule2_start_hour[6];
            }
            set
            {
                _schedule2_start_hour[6] = value;
            }
        }

        /// <summary>
        /// Second-schedule start minutes from addresses 408 to 414.
        /// </summary>
        string[] _schedule2_start_min = new string[7];
        public string Schedule2_Start_Min_Sunday
        {
            get
            {
                return _schedule2_start_min[0];
            }
            set
            {
                _schedule2_start_min[0] = value;
            }
        }
        public string Schedule2_Start_Min_Monday
        {
            get
            {
                return _schedule2_start_min[1];
            }
            set
            {
                _schedule2_start_min[1] = value;
            }
        }
        public string Schedule2_Start_Min_Tuesday
        {
            get
            {
                return _schedule2_start_min[2];
            }
            set
            {
                _schedule2_start_min[2] = value;
            }
        }
        public string Schedule2_Start_Min_Wednesday
        {
            get
            {
                return _schedule2_start_min[3];
            }
            set
            {
                _schedule2_start_min[3] = value;
            }
        }
        public string Schedule2_Start_Min_Thursday
        {
            get
            {
                return _schedule2_start_min[4];
            }
            set
            {
                _schedule2_start_min[4] = value;
            }
        }
        public string Schedule2_Start_Min_Friday
        {
            get
            {
                return _schedule2_start_min[5];
            }
            set
            {
                _schedule2_start_min[5] = value;
            }
        }
        public string Schedule2_Start_Min_Saturday
        {
            get
            {
                return _schedule2_start_min[6];
            }
            set
            {
                _schedule2_start_min[6] = value;
            }
        }

        /// <summary>
        /// Second-schedule finish hours from addresses 386 to 392.
        /// </summary>
        string[] _schedule2_finish_hour = new string[7];
        public string Schedule2_Finish_Hour_Sunday
        {
            get
            {
                return _schedule2_finish_hour[0];
            }
            set
            {
                _schedule2_finish_hour[0] = value;
            }
        }
        public string Schedule2_Finish_Hour_Monday
        {
            get
            {
                return _schedule2_finish_hour[1];
            }
            set
            {
                _schedule2_finish_hour[1] = value;
            }
        }
        public string Schedule2_Finish_Hour_Tuesday
        {
            get
            {
                return _schedule2_finish_hour[2];
            }
            set
            {
                _schedule2_finish_hour[2] = value;
            }
        }
        public string Schedule2_Finish_Hour_Wednesday
        {
            get
            {
                return _schedule2_finish_hour[3];
            }
            set
            {
                _schedule2_finish_hour[3] = value;
            }
        }
        public string Schedule2_Finish_Hour_Thursday
        {
            get
            {
                return _schedule2_finish_hour[4];
            }
            set
            {
                _schedule2_finish_hour[4] = value;
            }
        }
        public string Schedule2_Finish_Hour_Friday
        {
            get
            {
                return _schedule2_finish_hour[5];
            }
            set
            {
                _schedule2_finish_hour[5] = value;
            }
        }
        public string Schedule2_Finish_Hour_Saturday
        {
            get
            {
                return _schedule2_finish_hour[6];
            }
            set
            {
                _schedule2_finish_hour[6] = value;
            }
        }

        /// <summary>
        /// Second-schedule finish minutes from addresses 415 to 421.
        /// </summary>
        string[] _schedule2_finish_min = new string[7];
        public string Schedule2_Finish_Min_Sunday
        {
            get
            {
                return _schedule2_finish_min[0];
            }
            set
            {
                _schedule2_finish_min[0] = value;
            }
        }
        public string Schedule2_Finish_Min_Monday
        {
            get
            {
                return _schedule2_finish_min[1];
            }
            set
            {
                _schedule2_finish_min[1] = value;
            }
        }
        public string Schedule2_Finish_Min_Tuesday
        {
            get
            {
                return _schedule2_finish_min[2];
            }
            set
            {
                _schedule2_finish_min[2] = value;
            }
        }
        public string Schedule2_Finish_Min_Wednesday
        {
            get
            {
                return _schedule2_finish_min[3];
            }
            set
            {
                _schedule2_finish_min[3] = value;
            }
        }
        public string Schedule2_Finish_Min_Thursday
        {
            get
            {
                return _schedule2_finish_min[4];
            }
            set
            {
                _schedule2_finish_min[4] = value;
            }
        }
        public string Schedule2_Finish_Min_Friday
        {
            get
            {
                return _schedule2_finish_min[5];
            }
            set
            {
                _schedule2_finish_min[5] = value;
            }
        }
        public string Schedule2_Finish_Min_Saturday
        {
            get
            {
                return _schedule2_finish_min[6];
            }
            set
            {
                _schedule2_finish_min[6] = value;
            }
        }
        #endregion

        /// <summary>
        /// Maps weekday codes 1–7 to localized day names starting at Sunday. Zero, a negative code
        /// or anything above 7 gives the literal "unknown", which is not passed through Res2Str.
        /// </summary>
        private string NumberToDayString(int number)
        {
            switch(number)
            {
                case 1:
                    return Res2Str("sunday");
                case 2:
                    return Res2Str("monday");
                case 3:
                    return Res2Str("tuesday");
                case 4:
                    return Res2Str("wednesday");
                case 5:
                    return Res2Str("thursday");
                case 6:
                    return Res2Str("friday");
                case 7:
                    return Res2Str("saturday");
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// Decodes one register snapshot into the backing arrays, then raises a single
        /// notification. Reads are unconditional except for the four live readings gated by sensor
        /// flags, so each call overwrites slots rather than merging with earlier values. Order
        /// matters in one place: the sensor flags (346 to 350) are decoded before the readings at
        /// 216 to 219 that depend on them.
        /// </summary>
        public void Update(byte[] data)
        {
           
            // A null or empty snapshot leaves every cached value as it was and raises no
            // notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // Addresses 205, 204 and 203 fill the slash-separated fields, and 200, 201 and 202 the
            // colon-separated ones; 206 becomes the bracketed day name. D2 pads single digits, so
            // 7 prints as "07", while the first field is printed unpadded.
            _op[8] = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2} ({6})", Util.CalAddress.mGetConverterAddrToInt16(data, 205),
                Util.CalAddress.mGetConverterAddrToInt16(data, 204), Util.CalAddress.mGetConverterAddrToInt16(data, 203),
                Util.CalAddress.mGetConverterAddrToInt16(data, 200), Util.CalAddress.mGetConverterAddrToInt16(data, 201), 
                Util.CalAddress.mGetConverterAddrToInt16(data, 202), NumberToDayString(Util.CalAddress.mGetConverterAddrToInt16(data,206)));

            // data16 is reused for every signed register; dataU16 is used only for the
            // running-time counters.
            Int16 data16;
            UInt16 dataU16;

            // pos is a byte index into data for a register address. The first eight flags of each
            // register come from data[pos + 1] and later flags from data[pos], so pos + 1 is
            // treated as the byte holding the lowest bits.
            int pos = Util.CalAddress.mGetConverterAddressPos(207);
            // Each mask tests one bit; e.g. a byte of 0x05 sets slots 0 and 2 and clears slots 1
            // and 3–7.
            _output[0] = (data[pos+ 1] & 0x01) > 0 ? true : false;
            _output[1] = (data[pos + 1] & 0x02) > 0 ? true : false;
            _output[2] = (data[pos + 1] & 0x04) > 0 ? true : false;
            _output[3] = (data[pos + 1] & 0x08) > 0 ? true : false;
            _output[4] = (data[pos + 1] & 0x10) > 0 ? true : false;
            _output[5] = (data[pos + 1] & 0x20) > 0 ? true : false;
            _output[6] = (data[pos + 1] & 0x40) > 0 ? true : false;
            _output[7] = (data[pos + 1] & 0x80) > 0 ? true : false;

            // Only bits 0x01 and 0x02 of address 208 are read.
            pos = Util.CalAddress.mGetConverterAddressPos(208);
            _output[8] = (data[pos + 1] & 0x01) > 0 ? true : false;
            _output[9] = (data[pos + 1] & 0x02) > 0 ? true : false;

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            _op[7] = string.Format("{0}%", data16);

            // Sensor enable codes: any positive value counts as used, and zero or a negative code
            // as unused.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
         
            _useSensor[0] = data16 > 0 ? true : false;
            if (_useSensor[0]) _sensor[0] = Res2Str("used");
            else _sensor[0] = Res2Str("unused");

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            _useSensor[1] = data16 > 0 ? true : false;
            if (_useSensor[1]) _sensor[1] = Res2Str("used");
            else _sensor[1] = Res2Str("unused");

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            _useSensor[2] = data16 > 0 ? true : false;
            if (_useSensor[2]) _sensor[2] = Res2Str("used");
            else _sensor[2] = Res2Str("unused");

            // The pressure inputs also pick a signal type. The enable flag is taken from the raw
            // value before the switch, so codes 4 and up are enabled yet labelled unknown.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            _useSensor[3] = data16 > 0 ? true : false;
            switch(data16)
            {
                case 0:
                    _sensor[3] = Res2Str("unused");
                    break;
                case 1:
                    _sensor[3] = "4~20㎃";
                    break;
                case 2:
                    _sensor[3] = "1~5V";
                    break;
                case 3:
                    _sensor[3] = "0~10V";
                    break;
                default:
                    _sensor[3] = "unknown";
                    break;
            }

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            _useSensor[4] = data16 > 0 ? true : false;
            switch (data16)
            {
                case 0:
                    _sensor[4] = Res2Str("unused");
                    break;
                case 1:
                    _sensor[4] = "4~20㎃";
                    break;
                case 2:
                    _sensor[4] = "1~5V";
                    break;
                case 3:
                    _sensor[4] = "0~10V";
                    break;
                default:
                    _sensor[4] = "unknown";
                    break;
            }

            // Discharge temperature is converted on every call. Raw values are tenths; e.g. -25
            // gives -2.5 in _dRealtime and "-2.5℃" in _realtime.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            _dRealtime[0] = data16 * 0.1;
            _realtime[0] = string.Format("{0:F1}℃", _dRealtime[0]);
            // A disabled sensor gets Double.MinValue and "-" instead of a register read, so values
            // from an earlier enabled state do not linger.
            if (_useSensor[1])
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
                _dRealtime[1] = data16 * 0.1;
                _realtime[1] = string.Format("{0:F1}℃", _dRealtime[1]);
            }
            else
            {
                _dRealtime[1] = Double.MinValue;
                _realtime[1] = "-";
            }

            if (_useSensor[2])
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
                _dRealtime[2] = data16 * 0.1;
                _realtime[2] = string.Format("{0:F1}℃", _dRealtime[2]);
            }
            else
            {
                _dRealtime[2] = Double.MinValue;
                _realtime[2] = "-";
            }

            if(_useSensor[3])
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
                _dRealtime[3] = data16 * 0.1;
                _realtime[3] = string.Format("{0:F1}Bar", _dRealtime[3]);
            }
            else
            {
                _dRealtime[3] = Double.MinValue;
                _realtime[3] = "-";
            }

            if(_useSensor[4])
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
                _dRealtime[4] = data16 * 0.1;
                _realtime[4] = string.Format("{0:F1}Bar", _dRealtime[4]);
            }
            else
            {
                _dRealtime[4] = Double.MinValue;
                _realtime[4] = "-";
            }

            // Outage recovery has priority: address 222 is read only when 221 is zero or negative,
            // and with both idle the status is blanked.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            if(data16 > 0)
            {
                _op[0] = string.Format("{0}: {1}{2}", Res2Str("outage_recovery"), data16, Res2Str("sec"));
            }
            else
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                if(data16 > 0)
                {
                    _op[0] = string.Format("{0}: {1}{2}", Res2Str("stop_delay"), data16, Res2Str("sec"));
                }
                else
                {
                    _op[0] = string.Empty;
                }
            }

            // Both counters are shown even at zero, with no blank case.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            _op[1] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            _op[2] = string.Format("{0}{1}", data16, Res2Str("sec"));

            // Same fallback shape as slot 0, but both branches share one format.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            if(data16 > 0)
            {
                _op[3] = string.Format("{0}{1}", data16, Res2Str("sec"));
            }
            else
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
                if(data16 > 0)
                {
                    _op[3] = string.Format("{0}{1}", data16, Res2Str("sec"));
                }
                else
                {
                    _op[3] = string.Empty;
                }
            }

            // RPM, restart seconds and load percent are shown raw, with no scaling or unused case.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            _op[4] = string.Format("{0}RPM", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            _op[5] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            _op[6] = string.Format("{0}%", data16);

            // Address 249 mixes bytes. Bits 0x01 and 0x04–0x20 of pos + 1 feed run, unload, load
            // and the two stop modes; bits 0x08 and 0x10 of pos feed remote and emergency stop.
            pos = Util.CalAddress.mGetConverterAddressPos(249);
            _system[0] = (data[pos + 1] & 0x01) > 0 ? true : false;
            _system[1] = (data[pos + 1] & 0x04) > 0 ? true : false;
            _system[2] = (data[pos + 1] & 0x08) > 0 ? true : false;
            _system[3] = (data[pos + 1] & 0x10) > 0 ? true : false;
            _system[4] = (data[pos + 1] & 0x20) > 0 ? true : false;

            _system[5] = (data[pos + 0] & 0x08) > 0 ? true : false;
            _system[6] = (data[pos + 0] & 0x10) > 0 ? true : false;

            // Sixteen alarm flags come from one register: pos + 1 gives slots 0–7 and pos gives
            // slots 8–15.
            pos = Util.CalAddress.mGetConverterAddressPos(250);
            _alarm[0] = (data[pos + 1] & 0x01) > 0 ? true : false;
            _alarm[1] = (data[pos + 1] & 0x02) > 0 ? true : false;
            _alarm[2] = (data[pos + 1] & 0x04) > 0 ? true : false;
            _alarm[3] = (data[pos + 1] & 0x08) > 0 ? true : false;
            _alarm[4] = (data[pos + 1] & 0x10) > 0 ? true : false;
            _alarm[5] = (data[pos + 1] & 0x20) > 0 ? true : false;
            _alarm[6] = (data[pos + 1] & 0x40) > 0 ? true : false;
            _alarm[7] = (data[pos + 1] & 0x80) > 0 ? true : false;

            _alarm[8] = (data[pos + 0] & 0x01) > 0 ? true : false;
            _alarm[9] = (data[pos + 0] & 0x02) > 0 ? true : false;
            _alarm[10] = (data[pos + 0] & 0x04) > 0 ? true : false;
            _alarm[11] = (data[pos + 0] & 0x08) > 0 ? true : false;
            _alarm[12] = (data[pos + 0] & 0x10) > 0 ? true : false;
            _alarm[13] = (data[pos + 0] & 0x20) > 0 ? true : false;
            _alarm[14] = (data[pos + 0] & 0x40) > 0 ? true : false;
            _alarm[15] = (data[pos + 0] & 0x80) > 0 ? true : false;

            // Slots 16–22 use only the pos + 1 byte of address 251, up to bit 0x40.
            pos = Util.CalAddress.mGetConverterAddressPos(251);
            _alarm[16] = (data[pos + 1] & 0x01) > 0 ? true : false;
            _alarm[17] = (data[pos + 1] & 0x02) > 0 ? true : false;
            _alarm[18] = (data[pos + 1] & 0x04) > 0 ? true : false;
            _alarm[19] = (data[pos + 1] & 0x08) > 0 ? true : false;
            _alarm[20] = (data[pos + 1] & 0x10) > 0 ? true : false;
            _alarm[21] = (data[pos + 1] & 0x20) > 0 ? true : false;
            _alarm[22] = (data[pos + 1] & 0x40) > 0 ? true : false;
             
            // From here on, a zero delay shows the unused text rather than a zero count.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            if(data16 == 0) _param[0] = Res2Str("unused");
            else _param[0] = string.Format("{0}{1}", data16, Res2Str("sec"));


            // Mode A pressures in tenths of a bar: address 255 lands in slot 1 (Load) and 256 in
            // slot 0 (Unload).
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            _settings[1] = string.Format("{0:F1}barg", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            _settings[0] = string.Format("{0:F1}barg", data16 * 0.1);

            // Fan run and stop temperatures in tenths of a degree, with no unused case.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            _settings[4] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            _settings[5] = string.Format("{0:F1}℃", data16 * 0.1);
            // Auto stop delay in minutes; the next value, at 261, is in seconds.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            if (data16 == 0) _settings[6] = Res2Str("unused");
            else _settings[6] = string.Format("{0}{1}", data16, Res2Str("minute"));

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (data16 == 0) _settings[7] = Res2Str("unused");
            else _settings[7] = string.Format("{0}{1}", data16, Res2Str("sec"));

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (data16 == 0) _param[1] = Res2Str("unused");
            else _param[1] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            if (data16 == 0) _param[2] = Res2Str("unused");
            else _param[2] = string.Format("{0}{1}", data16, Res2Str("sec"));
            // YD switching time in tenths of a second; e.g. 35 gives "3.5". The neighbouring
            // parameters are whole seconds.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            if (data16 == 0) _param[3] = Res2Str("unused");
            else _param[3] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            if (data16 == 0) _settings[8] = Res2Str("unused");
            else _settings[8] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            if (data16 == 0) _param[5] = Res2Str("unused");
            else _param[5] = string.Format("{0}{1}", data16, Res2Str("sec"));
            // Operation mode: any code other than 0 or 1 gives the literal "unknown".
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            switch(data16)
            {
                case 0:
                    _os[0] = Res2Str("yd_op");
                    break;
                case 1:
                    _os[0] = Res2Str("inverter");
                    break;
                default:
                    _os[0] = "unknown";
                    break;
                    
            }

            // Contact types: a set bit gives N.C and a clear bit N.O. Bit 0x40 of pos + 1 and bits
            // above 0x04 of pos are not read.
            pos = Util.CalAddress.mGetConverterAddressPos(279);
            _cp[0] = (data[pos + 1] & 0x01) > 0 ? "N.C" : "N.O";
            _cp[1] = (data[pos + 1] & 0x02) > 0 ? "N.C" : "N.O";
            _cp[2] = (data[pos + 1] & 0x04) > 0 ? "N.C" : "N.O";
            _cp[3] = (data[pos + 1] & 0x08) > 0 ? "N.C" : "N.O";
            _cp[4] = (data[pos + 1] & 0x10) > 0 ? "N.C" : "N.O";
            _cp[5] = (data[pos + 1] & 0x20) > 0 ? "N.C" : "N.O";
            _cp[6] = (data[pos + 1] & 0x80) > 0 ? "N.C" : "N.O";
            _cp[7] = (data[pos + 0] & 0x01) > 0 ? "N.C" : "N.O";
            _cp[8] = (data[pos + 0] & 0x02) > 0 ? "N.C" : "N.O";
            _cp[9] = (data[pos + 0] & 0x04) > 0 ? "N.C" : "N.O";
            // Only bits 0x08, 0x20 and 0x80 of address 280 carry output contact types.
            pos = Util.CalAddress.mGetConverterAddressPos(280);
            _os[2] = (data[pos + 1] & 0x08) > 0 ? "N.C" : "N.O";
            _os[3] = (data[pos + 1] & 0x20) > 0 ? "N.C" : "N.O";
            _os[4] = (data[pos + 1] & 0x80) > 0 ? "N.C" : "N.O";

            // Input alarm delays: 281 and 283–287 are tenths of a second, and 282 is whole
            // seconds. Zero means unused throughout.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
            if (data16 == 0) _alarmSetting[0] = Res2Str("unused");
            else _alarmSetting[0] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            if (data16 == 0) _alarmSetting[1] = Res2Str("unused");
            else _alarmSetting[1] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            if (data16 == 0) _alarmSetting[2] = Res2Str("unused");
            else _alarmSetting[2] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            if (data16 == 0) _alarmSetting[3] = Res2Str("unused");
            else _alarmSetting[3] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            if (data16 == 0) _alarmSetting[4] = Res2Str("unused");
            else _alarmSetting[4] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            if (data16 == 0) _alarmSetting[5] = Res2Str("unused");
            else _alarmSetting[5] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            if (data16 == 0) _alarmSetting[6] = Res2Str("unused");
            else _alarmSetting[6] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            // Addresses 288 to 291 are whole seconds, zero meaning unused.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            if (data16 == 0) _alarmSetting[7] = Res2Str("unused");
            else _alarmSetting[7] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            if (data16 == 0) _alarmSetting[8] = Res2Str("unused");
            else _alarmSetting[8] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            if (data16 == 0) _alarmSetting[9] = Res2Str("unused");
            else _alarmSetting[9] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            if (data16 == 0) _alarmSetting[10] = Res2Str("unused");
            else _alarmSetting[10] = string.Format("{0}{1}", data16, Res2Str("sec"));
            
            // Exchange intervals in hours go to slots 19–22, not the next free slot, because the
            // alarm-setting slots follow property order rather than address order.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            if (data16 == 0) _alarmSetting[19] = Res2Str("unused");
            else _alarmSetting[19] = string.Format("{0}{1}", data16, Res2Str("hour"));

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            if (data16 == 0) _alarmSetting[20] = Res2Str("unused");
            else _alarmSetting[20] = string.Format("{0}{1}", data16, Res2Str("hour"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            if (data16 == 0) _alarmSetting[21] = Res2Str("unused");
            else _alarmSetting[21] = string.Format("{0}{1}", data16, Res2Str("hour"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            if (data16 == 0) _alarmSetting[22] = Res2Str("unused");
            else _alarmSetting[22] = string.Format("{0}{1}", data16, Res2Str("hour"));

            // Discharge temperature limits always print, including a raw 0.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            _alarmSetting[11] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            _alarmSetting[12] = string.Format("{0:F1}℃", data16 * 0.1);
            // Oil pressure limits treat only -11 as unused; a raw 0 prints "0.0barg".
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            if (data16 == -11) _alarmSetting[13] = Res2Str("unused");
            else _alarmSetting[13] = string.Format("{0:F1}barg", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            if (data16 == -11) _alarmSetting[14] = Res2Str("unused");
            else _alarmSetting[14] = string.Format("{0:F1}barg", data16 * 0.1);
            // Oil temperature limits and their recovery points treat -1 as unused.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
            if (data16 == -1) _alarmSetting[15] = Res2Str("unused");
            else _alarmSetting[15] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            if (data16 == -1) _alarmSetting[16] = Res2Str("unused");
            else _alarmSetting[16] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            if (data16 == -1) _alarmSetting[17] = Res2Str("unused");
            else _alarmSetting[17] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            if (data16 == -1) _alarmSetting[18] = Res2Str("unused");
            else _alarmSetting[18] = string.Format("{0:F1}℃", data16 * 0.1);

            // Running-time counters are unsigned; raw 0xFFFF prints 65535 rather than -1.
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            _run[0] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            _run[1] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            _run[2] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            _run[3] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            _run[4] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            _run[5] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 310);
            _run[6] = string.Format("{0}{1}", dataU16, Res2Str("time"));
            dataU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 311);
            _run[7] = string.Format("{0}{1}", dataU16, Res2Str("time"));

            // The master flag and the per-day data below are decoded independently of each other.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            _bUseSchedule = data16 > 0 ?true : false;

            // One pass per weekday, with i = 0 for Sunday. For i = 2 the loop reads addresses 323,
            // 330, 337, 381, 388, 396, 403, 410 and 417. Each block is seven registers wide, so a
            // different day count would mean moving all nine bases.
            for (int i=0;i<7;i++)
            {
                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 321 + i);
                _schedule1_start_hour[i] = string.Format("{0}{1}", data16, Res2Str("hour"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 328 + i);
                _schedule1_finish_hour[i] = string.Format("{0}{1}", data16, Res2Str("hour"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 335 + i);
                _useDaySchedule[i] = data16 > 0 ? true : false;

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 379 + i);
                _schedule2_start_hour[i] = string.Format("{0}{1}", data16, Res2Str("hour"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 386 + i);
                _schedule2_finish_hour[i] = string.Format("{0}{1}", data16, Res2Str("hour"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 394 + i);
                _schedule1_start_min[i] = string.Format("{0}{1}", data16, Res2Str("minute"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 401 + i);
                _schedule1_finish_min[i] = string.Format("{0}{1}", data16, Res2Str("minute"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 408 + i);
                _schedule2_start_min[i] = string.Format("{0}{1}", data16, Res2Str("minute"));

                data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 415 + i);
                _schedule2_finish_min[i] = string.Format("{0}{1}", data16, Res2Str("minute"));
            }


            // Analog output types are coded from 0, unlike the pressure sensor types, which start
            // at 1 because 0 there means unused.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            switch(data16)
            {
                case 0:
                    _os[5] = "4~20㎃";
                    break;
                case 1:
                    _os[5] = "1~5V";
                    break;
                case 2:
                    _os[5] = "0~10V";
                    break;
                default:
                    _os[5] = "unknown";
                    break;
            }

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            switch (data16)
            {
                case 0:
                    _os[6] = "4~20㎃";
                    break;
                case 1:
                    _os[6] = "1~5V";
                    break;
                case 2:
                    _os[6] = "0~10V";
                    break;
                default:
                    _os[6] = "unknown";
                    break;
            }

            // Output calibration values are raw integers shown as a percent.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            _os[7] = string.Format("{0}%", data16);

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            _os[8] = string.Format("{0}%", data16);

            // Sensor Cal values in tenths: three temperatures, then two pressures.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            _sensor[5] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            _sensor[6] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            _sensor[7] = string.Format("{0:F1}℃", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            _sensor[8] = string.Format("{0:F1}barg", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            _sensor[9] = string.Format("{0:F1}barg", data16 * 0.1);

            // Addresses 358, 359 and 360 each map 0 and 1 to a pair of texts; 358 codes auto as 0.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            switch(data16)
            {
                case 0:
                    _systemSettings[0] = Res2Str("auto");
                    break;
                case 1:
                    _systemSettings[0] = Res2Str("manual");
                    break;
                default:
                    _systemSettings[0] = "unknown";
                    break;
            }
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            switch (data16)
            {
                case 0:
                    _systemSettings[1] = Res2Str("load");
                    break;
                case 1:
                    _systemSettings[1] = Res2Str("unload");
                    break;
                default:
                    _systemSettings[1] = "unknown";
                    break;
            }
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            switch (data16)
            {
                case 0:
                    _systemSettings[2] = Res2Str("remote");
                    break;
                case 1:
                    _systemSettings[2] = Res2Str("local");
                    break;
                default:
                    _systemSettings[2] = "unknown";
                    break;
            }


            // Remote input mode: 0 gives self_holding, 1 push.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            switch(data16)
            {
                case 0:
                    _os[1] = Res2Str("self_holding");
                    break;
                case 1:
                    _os[1] = Res2Str("push");
                    break;
                default:
                    _os[1] = "unknown";
                    break;
            }

            // The pressure sensor range is whole barg. The mode B pressures that follow are tenths
            // of a bar, with 365 going to slot 3 and 366 to slot 2.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            _sensor[10] = string.Format("{0}barg", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            _sensor[11] = string.Format("{0}barg", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            _settings[3] = string.Format("{0:F1}barg", data16 * 0.1);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            _settings[2] = string.Format("{0:F1}barg", data16 * 0.1);

            // Compressor restart in whole seconds, and motor grease exchange in whole hours; zero
            // means unused for both.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            if (data16 == 0) _param[4] = Res2Str("unused");
            else _param[4] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            if (data16 == 0) _alarmSetting[23] = Res2Str("unused");
            else _alarmSetting[23] = string.Format("{0}{1}", data16, Res2Str("hour"));

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            switch(data16)
            {
                case 0:
                    _systemSettings[3] = Res2Str("mode_a");
                    break;
                case 1:
                    _systemSettings[3] = Res2Str("mode_b");
                    break;
                default:
                    _systemSettings[3] = "unknown";
                    break;
            }

            // Inverter comp codes manual as 0 and auto as 1, the reverse of address 358.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            switch (data16)
            {
                case 0:
                    _settings[9] = Res2Str("manual");
                    break;
                case 1:
                    _settings[9] = Res2Str("auto");
                    break;
                default:
                    _settings[9] = "unknown";
                    break;
            }

            // Inverter settings: zero prints unused. Units are tenths of a second for 371, percent
            // for 372 and 374–376, whole seconds for 373, and RPM for 377 and 378.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            if (data16 == 0) _inverter[0] = Res2Str("unused");
            else _inverter[0] = string.Format("{0:F1}{1}", data16 * 0.1, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            if (data16 == 0) _inverter[1] = Res2Str("unused");
            else _inverter[1] = string.Format("{0}%", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            if (data16 == 0) _inverter[3] = Res2Str("unused");
            else _inverter[3] = string.Format("{0}{1}", data16, Res2Str("sec"));
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            if (data16 == 0) _inverter[2] = Res2Str("unused");
            else _inverter[2] = string.Format("{0}%", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            if (data16 == 0) _inverter[5] = Res2Str("unused");
            else _inverter[5] = string.Format("{0}%", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            if (data16 == 0) _inverter[6] = Res2Str("unused");
            else _inverter[6] = string.Format("{0}%", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            if (data16 == 0) _inverter[7] = Res2Str("unused");
            else _inverter[7] = string.Format("{0}RPM", data16);
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            if (data16 == 0) _inverter[8] = Res2Str("unused");
            else _inverter[8] = string.Format("{0}RPM", data16);

            // Address 393 is read outside the schedule loop, between the schedule-2 finish-hour
            // and schedule-1 start-minute blocks.
            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 393);
            if (data16 == 0) _inverter[4] = Res2Str("unused");
            else _inverter[4] = string.Format("{0:F1}barg", data16 * 0.1);

            data16 = Util.CalAddress.mGetConverterAddrToInt16(data, 422);
            switch(data16)
            {
                case 0:
                    _sensor[12] = Res2Str("pt_sensor");
                    break;
                case 1:
                    _sensor[12] = Res2Str("ntc_sensor");
                    break;
                case 2:
                    _sensor[12] = Res2Str("dual_sensor");
                    break;
                default:
                    _sensor[12] = "unknown";
                    break;
            }

            // An empty property name is the data-binding convention for "all properties changed".
            // Since the setters raise nothing, this call is what makes bound views show the new
            // snapshot.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets cached values to a blank state: strings to string.Empty, flags to false, and
        /// numeric readings to -999 rather than the Double.MinValue that Update uses for a disabled
        /// sensor. It raises no notification, so a view refreshes only after the next Update.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < _output.Length; i++)
            {
                _output[i] = false;
            }
            // _realtime and _dRealtime both have length 5, so one loop clears both.
            for (int i = 0; i < _realtime.Length; i++)
            {
                _realtime[i] = string.Empty;
                _dRealtime[i] = -999;
            }
            for (int i = 0; i < _op.Length; i++)
            {
                _op[i] = string.Empty;
            }
            for (int i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }
            for (int i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }
            for (int i = 0; i < _run.Length; i++)
            {
                _run[i] = string.Empty;
            }
            for (int i = 0; i < _settings.Length; i++)
            {
                _settings[i] = string.Empty;
            }
            for (int i = 0; i < _param.Length; i++)
            {
                _param[i] = string.Empty;
            }
            for (int i = 0; i < _os.Length; i++)
            {
                _os[i] = string.Empty;
            }
            for (int i = 0; i < _inverter.Length; i++)
            {
                _inverter[i] = string.Empty;
            }
            for (int i = 0; i < _cp.Length; i++)
            {
                _cp[i] = string.Empty;
            }

            for(int i=0;i<_alarmSetting.Length;i++)
            {
                _alarmSetting[i] = string.Empty;
            }
            for(int i=0;i<_sensor.Length;i++)
            {
                _sensor[i] = string.Empty;
            }
            for(int i=0;i<_useSensor.Length;i++)
            {
                _useSensor[i] = false;
            }
            // The day flags and all eight schedule arrays have length 7, so this loop clears them
            // together; changing one length without the others would break it.
            for(int i=0;i<_useDaySchedule.Length;i++)
            {
                _useDaySchedule[i] = false;

                _schedule1_start_hour[i] = string.Empty;
                _schedule1_start_min[i] = string.Empty;
                _schedule1_finish_hour[i] = string.Empty;
                _schedule1_finish_min[i] = string.Empty;
                _schedule2_start_hour[i] = string.Empty;
                _schedule2_start_min[i] = string.Empty;
                _schedule2_finish_hour[i] = string.Empty;
                _schedule2_finish_min[i] = string.Empty;
            }

            // The master schedule switch is cleared separately because it is a single field, not
            // an array.
            _bUseSchedule = false;
        }
    }
}
