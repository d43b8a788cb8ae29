/*
 * Decodes one byte buffer read from a device controller into display-ready values. Update reads
 * each value through Util.CalAddress at a fixed address, then writes the backing fields directly.
 * Bit flags become booleans, and signed words scaled by 0.1 become strings with ℃ or kg/㎠ units.
 * Coded settings become labels fetched by key through Res2Str, and power-meter readings are scaled
 * by FormatData using a separate format word. Init clears the fields to false, empty text or -999.
 * The public properties are plain field wrappers that raise nothing, so the OnPropertyChanged("")
 * call that ends both Update and Init is what tells listeners to re-read. Names ending in 1 and 2
 * form mirrored sets read from separate addresses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using XControls;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The class has no access modifier, so it is internal and visible only inside its assembly.
    /// Res2Str and OnPropertyChanged are called throughout without being declared here, so they are
    /// inherited members. Update and Init assign the underscore fields rather than the properties.
    /// Because the setters do nothing but store, a value assigned by outside code through a
    /// property is overwritten on the next Update. It is not announced to listeners until one of
    /// those two methods ends.
    /// </summary>
    class DV_AHHitPumpDDC470SSTECHV110Model : DetailViewModelBase
    {
        #region pressure2 사용 여부 
        /// <summary>
        /// Besides the public setter, only Update and Init write this flag. Update sets it from the
        /// control-mode word at address 483: true for value 2, false for 0 or 1. Any other value
        /// leaves it as it was. Init clears it. Code that shows the second-pressure settings can
        /// test this instead of parsing the ControlWay3WAY text.
        /// </summary>
        private bool _bIsPressure2 = false;
        public bool bIsPressure2 { get { return _bIsPressure2; } set { _bIsPressure2 = value; } }
        #endregion

        #region Output
        /// <summary>
        /// Update sets this flag and the next fifteen from the bits of word 207, lowest bit first.
        /// PUMP is 0x0001, COMP1 0x0002, 4WAY1 0x0004, and so on through CFAN1_2 at 0x0200. For
        /// example, a word of 0x0003 turns PUMP and COMP1 on and clears the fourteen others in the
        /// same pass.
        /// </summary>
        private bool _OutPutPUMP;
        public bool OutPutPUMP { get { return _OutPutPUMP; } set { _OutPutPUMP = value; } }

        private bool _OutPutCOMP1;
        public bool OutPutCOMP1 { get { return _OutPutCOMP1; } set { _OutPutCOMP1 = value; } }

        private bool _OutPut4WAY1;
        public bool OutPut4WAY1 { get { return _OutPut4WAY1; } set { _OutPut4WAY1 = value; } }

        private bool _OutPutDEF1;
        public bool OutPutDEF1 { get { return _OutPutDEF1; } set { _OutPutDEF1 = value; } }

        private bool _OutPutPLATE1_2;
        public bool OutPutPLATE1_2 { get { return _OutPutPLATE1_2; } set { _OutPutPLATE1_2 = value; } }

        private bool _OutPutPLATE1_3;
        public bool OutPutPLATE1_3 { get { return _OutPutPLATE1_3; } set { _OutPutPLATE1_3 = value; } }

        private bool _OutPutINJ1_1;
        public bool OutPutINJ1_1 { get { return _OutPutINJ1_1; } set { _OutPutINJ1_1 = value; } }

        private bool _OutPutINJ1_2;
        public bool OutPutINJ1_2 { get { return _OutPutINJ1_2; } set { _OutPutINJ1_2 = value; } }

        private bool _OutPutCFAN1_1;
        public bool OutPutCFAN1_1 { get { return _OutPutCFAN1_1; } set { _OutPutCFAN1_1 = value; } }

        private bool _OutPutCFAN1_2;
        public bool OutPutCFAN1_2 { get { return _OutPutCFAN1_2; } set { _OutPutCFAN1_2 = value; } }



        /// <summary>
        /// These continue in the upper bits of the same word 207: COMP2 is 0x0400, 4WAY2 0x0800,
        /// DEF2 0x1000, PLATE2_2 0x2000 and PLATE2_3 0x4000. TOTAL_ALARM takes the top bit, 0x8000.
        /// A word of 0x8400 therefore sets only COMP2 and TOTAL_ALARM among these six.
        /// </summary>
        private bool _OutPutCOMP2;
        public bool OutPutCOMP2 { get { return _OutPutCOMP2; } set { _OutPutCOMP2 = value; } }

        private bool _OutPut4WAY2;
        public bool OutPut4WAY2 { get { return _OutPut4WAY2; } set { _OutPut4WAY2 = value; } }
        
        private bool _OutPutDEF2;
        public bool OutPutDEF2 { get { return _OutPutDEF2; } set { _OutPutDEF2 = value; } }

        private bool _OutPutPLATE2_2;
        public bool OutPutPLATE2_2 { get { return _OutPutPLATE2_2; } set { _OutPutPLATE2_2 = value; } }

        private bool _OutPutPLATE2_3;
        public bool OutPutPLATE2_3 { get { return _OutPutPLATE2_3; } set { _OutPutPLATE2_3 = value; } }

        private bool _OutPutTOTAL_ALARM;
        public bool OutPutTOTAL_ALARM { get { return _OutPutTOTAL_ALARM; } set { _OutPutTOTAL_ALARM = value; } }

        
        /// <summary>
        /// The remaining second-set outputs come from the low four bits of word 208: INJ2_1 0x0001,
        /// INJ2_2 0x0002, CFAN2_1 0x0004 and CFAN2_2 0x0008. Higher bits of that word are not
        /// looked at, so a word of 0x00F1 still sets only INJ2_1 here.
        /// </summary>
        private bool _OutPutINJ2_1;
        public bool OutPutINJ2_1 { get { return _OutPutINJ2_1; } set { _OutPutINJ2_1 = value; } }

        private bool _OutPutINJ2_2;
        public bool OutPutINJ2_2 { get { return _OutPutINJ2_2; } set { _OutPutINJ2_2 = value; } }

        private bool _OutPutCFAN2_1;
        public bool OutPutCFAN2_1 { get { return _OutPutCFAN2_1; } set { _OutPutCFAN2_1 = value; } }

        private bool _OutPutCFAN2_2;
        public bool OutPutCFAN2_2 { get { return _OutPutCFAN2_2; } set { _OutPutCFAN2_2 = value; } }
        #endregion

        #region Current Value
        /// <summary>
        /// Numeric copies exist only for the three tank temperatures here (words 211, 212 and 213)
        /// and for the entrance and exit temperatures further down. Each is the signed raw word
        /// times 0.1 as a double, so a raw 235 becomes 23.5 and a raw -52 becomes -5.2. Init sets
        /// them back to 0 through the properties.
        /// </summary>
        private double _dCurValTankTemp;
        public double dCurValTankTemp { get { return _dCurValTankTemp; } set { _dCurValTankTemp = value; } }

        private double _dCurValTankInTemp;
        public double dCurValTankInTemp { get { return _dCurValTankInTemp; } set { _dCurValTankInTemp = value; } }
        
        private double _dCurValTankOutTemp;
        public double dCurValTankOutTemp { get { return _dCurValTankOutTemp; } set { _dCurValTankOutTemp = value; } }        

        /// <summary>
        /// These hold the same three readings as text with one decimal and a ℃ suffix. A raw 235
        /// gives "23.5℃". Init resets them to an empty string, so a view shows nothing until the
        /// first successful Update.
        /// </summary>
        private string _CurValTankTemp;
        public string CurValTankTemp { get { return _CurValTankTemp; } set { _CurValTankTemp = value; } }

        private string _CurValTankInTemp;
        public string CurValTankInTemp { get { return _CurValTankInTemp; } set { _CurValTankInTemp = value; } }

        private string _CurValTankOutTemp;
        public string CurValTankOutTemp { get { return _CurValTankOutTemp; } set { _CurValTankOutTemp = value; } }

        /// <summary>
        /// Words 214 to 218 feed these five strings in order: LowPressure1, Discharge1,
        /// LowPressure2, Discharge2, then TankLoadTemp. Each is shown as tenths with the ℃ suffix,
        /// like the tank temperatures, but no numeric double is kept for any of them.
        /// </summary>
        private string _CurValLowPressure1;
        public string CurValLowPressure1 { get { return _CurValLowPressure1; } set { _CurValLowPressure1 = value; } }

        private string _CurValDischarge1;
        public string CurValDischarge1 { get { return _CurValDischarge1; } set { _CurValDischarge1 = value; } }

        private string _CurValLowPressure2;
        public string CurValLowPressure2 { get { return _CurValLowPressure2; } set { _CurValLowPressure2 = value; } }

        private string _CurValDischarge2;
        public string CurValDischarge2 { get { return _CurValDischarge2; } set { _CurValDischarge2 = value; } }

        private string _CurValTankLoadTemp;
        public string CurValTankLoadTemp { get { return _CurValTankLoadTemp; } set { _CurValTankLoadTemp = value; } }

        /// <summary>
        /// Words 219 and 220 are shown as whole numbers followed by "%", with no 0.1 scaling: a raw
        /// 75 gives "75%", and a raw -3 would give "-3%".
        /// </summary>
        private string _CurValOutput1;
        public string CurValOutput1 { get { return _CurValOutput1; } set { _CurValOutput1 = value; } }

        private string _CurValOutput2;
        public string CurValOutput2 { get { return _CurValOutput2; } set { _CurValOutput2 = value; } }
        #endregion 
        
        #region Pressure 1
        /// <summary>
        /// Both flags come from word 221: bit 0x0001 sets the high-pressure flag and bit 0x0002 the
        /// low-pressure flag. Other bits of that word are not read.
        /// </summary>
        private bool _Pressure1AlarmHPS;
        public bool Pressure1AlarmHPS { get { return _Pressure1AlarmHPS; } set { _Pressure1AlarmHPS = value; } }

        private bool _Pressure1AlarmLPS;
        public bool Pressure1AlarmLPS { get { return _Pressure1AlarmLPS; } set { _Pressure1AlarmLPS = value; } }

        /// <summary>
        /// The current pressures (words 222 and 223) and the calibration values (words 234 and 235)
        /// are tenths of kg/㎠ shown with one decimal. A raw 152 gives "15.2kg/㎠", and a negative
        /// raw word gives a negative reading.
        /// </summary>
        private string _CurHighPressure1;
        public string CurHighPressure1 { get { return _CurHighPressure1; } set { _CurHighPressure1 = value; } }

        private string _CurLowPressure1;
        public string CurLowPressure1 { get { return _CurLowPressure1; } set { _CurLowPressure1 = value; } }

        private string _CalHighPressure1;
        public string CalHighPressure1 { get { return _CalHighPressure1; } set { _CalHighPressure1 = value; } }

        private string _CalLowPressure1;
        public string CalLowPressure1 { get { return _CalLowPressure1; } set { _CalLowPressure1 = value; } }

        /// <summary>
        /// Filled from word 241: 0 gives the Res2Str text for "manual" and 1 the text for "auto".
        /// Any other value gives the literal "unknown", which does not go through Res2Str.
        /// </summary>
        private string _AlarmReturnHighPressure1;
        public string AlarmReturnHighPressure1 { get { return _AlarmReturnHighPressure1; } set { _AlarmReturnHighPressure1 = value; } }

        private string _AlarmHPS1;
        public string AlarmHPS1 { get { return _AlarmHPS1; } set { _AlarmHPS1 = value; } }

        /// <summary>
        /// Word 246 is shown as whole seconds, with the Res2Str "sec" label appended. The
        /// low-pressure delay from word 252 follows the same pattern, so a raw 30 reads as 30
        /// followed by that label.
        /// </summary>
        private string _AlarmDelayHighPressure1;
        public string AlarmDelayHighPressure1 { get { return _AlarmDelayHighPressure1; } set { _AlarmDelayHighPressure1 = value; } }

        /// <summary>
        /// The condensation-fan pressure comes from word 247 and its deviation from word 248. The
        /// low-pressure alarm set point comes from 250, its deviation from 251 and its delay from
        /// 252. All but the delay are tenths of kg/㎠.
        /// </summary>
        private string _CondensationFan1_1Pressure;
        public string CondensationFan1_1Pressure { get { return _CondensationFan1_1Pressure; } set { _CondensationFan1_1Pressure = value; } }

        private string _CondensationFan1_1PressureDev;
        public string CondensationFan1_1PressureDev { get { return _CondensationFan1_1PressureDev; } set { _CondensationFan1_1PressureDev = value; } }

        private string _AlarmLPS1;
        public string AlarmLPS1 { get { return _AlarmLPS1; } set { _AlarmLPS1 = value; } }

        private string _LowPressure1AlarmDev;
        public string LowPressure1AlarmDev { get { return _LowPressure1AlarmDev; } set { _LowPressure1AlarmDev = value; } }

        private string _AlarmDelayLowPressure1;
        public string AlarmDelayLowPressure1 { get { return _AlarmDelayLowPressure1; } set { _AlarmDelayLowPressure1 = value; } }
        #endregion

        #region Pressure 2
        /// <summary>
        /// The second pressure set mirrors the first at addresses exactly 32 higher. The alarm
        /// flags come from 253 instead of 221, the current pressures from 254 and 255, the
        /// calibrations from 266 and 267, and the return mode from 273. The alarm, fan and delay
        /// settings run from 276 to 284. Formatting and the 0/1/"unknown" return-mode rule are the
        /// same as for set 1.
        /// </summary>
        private bool _Pressure2AlarmHPS;
        public bool Pressure2AlarmHPS { get { return _Pressure2AlarmHPS; } set { _Pressure2AlarmHPS = value; } }

        private bool _Pressure2AlarmLPS;
        public bool Pressure2AlarmLPS { get { return _Pressure2AlarmLPS; } set { _Pressure2AlarmLPS = value; } }

        private string _CurHighPressure2;
        public string CurHighPressure2 { get { return _CurHighPressure2; } set { _CurHighPressure2 = value; } }

        private string _CurLowPressure2;
        public string CurLowPressure2 { get { return _CurLowPressure2; } set { _CurLowPressure2 = value; } }

        private string _CalHighPressure2;
        public string CalHighPressure2 { get { return _CalHighPressure2; } set { _CalHighPressure2 = value; } }

        private string _CalLowPressure2;
        public string CalLowPressure2 { get { return _CalLowPressure2; } set { _CalLowPressure2 = value; } }

        private string _AlarmReturnHighPressure2;
        public string AlarmReturnHighPressure2 { get { return _AlarmReturnHighPressure2; } set { _AlarmReturnHighPressure2 = value; } }

        private string _AlarmHPS2;
        public string AlarmHPS2 { get { return _AlarmHPS2; } set { _AlarmHPS2 = value; } }

        private string _AlarmDelayHighPressure2;
        public string AlarmDelayHighPressure2 { get { return _AlarmDelayHighPressure2; } set { _AlarmDelayHighPressure2 = value; } }

        private string _CondensationFan2_1Pressure;
        public string CondensationFan2_1Pressure { get { return _CondensationFan2_1Pressure; } set { _CondensationFan2_1Pressure = value; } }

        /// <summary>
        /// This deviation is read from word 280, right after CondensationFan2_1Pressure at 279. It
        /// is the counterpart of CondensationFan1_1PressureDev at 248.
        /// </summary>
        private string _CondensationFan2_2PressureDev;
        public string CondensationFan2_2PressureDev { get { return _CondensationFan2_2PressureDev; } set { _CondensationFan2_2PressureDev = value; } }

        private string _AlarmLPS2;
        public string AlarmLPS2 { get { return _AlarmLPS2; } set { _AlarmLPS2 = value; } }

        private string _LowPressure2AlarmDev;
        public string LowPressure2AlarmDev { get { return _LowPressure2AlarmDev; } set { _LowPressure2AlarmDev = value; } }

        private string _AlarmDelayLowPressure2;
        public string AlarmDelayLowPressure2 { get { return _AlarmDelayLowPressure2; } set { _AlarmDelayLowPressure2 = value; } }
        

        #endregion

        #region Temp Cal
        /// <summary>
        /// Calibration offsets for the eight temperature probes come from words 285 to 292 in this
        /// order: Entrance1, Exit1, Coil1, LiquidTube1, Entrance2, Exit2, Coil2, LiquidTube2. Each
        /// is shown as tenths with ℃, so a raw -15 reads "-1.5℃".
        /// </summary>
        private string _CalEntrance1Temp;
        public string CalEntrance1Temp { get { return _CalEntrance1Temp; } set { _CalEntrance1Temp = value; } }

        private string _CalExit1Temp;
        public string CalExit1Temp { get { return _CalExit1Temp; } set { _CalExit1Temp = value; } }

        private string _CalCoil1Temp;
        public string CalCoil1Temp { get { return _CalCoil1Temp; } set { _CalCoil1Temp = value; } }

        private string _CalLiquidTube1Temp;
        public string CalLiquidTube1Temp { get { return _CalLiquidTube1Temp; } set { _CalLiquidTube1Temp = value; } }

        private string _CalEntrance2Temp;
        public string CalEntrance2Temp { get { return _CalEntrance2Temp; } set { _CalEntrance2Temp = value; } }

        private string _CalExit2Temp;
        public string CalExit2Temp { get { return _CalExit2Temp; } set { _CalExit2Temp = value; } }

        private string _CalCoil2Temp;
        public string CalCoil2Temp { get { return _CalCoil2Temp; } set { _CalCoil2Temp = value; } }

        private string _CalLiquidTube2Temp;
        public string CalLiquidTube2Temp { get { return _CalLiquidTube2Temp; } set { _CalLiquidTube2Temp = value; } }
        #endregion

        #region Temp 
        /// <summary>
        /// Word 295 drives these eight flags, using the same probe order as the calibration block:
        /// Entrance1 0x0001, Exit1 0x0002, Coil1 0x0004, LiquidTube1 0x0008, then the set-2 probes
        /// in 0x0010 to 0x0080. The upper byte of the word is ignored.
        /// </summary>
        private bool _bEntrance1Temp;
        public bool bEntrance1Temp { get { return _bEntrance1Temp; } set { _bEntrance1Temp = value; } }

        private bool _bExit1Temp;
        public bool bExit1Temp { get { return _bExit1Temp; } set { _bExit1Temp = value; } }

        private bool _bCoil1Temp;
        public bool bCoil1Temp { get { return _bCoil1Temp; } set { _bCoil1Temp = value; } }

        private bool _bLiquidTube1Temp;
        public bool bLiquidTube1Temp { get { return _bLiquidTube1Temp; } set { _bLiquidTube1Temp = value; } }

        private bool _bEntrance2Temp;
        public bool bEntrance2Temp { get { return _bEntrance2Temp; } set { _bEntrance2Temp = value; } }

        private bool _bExit2Temp;
        public bool bExit2Temp { get { return _bExit2Temp; } set { _bExit2Temp = value; } }

        private bool _bCoil2Temp;
        public bool bCoil2Temp { get { return _bCoil2Temp; } set { _bCoil2Temp = value; } }

        private bool _bLiquidTube2Temp;
        public bool bLiquidTube2Temp { get { return _bLiquidTube2Temp; } set { _bLiquidTube2Temp = value; } }



        /// <summary>
        /// These strings repeat the bits of word 295 as text: the Res2Str "used" label when the bit
        /// is set and "unused" otherwise. Keeping both forms lets a binding choose the boolean or
        /// the label without converting.
        /// </summary>
        private string _Entrance1Temp;
        public string Entrance1Temp { get { return _Entrance1Temp; } set { _Entrance1Temp = value; } }

        private string _Exit1Temp;
        public string Exit1Temp { get { return _Exit1Temp; } set { _Exit1Temp = value; } }

        private string _Coil1Temp;
        public string Coil1Temp { get { return _Coil1Temp; } set { _Coil1Temp = value; } }

        private string _LiquidTube1Temp;
        public string LiquidTube1Temp { get { return _LiquidTube1Temp; } set { _LiquidTube1Temp = value; } }

        private string _Entrance2Temp;
        public string Entrance2Temp { get { return _Entrance2Temp; } set { _Entrance2Temp = value; } }

        private string _Exit2Temp;
        public string Exit2Temp { get { return _Exit2Temp; } set { _Exit2Temp = value; } }

        private string _Coil2Temp;
        public string Coil2Temp { get { return _Coil2Temp; } set { _Coil2Temp = value; } }

        private string _LiquidTube2Temp;
        public string LiquidTube2Temp { get { return _LiquidTube2Temp; } set { _LiquidTube2Temp = value; } }

        /// <summary>
        /// The eight probe alarm flags come from word 308, in the same bit order as the use flags
        /// in word 295, so a word of 0x0011 flags Entrance1 and Entrance2.
        /// </summary>
        private bool _AlarmEntrance1Temp;
        public bool AlarmEntrance1Temp { get { return _AlarmEntrance1Temp; } set { _AlarmEntrance1Temp = value; } }

        private bool _AlarmExit1Temp;
        public bool AlarmExit1Temp { get { return _AlarmExit1Temp; } set { _AlarmExit1Temp = value; } }

        private bool _AlarmCoil1Temp;
        public bool AlarmCoil1Temp { get { return _AlarmCoil1Temp; } set { _AlarmCoil1Temp = value; } }

        private bool _AlarmLiquidTube1Temp;
        public bool AlarmLiquidTube1Temp { get { return _AlarmLiquidTube1Temp; } set { _AlarmLiquidTube1Temp = value; } }
        
        private bool _AlarmEntrance2Temp;
        public bool AlarmEntrance2Temp { get { return _AlarmEntrance2Temp; } set { _AlarmEntrance2Temp = value; } }
        
        private bool _AlarmExit2Temp;
        public bool AlarmExit2Temp { get { return _AlarmExit2Temp; } set { _AlarmExit2Temp = value; } }

        private bool _AlarmCoil2Temp;
        public bool AlarmCoil2Temp { get { return _AlarmCoil2Temp; } set { _AlarmCoil2Temp = value; } }

        private bool _AlarmLiquidTube2Temp;
        public bool AlarmLiquidTube2Temp { get { return _AlarmLiquidTube2Temp; } set { _AlarmLiquidTube2Temp = value; } }

        /// <summary>
        /// Only the entrance and exit probes get a numeric double: words 309 and 310 for set 1, and
        /// 313 and 314 for set 2. The coil and liquid-tube probes at 311, 312, 315 and 316 are kept
        /// only as text.
        /// </summary>
        private double _dCurValEntrance1Temp;
        public double dCurValEntrance1Temp { get { return _dCurValEntrance1Temp; } set { _dCurValEntrance1Temp = value; } }
        
        private double _dCurValExit1Temp;
        public double dCurValExit1Temp { get { return _dCurValExit1Temp; } set { _dCurValExit1Temp = value; } }
        
        private double _dCurValEntrance2Temp;
        public double dCurValEntrance2Temp { get { return _dCurValEntrance2Temp; } set { _dCurValEntrance2Temp = value; } }
        
        private double _dCurValExit2Temp;
        public double dCurValExit2Temp { get { return _dCurValExit2Temp; } set { _dCurValExit2Temp = value; } }



        /// <summary>
        /// The eight probe readings from words 309 to 316 as text with one decimal and ℃. The order
        /// is the same as in the calibration block, shifted up by 24 addresses.
        /// </summary>
        private string _CurValEntrance1Temp;
        public string CurValEntrance1Temp { get { return _CurValEntrance1Temp; } set { _CurValEntrance1Temp = value; } }

        private string _CurValExit1Temp;
        public string CurValExit1Temp { get { return _CurValExit1Temp; } set { _CurValExit1Temp = value; } }

        private string _CurValCoil1Temp;
        public string CurValCoil1Temp { get { return _CurValCoil1Temp; } set { _CurValCoil1Temp = value; } }

        private string _CurValLiquidTube1Temp;
        public string CurValLiquidTube1Temp { get { return _CurValLiquidTube1Temp; } set { _CurValLiquidTube1Temp = value; } }

        private string _CurValEntrance2Temp;
        public string CurValEntrance2Temp { get { return _CurValEntrance2Temp; } set { _CurValEntrance2Temp = value; } }

        private string _CurValExit2Temp;
        public string CurValExit2Temp { get { return _CurValExit2Temp; } set { _CurValExit2Temp = value; } }

        private string _CurValCoil2Temp;
        public string CurValCoil2Temp { get { return _CurValCoil2Temp; } set { _CurValCoil2Temp = value; } }

        private string _CurValLiquidTube2Temp;
        public string CurValLiquidTube2Temp { get { return _CurValLiquidTube2Temp; } set { _CurValLiquidTube2Temp = value; } }
        #endregion
        
        #region Mode Remain Time
        /// <summary>
        /// Word 317 chooses the label: any positive value gives the "heating" text, while zero and
        /// every negative value give "cooling".
        /// </summary>
        private string _CurMode;
        public string CurMode { get { return _CurMode; } set { _CurMode = value; } }

        /// <summary>
        /// Words 318 to 322 are remaining times in whole seconds, for return power, stop delay,
        /// compressor 1, compressor 2 and mode change. The names are used as they stand, including
        /// RetuenPower.
        /// </summary>
        private string _RemainTimeRetuenPower;
        public string RemainTimeRetuenPower { get { return _RemainTimeRetuenPower; } set { _RemainTimeRetuenPower = value; } }

        private string _RemainTimeStopDelay;
        public string RemainTimeStopDelay { get { return _RemainTimeStopDelay; } set { _RemainTimeStopDelay = value; } }

        private string _RemainTimeComp1;
        public string RemainTimeComp1 { get { return _RemainTimeComp1; } set { _RemainTimeComp1 = value; } }
        
        private string _RemainTimeComp2;
        public string RemainTimeComp2 { get { return _RemainTimeComp2; } set { _RemainTimeComp2 = value; } }

        private string _RemainTimeModeChange;
        public string RemainTimeModeChange { get { return _RemainTimeModeChange; } set { _RemainTimeModeChange = value; } }

        /// <summary>
        /// Words 323 and 324 are minute counts that Update splits into hours and minutes. The hours
        /// part is omitted when it is zero, so 125 becomes two hours five minutes, while 45 shows
        /// only the minutes.
        /// </summary>
        private string _RemainTimeDefrost1Cycle;
        public string RemainTimeDefrost1Cycle { get { return _RemainTimeDefrost1Cycle; } set { _RemainTimeDefrost1Cycle = value; } }

        private string _RemainTimeDefrost2Cycle;
        public string RemainTimeDefrost2Cycle { get { return _RemainTimeDefrost2Cycle; } set { _RemainTimeDefrost2Cycle = value; } }

        /// <summary>
        /// Words 325 and 326 are second counts split the same way into minutes and seconds. The
        /// hours-and-minutes variables are reused for this, so 125 shows as two minutes five
        /// seconds.
        /// </summary>
        private string _RemainTimeDefrost1Run;
        public string RemainTimeDefrost1Run { get { return _RemainTimeDefrost1Run; } set { _RemainTimeDefrost1Run = value; } }

        private string _RemainTimeDefrost2Run;
        public string RemainTimeDefrost2Run { get { return _RemainTimeDefrost2Run; } set { _RemainTimeDefrost2Run = value; } }
        #endregion
                                                               
        #region Error List
        /// <summary>
        /// Set-1 error flags and the first set-2 flags come from word 336. The bits are Pump
        /// 0x0001, Comp1 0x0002, INT1 0x0004, LP1 0x0008 and LP1UnStable 0x0010, then HP1 0x0040.
        /// After that come CondensingFan1_1 0x0100, 1_2 0x0200, Discharge1HighTemp 0x0400, Comp2
        /// 0x0800, INT2 0x1000, LP2 0x2000 and LP2UnStable 0x4000.
        /// </summary>
        private bool _ErrorPump;
        public bool ErrorPump { get { return _ErrorPump; } set { _ErrorPump = value; } }

        private bool _ErrorComp1;
        public bool ErrorComp1 { get { return _ErrorComp1; } set { _ErrorComp1 = value; } }

        private bool _ErrorINT1;
        public bool ErrorINT1 { get { return _ErrorINT1; } set { _ErrorINT1 = value; } }

        private bool _ErrorLP1;
        public bool ErrorLP1 { get { return _ErrorLP1; } set { _ErrorLP1 = value; } }

        private bool _ErrorLP1UnStable;
        public bool ErrorLP1UnStable { get { return _ErrorLP1UnStable; } set { _ErrorLP1UnStable = value; } }

        private bool _ErrorHP1;
        public bool ErrorHP1 { get { return _ErrorHP1; } set { _ErrorHP1 = value; } }

        private bool _ErrorCondensingFan1_1;
        public bool ErrorCondensingFan1_1 { get { return _ErrorCondensingFan1_1; } set { _ErrorCondensingFan1_1 = value; } }

        private bool _ErrorCondensingFan1_2;
        public bool ErrorCondensingFan1_2 { get { return _ErrorCondensingFan1_2; } set { _ErrorCondensingFan1_2 = value; } }

        private bool _ErrorDischarge1HighTemp;
        public bool ErrorDischarge1HighTemp { get { return _ErrorDischarge1HighTemp; } set { _ErrorDischarge1HighTemp = value; } }

        private bool _ErrorComp2;
        public bool ErrorComp2 { get { return _ErrorComp2; } set { _ErrorComp2 = value; } }

        private bool _ErrorINT2;
        public bool ErrorINT2 { get { return _ErrorINT2; } set { _ErrorINT2 = value; } }

        private bool _ErrorLP2;
        public bool ErrorLP2 { get { return _ErrorLP2; } set { _ErrorLP2 = value; } }

        private bool _ErrorLP2UnStable;
        public bool ErrorLP2UnStable { get { return _ErrorLP2UnStable; } set { _ErrorLP2UnStable = value; } }

        /// <summary>
        /// From HP2 on, the flags come from word 337, starting at bit 0x0001. CondensingFan2_1
        /// follows at 0x0004, so bit 0x0002 of that word has no field.
        /// </summary>
        private bool _ErrorHP2;
        public bool ErrorHP2 { get { return _ErrorHP2; } set { _ErrorHP2 = value; } }
       
        private bool _ErrorCondensingFan2_1;
        public bool ErrorCondensingFan2_1 { get { return _ErrorCondensingFan2_1; } set { _ErrorCondensingFan2_1 = value; } }

        private bool _ErrorCondensingFan2_2;
        public bool ErrorCondensingFan2_2 { get { return _ErrorCondensingFan2_2; } set { _ErrorCondensingFan2_2 = value; } }

        private bool _ErrorDischarge2HighTemp;
        public bool ErrorDischarge2HighTemp { get { return _ErrorDischarge2HighTemp; } set { _ErrorDischarge2HighTemp = value; } }

        /// <summary>
        /// Still word 337: WFS is 0x0020, LowTemp 0x0040 and HighTemp 0x0080. The tank sensor
        /// faults run from 0x0100 to 0x0400, and the pressure, discharge and tank-load sensor
        /// faults fill 0x0800 to 0x8000.
        /// </summary>
        private bool _ErrorWFS;
        public bool ErrorWFS { get { return _ErrorWFS; } set { _ErrorWFS = value; } }

        private bool _ErrorLowTemp;
        public bool ErrorLowTemp { get { return _ErrorLowTemp; } set { _ErrorLowTemp = value; } }

        private bool _ErrorHighTemp;
        public bool ErrorHighTemp { get { return _ErrorHighTemp; } set { _ErrorHighTemp = value; } }

        private bool _ErrorTankTempSensor;
        public bool ErrorTankTempSensor { get { return _ErrorTankTempSensor; } set { _ErrorTankTempSensor = value; } }

        private bool _ErrorTankEntranceTempSensor;
        public bool ErrorTankEntranceTempSensor { get { return _ErrorTankEntranceTempSensor; } set { _ErrorTankEntranceTempSensor = value; } }

        private bool _ErrorTankExitTempSensor;
        public bool ErrorTankExitTempSensor { get { return _ErrorTankExitTempSensor; } set { _ErrorTankExitTempSensor = value; } }

        private bool _ErrorLowPressure1TempSensor;
        public bool ErrorLowPressure1TempSensor { get { return _ErrorLowPressure1TempSensor; } set { _ErrorLowPressure1TempSensor = value; } }

        private bool _ErrorDischarge1TempSensor;
        public bool ErrorDischarge1TempSensor { get { return _ErrorDischarge1TempSensor; } set { _ErrorDischarge1TempSensor = value; } }

        private bool _ErrorLowPressure2TempSensor;
        public bool ErrorLowPressure2TempSensor { get { return _ErrorLowPressure2TempSensor; } set { _ErrorLowPressure2TempSensor = value; } }

        private bool _ErrorDischarge2TempSensor;
        public bool ErrorDischarge2TempSensor { get { return _ErrorDischarge2TempSensor; } set { _ErrorDischarge2TempSensor = value; } }

        private bool _ErrorTankLoadTempSensor;
        public bool ErrorTankLoadTempSensor { get { return _ErrorTankLoadTempSensor; } set { _ErrorTankLoadTempSensor = value; } }
        
        /// <summary>
        /// These five come from the low bits of word 338: MC8NT 0x0001, SPG1 0x0002, SPG2 0x0004,
        /// Flowmeter 0x0008 and Powermeter 0x0010.
        /// </summary>
        private bool _ErrorMC8NT;
        public bool ErrorMC8NT { get { return _ErrorMC8NT; } set { _ErrorMC8NT = value; } }

        private bool _ErrorSPG1;
        public bool ErrorSPG1 { get { return _ErrorSPG1; } set { _ErrorSPG1 = value; } }

        private bool _ErrorSPG2;
        public bool ErrorSPG2 { get { return _ErrorSPG2; } set { _ErrorSPG2 = value; } }

        private bool _ErrorFlowmeter;
        public bool ErrorFlowmeter { get { return _ErrorFlowmeter; } set { _ErrorFlowmeter = value; } }

        private bool _ErrorPowermeter;
        public bool ErrorPowermeter { get { return _ErrorPowermeter; } set { _ErrorPowermeter = value; } }
        #endregion
        #region System State
        /// <summary>
        /// All seven flags come from word 340: Power 0x0001, Remote 0x0002, Schedule 0x0004, IsRun
        /// 0x0008, Def1 0x0010, Def2 0x0020 and FreezePrevention 0x0100. Bits 0x0040 and 0x0080 are
        /// skipped.
        /// </summary>
        private bool _SystemPower;
        public bool SystemPower { get { return _SystemPower; } set { _SystemPower = value; } }

        private bool _SystemRemote;
        public bool SystemRemote { get { return _SystemRemote; } set { _SystemRemote = value; } }

        private bool _SystemSchedule;
        public bool SystemSchedule { get { return _SystemSchedule; } set { _SystemSchedule = value; } }

        private bool _SystemIsRun;
        public bool SystemIsRun { get { return _SystemIsRun; } set { _SystemIsRun = value; } }

        private bool _SystemDef1;
        public bool SystemDef1 { get { return _SystemDef1; } set { _SystemDef1 = value; } }

        private bool _SystemDef2;
        public bool SystemDef2 { get { return _SystemDef2; } set { _SystemDef2 = value; } }

        private bool _SystemFreezePrevention;
        public bool SystemFreezePrevention { get { return _SystemFreezePrevention; } set { _SystemFreezePrevention = value; } }
        #endregion
        #region Setting Value
        #region 일반 1
        /// <summary>
        /// RunMode comes from word 341 and uses the same rule as CurMode: positive gives "heating",
        /// otherwise "cooling". The cooling and heating targets and their deviations follow in
        /// words 342 to 345, as tenths with ℃.
        /// </summary>
        private string _RunMode;
        public string RunMode { get { return _RunMode; } set { _RunMode = value; } }

        private string _CoolingTemp;
        public string CoolingTemp { get { return _CoolingTemp; } set { _CoolingTemp = value; } }

        private string _CoolingDev;
        public string CoolingDev { get { return _CoolingDev; } set { _CoolingDev = value; } }

        private string _HeatingTemp;
        public string HeatingTemp { get { return _HeatingTemp; } set { _HeatingTemp = value; } }

        private string _HeatingDev;
        public string HeatingDev { get { return _HeatingDev; } set { _HeatingDev = value; } }

        /// <summary>
        /// Words 347 to 351 feed ReturnPower, StopDelay, StepDelay, CompRestartDelay and
        /// ModeChangeTime. A zero is shown as the "unused" label instead of "0" seconds, and any
        /// other value as seconds.
        /// </summary>
        private string _ReturnPower;
        public string ReturnPower { get { return _ReturnPower; } set { _ReturnPower = value; } }

        private string _StopDelay;
        public string StopDelay { get { return _StopDelay; } set { _StopDelay = value; } }

        private string _StepDelay;
        public string StepDelay { get { return _StepDelay; } set { _StepDelay = value; } }

        private string _CompRestartDelay;
        public string CompRestartDelay { get { return _CompRestartDelay; } set { _CompRestartDelay = value; } }

        private string _ModeChangeTime;
        public string ModeChangeTime { get { return _ModeChangeTime; } set { _ModeChangeTime = value; } }

        /// <summary>
        /// Word 353: a positive value gives the "auto" label and zero or a negative value gives
        /// "manual". The order of this test is reversed from the alarm-return mode at word 241,
        /// which checks 0 first.
        /// </summary>
        private string _PumpOP;
        public string PumpOP { get { return _PumpOP; } set { _PumpOP = value; } }

        /// <summary>
        /// Words 354 and 355: a positive value gives the "used" label and anything else "unused".
        /// </summary>
        private string _Comp1Use;
        public string Comp1Use { get { return _Comp1Use; } set { _Comp1Use = value; } }

        private string _Comp2Use;
        public string Comp2Use { get { return _Comp2Use; } set { _Comp2Use = value; } }

        /// <summary>
        /// Word 356 maps 0, 1 and 2 to the Res2Str keys "sequencial", "runtime" and "simultaneous".
        /// No other value has a branch, so such a value leaves the text from the previous Update,
        /// or the empty string after Init.
        /// </summary>
        private string _CompAlter;
        public string CompAlter { get { return _CompAlter; } set { _CompAlter = value; } }

        /// <summary>
        /// C# identifiers cannot start with a digit, so the fields keep the underscore form
        /// (_4WayOutput, _3WAYSet) while the properties move the digit to the end (Output4Way,
        /// Set3WAY). Word 357 sets this one to heating or cooling, and word 358 sets Run4Way to the
        /// "run" or "stop2" label.
        /// </summary>
        private string _4WayOutput;
        public string Output4Way { get { return _4WayOutput; } set { _4WayOutput = value; } }

        private string _4WayRun;
        public string Run4Way { get { return _4WayRun; } set { _4WayRun = value; } }
        #endregion
        #region 일반 2
        /// <summary>
        /// Words 362 to 364 (set 1) and 366 to 368 (set 2) treat zero as "unused" and otherwise
        /// show tenths with ℃. The stop deviations at 365 and 369 have no such check, so a zero
        /// there prints "0.0℃".
        /// </summary>
        private string _Comp1StopTemp;
        public string Comp1StopTemp { get { return _Comp1StopTemp; } set { _Comp1StopTemp = value; } }

        private string _INJ1_1;
        public string INJ1_1 { get { return _INJ1_1; } set { _INJ1_1 = value; } }

        private string _INJ1_2;
        public string INJ1_2 { get { return _INJ1_2; } set { _INJ1_2 = value; } }

        private string _INJ1StopDev;
        public string INJ1StopDev { get { return _INJ1StopDev; } set { _INJ1StopDev = value; } }
        
        private string _Comp2StopTemp;
        public string Comp2StopTemp { get { return _Comp2StopTemp; } set { _Comp2StopTemp = value; } }

        private string _INJ2_1;
        public string INJ2_1 { get { return _INJ2_1; } set { _INJ2_1 = value; } }

        private string _INJ2_2;
        public string INJ2_2 { get { return _INJ2_2; } set { _INJ2_2 = value; } }

        private string _INJ2StopDev;
        public string INJ2StopDev { get { return _INJ2StopDev; } set { _INJ2StopDev = value; } }

        private string _INJOutputDelay;
        public string INJOutputDelay { get { return _INJOutputDelay; } set { _INJOutputDelay = value; } }

        /// <summary>
        /// The plate thresholds at words 371, 373, 375 and 377 use -101 rather than 0 as the
        /// "unused" marker, so a real 0 prints "0.0℃" and -100 prints "-10.0℃". Their deviations at
        /// 372, 374, 376 and 378 are always printed as temperatures.
        /// </summary>
        private string _Plate1_2;
        public string Plate1_2 { get { return _Plate1_2; } set { _Plate1_2 = value; } }

        private string _Plate1_2Dev;
        public string Plate1_2Dev { get { return _Plate1_2Dev; } set { _Plate1_2Dev = value; } }

        private string _Plate1_3;
        public string Plate1_3 { get { return _Plate1_3; } set { _Plate1_3 = value; } }

        private string _Plate1_3Dev;
        public string Plate1_3Dev { get { return _Plate1_3Dev; } set { _Plate1_3Dev = value; } }

        private string _Plate2_2;
        public string Plate2_2 { get { return _Plate2_2; } set { _Plate2_2 = value; } }

        private string _Plate2_2Dev;
        public string Plate2_2Dev { get { return _Plate2_2Dev; } set { _Plate2_2Dev = value; } }

        private string _Plate2_3;
        public string Plate2_3 { get { return _Plate2_3; } set { _Plate2_3 = value; } }

        private string _Plate2_3Dev;
        public string Plate2_3Dev { get { return _Plate2_3Dev; } set { _Plate2_3Dev = value; } }

        /// <summary>
        /// Word 379 follows the zero-means-unused rule. Any other value is shown in seconds.
        /// </summary>
        private string _PlateOutputDelay;
        public string PlateOutputDelay { get { return _PlateOutputDelay; } set { _PlateOutputDelay = value; } }

        /// <summary>
        /// Words 380 and 381 show zero as "unused" and any other value as a count followed by the
        /// Res2Str "step" label.
        /// </summary>
        private string _CondensationFan1Step;
        public string CondensationFan1Step { get { return _CondensationFan1Step; } set { _CondensationFan1Step = value; } }

        private string _CondensationFan2Step;
        public string CondensationFan2Step { get { return _CondensationFan2Step; } set { _CondensationFan2Step = value; } }

        /// <summary>
        /// Words 382 to 385 hold the fan high-pressure set points and deviations for both sets, as
        /// tenths of kg/㎠ with no unused check.
        /// </summary>
        private string _CondensationFan1HP;
        public string CondensationFan1HP { get { return _CondensationFan1HP; } set { _CondensationFan1HP = value; } }

        private string _CondensationFan1HPDev;
        public string CondensationFan1HPDev { get { return _CondensationFan1HPDev; } set { _CondensationFan1HPDev = value; } }

        private string _CondensationFan2HP;
        public string CondensationFan2HP { get { return _CondensationFan2HP; } set { _CondensationFan2HP = value; } }

        private string _CondensationFan2HPDev;
        public string CondensationFan2HPDev { get { return _CondensationFan2HPDev; } set { _CondensationFan2HPDev = value; } }

        /// <summary>
        /// Words 386 and 387 are the three-way set point and deviation, as tenths with ℃.
        /// </summary>
        private string _3WAYSet;
        public string Set3WAY { get { return _3WAYSet; } set { _3WAYSet = value; } }

        private string _3WAYDev;
        public string Dev3WAY { get { return _3WAYDev; } set { _3WAYDev = value; } }
        #endregion
        #region 접점
        /// <summary>
        /// The contact types come from word 388 (sixteen contacts, Pump at 0x0001 through WFS at
        /// 0x8000) and word 389 (Remote 0x0001, CoolHeat 0x0002). A set bit gives "N.C" and a clear
        /// bit "N.O"; these are fixed text, not Res2Str lookups.
        /// </summary>
        private string _CPPump;
        public string CPPump { get { return _CPPump; } set { _CPPump = value; } }

        private string _CPComp1;
        public string CPComp1 { get { return _CPComp1; } set { _CPComp1 = value; } }

        private string _CPLP1;
        public string CPLP1 { get { return _CPLP1; } set { _CPLP1 = value; } }

        private string _CPHP1;
        public string CPHP1 { get { return _CPHP1; } set { _CPHP1 = value; } }
        
        private string _CPINT1;
        public string CPINT1 { get { return _CPINT1; } set { _CPINT1 = value; } }
        
        private string _CPDEF1;
        public string CPDEF1 { get { return _CPDEF1; } set { _CPDEF1 = value; } }

        private string _CPCFAN1_1;
        public string CPCFAN1_1 { get { return _CPCFAN1_1; } set { _CPCFAN1_1 = value; } }

        private string _CPCFAN1_2;
        public string CPCFAN1_2 { get { return _CPCFAN1_2; } set { _CPCFAN1_2 = value; } }

        private string _CPComp2;
        public string CPComp2 { get { return _CPComp2; } set { _CPComp2 = value; } }

        private string _CPLP2;
        public string CPLP2 { get { return _CPLP2; } set { _CPLP2 = value; } }

        private string _CPHP2;
        public string CPHP2 { get { return _CPHP2; } set { _CPHP2 = value; } }

        private string _CPINT2;
        public string CPINT2 { get { return _CPINT2; } set { _CPINT2 = value; } }

        private string _CPDEF2;
        public string CPDEF2 { get { return _CPDEF2; } set { _CPDEF2 = value; } }

        private string _CPCFAN2_1;
        public string CPCFAN2_1 { get { return _CPCFAN2_1; } set { _CPCFAN2_1 = value; } }

        private string _CPCFAN2_2;
        public string CPCFAN2_2 { get { return _CPCFAN2_2; } set { _CPCFAN2_2 = value; } }

        private string _CPWFS;
        public string CPWFS { get { return _CPWFS; } set { _CPWFS = value; } }

        private string _CPRemote;
        public string CPRemote { get { return _CPRemote; } set { _CPRemote = value; } }

        private string _CPCoolHeat;
        public string CPCoolHeat { get { return _CPCoolHeat; } set { _CPCoolHeat = value; } }
        #endregion
        #region Input Time
        /// <summary>
        /// The input delay times come from words 390 to 407, in the same contact order as words 388
        /// and 389. Zero shows "unused" and any other value shows seconds.
        /// </summary>
        private string _IDTPump;
        public string IDTPump { get { return _IDTPump; } set { _IDTPump = value; } }

        private string _IDTComp1;
        public string IDTComp1 { get { return _IDTComp1; } set { _IDTComp1 = value; } }

        private string _IDTLP1;
        public string IDTLP1 { get { return _IDTLP1; } set { _IDTLP1 = value; } }

        private string _IDTHP1;
        public string IDTHP1 { get { return _IDTHP1; } set { _IDTHP1 = value; } }

        private string _IDTINT1;
        public string IDTINT1 { get { return _IDTINT1; } set { _IDTINT1 = value; } }

        private string _IDTDEF1;
        public string IDTDEF1 { get { return _IDTDEF1; } set { _IDTDEF1 = value; } }

        private string _IDTCFAN1_1;
        public string IDTCFAN1_1 { get { return _IDTCFAN1_1; } set { _IDTCFAN1_1 = value; } }

        private string _IDTCFAN1_2;
        public string IDTCFAN1_2 { get { return _IDTCFAN1_2; } set { _IDTCFAN1_2 = value; } }

        private string _IDTComp2;
        public string IDTComp2 { get { return _IDTComp2; } set { _IDTComp2 = value; } }

        private string _IDTLP2;
        public string IDTLP2 { get { return _IDTLP2; } set { _IDTLP2 = value; } }

        private string _IDTHP2;
        public string IDTHP2 { get { return _IDTHP2; } set { _IDTHP2 = value; } }

        private string _IDTINT2;
        public string IDTINT2 { get { return _IDTINT2; } set { _IDTINT2 = value; } }

        private string _IDTDEF2;
        public string IDTDEF2 { get { return _IDTDEF2; } set { _IDTDEF2 = value; } }

        private string _IDTCFAN2_1;
        public string IDTCFAN2_1 { get { return _IDTCFAN2_1; } set { _IDTCFAN2_1 = value; } }

        private string _IDTCFAN2_2;
        public string IDTCFAN2_2 { get { return _IDTCFAN2_2; } set { _IDTCFAN2_2 = value; } }

        private string _IDTWFS;
        public string IDTWFS { get { return _IDTWFS; } set { _IDTWFS = value; } }

        private string _IDTRemote;
        public string IDTRemote { get { return _IDTRemote; } set { _IDTRemote = value; } }

        private string _IDTCoolHeat;
        public string IDTCoolHeat { get { return _IDTCoolHeat; } set { _IDTCoolHeat = value; } }
        #endregion

        

        /// <summary>
        /// Words 408 and 409 use -301 as the "unused" marker. Any other value, including 0, is
        /// shown as tenths with ℃, so -300 prints "-30.0℃".
        /// </summary>
        private string _TempLowWarn;
        public string TempLowWarn { get { return _TempLowWarn; } set { _TempLowWarn = value; } }

        private string _TempHighWarn;
        public string TempHighWarn { get { return _TempHighWarn; } set { _TempHighWarn = value; } }

        /// <summary>
        /// Word 410: zero shows "unused", and any other value shows a number followed by the
        /// Res2Str "count" label.
        /// </summary>
        private string _IDTLPAlarmCount;
        public string IDTLPAlarmCount { get { return _IDTLPAlarmCount; } set { _IDTLPAlarmCount = value; } }

        /// <summary>
        /// The return modes come from word 411: Pump 0x0001, Comp1 0x0002, INT1 0x0004, LP1 0x0008,
        /// HP1 0x0040, Comp2 0x0800, INT2 0x1000 and LP2 0x2000. HP2 and WFS come from word 412 at
        /// 0x0001 and 0x0020. A set bit gives "auto" and a clear bit "manual".
        /// </summary>
        private string _AlarmReturnPump;
        public string AlarmReturnPump { get { return _AlarmReturnPump; } set { _AlarmReturnPump = value; } }

        private string _AlarmReturnComp1;
        public string AlarmReturnComp1 { get { return _AlarmReturnComp1; } set { _AlarmReturnComp1 = value; } }

        private string _AlarmReturnINT1;
        public string AlarmReturnINT1 { get { return _AlarmReturnINT1; } set { _AlarmReturnINT1 = value; } }

        private string _AlarmReturnLP1;
        public string AlarmReturnLP1 { get { return _AlarmReturnLP1; } set { _AlarmReturnLP1 = value; } }

        private string _AlarmReturnHP1;
        public string AlarmReturnHP1 { get { return _AlarmReturnHP1; } set { _AlarmReturnHP1 = value; } }
       
        private string _AlarmReturnComp2;
        public string AlarmReturnComp2 { get { return _AlarmReturnComp2; } set { _AlarmReturnComp2 = value; } }

        private string _AlarmReturnINT2;
        public string AlarmReturnINT2 { get { return _AlarmReturnINT2; } set { _AlarmReturnINT2 = value; } }

        private string _AlarmReturnLP2;
        public string AlarmReturnLP2 { get { return _AlarmReturnLP2; } set { _AlarmReturnLP2 = value; } }

        private string _AlarmReturnHP2;
        public string AlarmReturnHP2 { get { return _AlarmReturnHP2; } set { _AlarmReturnHP2 = value; } }
       
        private string _AlarmReturnWFS;
        public string AlarmReturnWFS { get { return _AlarmReturnWFS; } set { _AlarmReturnWFS = value; } }
        #endregion

        #region Sensor 1
        #region Use sensor Normal Temp
        /// <summary>
        /// Thirteen sensor-use flags come from bits 0x0001 to 0x1000 of word 415, in declaration
        /// order: tank, tank in and tank out, then LP1, Discharge1, LP2, Discharge2, tank load,
        /// MC8NT, SPGF1, SPGF2, flow meter and watt meter.
        /// </summary>
        private bool _bSensorUseTankTemp;
        public bool bSensorUseTankTemp { get { return _bSensorUseTankTemp; } set { _bSensorUseTankTemp = value; } }
        
        private bool _bSensorUseTankInTemp;
        public bool bSensorUseTankInTemp { get { return _bSensorUseTankInTemp; } set { _bSensorUseTankInTemp = value; } }
        
        private bool _bSensorUseTankOutTemp;
        public bool bSensorUseTankOutTemp { get { return _bSensorUseTankOutTemp; } set { _bSensorUseTankOutTemp = value; } }

        private bool _bSensorUseLP1Temp;
        public bool bSensorUseLP1Temp { get { return _bSensorUseLP1Temp; } set { _bSensorUseLP1Temp = value; } }

        private bool _bSensorUseDischarge1Temp;
        public bool bSensorUseDischarge1Temp { get { return _bSensorUseDischarge1Temp; } set { _bSensorUseDischarge1Temp = value; } }

        private bool _bSensorUseLP2Temp;
        public bool bSensorUseLP2Temp { get { return _bSensorUseLP2Temp; } set { _bSensorUseLP2Temp = value; } }

        private bool _bSensorUseDischarge2Temp;
        public bool bSensorUseDischarge2Temp { get { return _bSensorUseDischarge2Temp; } set { _bSensorUseDischarge2Temp = value; } }

        private bool _bSensorUseTankLoadTemp;
        public bool bSensorUseTankLoadTemp { get { return _bSensorUseTankLoadTemp; } set { _bSensorUseTankLoadTemp = value; } }

        private bool _bSensorUseMC8NT;
        public bool bSensorUseMC8NT { get { return _bSensorUseMC8NT; } set { _bSensorUseMC8NT = value; } }

        private bool _bSensorUseSPGF1;
        public bool bSensorUseSPGF1 { get { return _bSensorUseSPGF1; } set { _bSensorUseSPGF1 = value; } }

        private bool _bSensorUseSPGF2;
        public bool bSensorUseSPGF2 { get { return _bSensorUseSPGF2; } set { _bSensorUseSPGF2 = value; } }

        private bool _bSensorUseFlowMeter;
        public bool bSensorUseFlowMeter { get { return _bSensorUseFlowMeter; } set { _bSensorUseFlowMeter = value; } }

        private bool _bSensorUseWattMeter;
        public bool bSensorUseWattMeter { get { return _bSensorUseWattMeter; } set { _bSensorUseWattMeter = value; } }


        /// <summary>
        /// These repeat the bits of word 415 as "used" or "unused" text, in the same order as the
        /// boolean flags above.
        /// </summary>
        private string _SensorUseTankTemp;
        public string SensorUseTankTemp { get { return _SensorUseTankTemp; } set { _SensorUseTankTemp = value; } }

        private string _SensorUseTankInTemp;
        public string SensorUseTankInTemp { get { return _SensorUseTankInTemp; } set { _SensorUseTankInTemp = value; } }

        private string _SensorUseTankOutTemp;
        public string SensorUseTankOutTemp { get { return _SensorUseTankOutTemp; } set { _SensorUseTankOutTemp = value; } }

        private string _SensorUseLP1Temp;
        public string SensorUseLP1Temp { get { return _SensorUseLP1Temp; } set { _SensorUseLP1Temp = value; } }

        private string _SensorUseDischarge1Temp;
        public string SensorUseDischarge1Temp { get { return _SensorUseDischarge1Temp; } set { _SensorUseDischarge1Temp = value; } }

        private string _SensorUseLP2Temp;
        public string SensorUseLP2Temp { get { return _SensorUseLP2Temp; } set { _SensorUseLP2Temp = value; } }

        private string _SensorUseDischarge2Temp;
        public string SensorUseDischarge2Temp { get { return _SensorUseDischarge2Temp; } set { _SensorUseDischarge2Temp = value; } }

        private string _SensorUseTankLoadTemp;
        public string SensorUseTankLoadTemp { get { return _SensorUseTankLoadTemp; } set { _SensorUseTankLoadTemp = value; } }

        private string _SensorUseMC8NT;
        public string SensorUseMC8NT { get { return _SensorUseMC8NT; } set { _SensorUseMC8NT = value; } }

        private string _SensorUseSPGF1;
        public string SensorUseSPGF1 { get { return _SensorUseSPGF1; } set { _SensorUseSPGF1 = value; } }

        private string _SensorUseSPGF2;
        public string SensorUseSPGF2 { get { return _SensorUseSPGF2; } set { _SensorUseSPGF2 = value; } }

        private string _SensorUseFlowMeter;
        public string SensorUseFlowMeter { get { return _SensorUseFlowMeter; } set { _SensorUseFlowMeter = value; } }

        private string _SensorUseWattMeter;
        public string SensorUseWattMeter { get { return _SensorUseWattMeter; } set { _SensorUseWattMeter = value; } }

       

       
        /// <summary>
        /// Sensor calibration values come from words 417 to 423, as tenths with ℃. There is no tank
        /// calibration to pair with SensorUseTankTemp; the list starts at the tank-in sensor.
        /// </summary>
        private string _CalcTankInTemp;
        public string CalcTankInTemp { get { return _CalcTankInTemp; } set { _CalcTankInTemp = value; } }

        private string _CalcTankOutTemp;
        public string CalcTankOutTemp { get { return _CalcTankOutTemp; } set { _CalcTankOutTemp = value; } }

        private string _CalcLP1Temp;
        public string CalcLP1Temp { get { return _CalcLP1Temp; } set { _CalcLP1Temp = value; } }

        private string _CalcDischarge1Temp;
        public string CalcDischarge1Temp { get { return _CalcDischarge1Temp; } set { _CalcDischarge1Temp = value; } }

        private string _CalcLP2Temp;
        public string CalcLP2Temp { get { return _CalcLP2Temp; } set { _CalcLP2Temp = value; } }

        private string _CalcDischarge2Temp;
        public string CalcDischarge2Temp { get { return _CalcDischarge2Temp; } set { _CalcDischarge2Temp = value; } }

        private string _CalcTankLoadTemp;
        public string CalcTankLoadTemp { get { return _CalcTankLoadTemp; } set { _CalcTankLoadTemp = value; } }


        #endregion

        #region Use Schedule
        /// <summary>
        /// Word 424 feeds both forms. bUseSchedule is true for any positive value, while the text
        /// has branches only for 0 ("unused") and 1 ("used"). A value such as 2 therefore sets the
        /// flag but leaves the previous text in place.
        /// </summary>
        private string _UseSchedule;
        public string UseSchedule { get { return _UseSchedule; } set { _UseSchedule = value; } }

        private bool _bUseSchedule;
        public bool bUseSchedule { get { return _bUseSchedule; } set { _bUseSchedule = value; } }

        /// <summary>
        /// The day flags come from word 425, with Sunday at 0x0001 and each following day one bit
        /// higher, up to Saturday at 0x0040.
        /// </summary>
        private bool _ScheduleUseSun;
        public bool ScheduleUseSun { get { return _ScheduleUseSun; } set { _ScheduleUseSun = value; } }
                    
        private bool _ScheduleUseMon;
        public bool ScheduleUseMon { get { return _ScheduleUseMon; } set { _ScheduleUseMon = value; } }
                    
        private bool _ScheduleUseTue;
        public bool ScheduleUseTue { get { return _ScheduleUseTue; } set { _ScheduleUseTue = value; } }
                    
        private bool _ScheduleUseWed;
        public bool ScheduleUseWed { get { return _ScheduleUseWed; } set { _ScheduleUseWed = value; } }
                    
        private bool _ScheduleUseThu;
        public bool ScheduleUseThu { get { return _ScheduleUseThu; } set { _ScheduleUseThu = value; } }
                    
        private bool _ScheduleUseFri;
        public bool ScheduleUseFri { get { return _ScheduleUseFri; } set { _ScheduleUseFri = value; } }
                    
        private bool _ScheduleUseSat;
        public bool ScheduleUseSat { get { return _ScheduleUseSat; } set { _ScheduleUseSat = value; } }




        /// <summary>
        /// The start values come straight from words 426 to 432, Sunday first, as signed integers
        /// with no scaling or unused check. Init fills them with -999 instead of 0.
        /// </summary>
        private int _Schedule_Start_Sunday;
        public int Schedule_Start_Sunday { get { return _Schedule_Start_Sunday; } set { _Schedule_Start_Sunday = value; } }

        private int _Schedule_Start_Monday;
        public int Schedule_Start_Monday { get { return _Schedule_Start_Monday; } set { _Schedule_Start_Monday = value; } }

        private int _Schedule_Start_Tuesday;
        public int Schedule_Start_Tuesday { get { return _Schedule_Start_Tuesday; } set { _Schedule_Start_Tuesday = value; } }

        private int _Schedule_Start_Wednesday;
        public int Schedule_Start_Wednesday { get { return _Schedule_Start_Wednesday; } set { _Schedule_Start_Wednesday = value; } }

        private int _Schedule_Start_Thursday;
        public int Schedule_Start_Thursday { get { return _Schedule_Start_Thursday; } set { _Schedule_Start_Thursday = value; } }

        private int _Schedule_Start_Friday;
        public int Schedule_Start_Friday { get { return _Schedule_Start_Friday; } set { _Schedule_Start_Friday = value; } }

        private int _Schedule_Start_Saturday;
        public int Schedule_Start_Saturday { get { return _Schedule_Start_Saturday; } set { _Schedule_Start_Saturday = value; } }



        /// <summary>
        /// The finish values come from words 433 to 439, Sunday first, in the same raw form as the
        /// start values. Init also resets them to -999.
        /// </summary>
        private int _Schedule_Finish_Sunday;
        public int Schedule_Finish_Sunday { get { return _Schedule_Finish_Sunday; } set { _Schedule_Finish_Sunday = value; } }

        private int _Schedule_Finish_Monday;
        public int Schedule_Finish_Monday { get { return _Schedule_Finish_Monday; } set { _Schedule_Finish_Monday = value; } }

        private int _Schedule_Finish_Tuesday;
        public int Schedule_Finish_Tuesday { get { return _Schedule_Finish_Tuesday; } set { _Schedule_Finish_Tuesday = value; } }

        private int _Schedule_Finish_Wednesday;
        public int Schedule_Finish_Wednesday { get { return _Schedule_Finish_Wednesday; } set { _Schedule_Finish_Wednesday = value; } }

        private int _Schedule_Finish_Thursday;
        public int Schedule_Finish_Thursday { get { return _Schedule_Finish_Thursday; } set { _Schedule_Finish_Thursday = value; } }

        private int _Schedule_Finish_Friday;
        public int Schedule_Finish_Friday { get { return _Schedule_Finish_Friday; } set { _Schedule_Finish_Friday = value; } }

        private int _Schedule_Finish_Saturday;
        public int Schedule_Finish_Saturday { get { return _Schedule_Finish_Saturday; } set { _Schedule_Finish_Saturday = value; } }
        #endregion
        #region Freeze Prevention
        /// <summary>
        /// Word 440 maps 0, 1 and 2 to the "unused", "always" and "run" labels. Word 441 maps only
        /// 0 and 1, to "unused" and "always". In both, any other value keeps the earlier text.
        /// </summary>
        private string _FreezePreventionOP;
        public string FreezePreventionOP { get { return _FreezePreventionOP; } set { _FreezePreventionOP = value; } }

        private string _FreezePreventionSensor;
        public string FreezePreventionSensor { get { return _FreezePreventionSensor; } set { _FreezePreventionSensor = value; } }

        /// <summary>
        /// Words 442 and 443 are the set point and deviation, as tenths with ℃.
        /// </summary>
        private string _FreezePreventionSet;
        public string FreezePreventionSet { get { return _FreezePreventionSet; } set { _FreezePreventionSet = value; } }

        private string _FreezePreventionDev;
        public string FreezePreventionDev { get { return _FreezePreventionDev; } set { _FreezePreventionDev = value; } }

        /// <summary>
        /// Word 444: zero gives a fixed Korean label written directly in Update rather than fetched
        /// through Res2Str. Other values show minutes. The stop time at word 445 is always shown in
        /// minutes, zero included.
        /// </summary>
        private string _FreezePreventionRunTime;
        public string FreezePreventionRunTime { get { return _FreezePreventionRunTime; } set { _FreezePreventionRunTime = value; } }

        private string _FreezePreventionStopTime;
        public string FreezePreventionStopTime { get { return _FreezePreventionStopTime; } set { _FreezePreventionStopTime = value; } }
        #endregion
        #region 3WAY Valve Manual Output
        /// <summary>
        /// Words 446 and 447 are shown as raw integers followed by "%", with no scaling and no
        /// range limit.
        /// </summary>
        private string _Calc3WAY;
        public string Calc3WAY { get { return _Calc3WAY; } set { _Calc3WAY = value; } }

        private string _Calc3WAY2;
        public string Calc3WAY2 { get { return _Calc3WAY2; } set { _Calc3WAY2 = value; } }
        #endregion
        #region Cumulative Operation Time
        /// <summary>
        /// Cumulative times in hours. Set 1 comes from words 448 to 457, and set 2 from 458 to 462
        /// and then 464 to 467. Each is read as a signed 16-bit value, so a raw word of 0x8000 or
        /// above appears negative.
        /// </summary>
        private string _INTTimePump;
        public string INTTimePump { get { return _INTTimePump; } set { _INTTimePump = value; } }

        private string _INTTimeComp1;
        public string INTTimeComp1 { get { return _INTTimeComp1; } set { _INTTimeComp1 = value; } }

        private string _INTTime4WAY1;
        public string INTTime4WAY1 { get { return _INTTime4WAY1; } set { _INTTime4WAY1 = value; } }

        private string _INTTimeDEF1;
        public string INTTimeDEF1 { get { return _INTTimeDEF1; } set { _INTTimeDEF1 = value; } }

        private string _INTTimePlateType1_2;
        public string INTTimePlateType1_2 { get { return _INTTimePlateType1_2; } set { _INTTimePlateType1_2 = value; } }

        private string _INTTimePlateType1_3;
        public string INTTimePlateType1_3 { get { return _INTTimePlateType1_3; } set { _INTTimePlateType1_3 = value; } }

        private string _INTTimeINJ1_1;
        public string INTTimeINJ1_1 { get { return _INTTimeINJ1_1; } set { _INTTimeINJ1_1 = value; } }

        private string _INTTimeINJ1_2;
        public string INTTimeINJ1_2 { get { return _INTTimeINJ1_2; } set { _INTTimeINJ1_2 = value; } }

        private string _INTTimeCFAN1_1;
        public string INTTimeCFAN1_1 { get { return _INTTimeCFAN1_1; } set { _INTTimeCFAN1_1 = value; } }

        private string _INTTimeCFAN1_2;
        public string INTTimeCFAN1_2 { get { return _INTTimeCFAN1_2; } set { _INTTimeCFAN1_2 = value; } }


        private string _INTTimeComp2;
        public string INTTimeComp2 { get { return _INTTimeComp2; } set { _INTTimeComp2 = value; } }

        private string _INTTime4WAY2;
        public string INTTime4WAY2 { get { return _INTTime4WAY2; } set { _INTTime4WAY2 = value; } }

        private string _INTTimeDEF2;
        public string INTTimeDEF2 { get { return _INTTimeDEF2; } set { _INTTimeDEF2 = value; } }

        private string _INTTimePlateType2_2;
        public string INTTimePlateType2_2 { get { return _INTTimePlateType2_2; } set { _INTTimePlateType2_2 = value; } }

        private string _INTTimePlateType2_3;
        public string INTTimePlateType2_3 { get { return _INTTimePlateType2_3; } set { _INTTimePlateType2_3 = value; } }

        private string _INTTimeINJ2_1;
        public string INTTimeINJ2_1 { get { return _INTTimeINJ2_1; } set { _INTTimeINJ2_1 = value; } }

        private string _INTTimeINJ2_2;
        public string INTTimeINJ2_2 { get { return _INTTimeINJ2_2; } set { _INTTimeINJ2_2 = value; } }

        private string _INTTimeCFAN2_1;
        public string INTTimeCFAN2_1 { get { return _INTTimeCFAN2_1; } set { _INTTimeCFAN2_1 = value; } }

        private string _INTTimeCFAN2_2;
        public string INTTimeCFAN2_2 { get { return _INTTimeCFAN2_2; } set { _INTTimeCFAN2_2 = value; } }
        #endregion

        #region Defrost
        /// <summary>
        /// Words 470 and 471 map 0 to "unused" and 1 to "used". Any other value leaves the previous
        /// text.
        /// </summary>
        private string _Defrost1Use;
        public string Defrost1Use { get { return _Defrost1Use; } set { _Defrost1Use = value; } }

        private string _Defrost2Use;
        public string Defrost2Use { get { return _Defrost2Use; } set { _Defrost2Use = value; } }
        
        /// <summary>
        /// Cycles come from words 472 and 473 in hours, and runtimes from 474 and 475 in minutes.
        /// These are the configured periods, not the countdowns kept in the remain-time fields.
        /// </summary>
        private string _Defrost1Cycle;
        public string Defrost1Cycle { get { return _Defrost1Cycle; } set { _Defrost1Cycle = value; } }

        private string _Defrost2Cycle;
        public string Defrost2Cycle { get { return _Defrost2Cycle; } set { _Defrost2Cycle = value; } }

        private string _Defrost1Runtime;
        public string Defrost1Runtime { get { return _Defrost1Runtime; } set { _Defrost1Runtime = value; } }

        private string _Defrost2Runtime;
        public string Defrost2Runtime { get { return _Defrost2Runtime; } set { _Defrost2Runtime = value; } }
        #endregion
        #region TankLoad
        /// <summary>
        /// Words 476 (cooling) and 478 (heating) use -201 as the "unused" marker; any other value
        /// is tenths with ℃. The deviations at 477, 479 and 480 have no marker check.
        /// </summary>
        private string _TankLoadCoolingTemp;
        public string TankLoadCoolingTemp { get { return _TankLoadCoolingTemp; } set { _TankLoadCoolingTemp = value; } }

        private string _TankLoadCoolingTempDev;
        public string TankLoadCoolingTempDev { get { return _TankLoadCoolingTempDev; } set { _TankLoadCoolingTempDev = value; } }

        private string _TankLoadHeatingTemp;
        public string TankLoadHeatingTemp { get { return _TankLoadHeatingTemp; } set { _TankLoadHeatingTemp = value; } }

        private string _TankLoadHeatingTempDev;
        public string TankLoadHeatingTempDev { get { return _TankLoadHeatingTempDev; } set { _TankLoadHeatingTempDev = value; } }

        private string _TankLoadStopDev;
        public string TankLoadStopDev { get { return _TankLoadStopDev; } set { _TankLoadStopDev = value; } }

        /// <summary>
        /// Words 481 and 482 are the valve limits as raw integers followed by "%". The second
        /// valve's limits come from 486 and 487 in the same form.
        /// </summary>
        private string _3WAYValveUpper;
        public string ValveUpper3WAY { get { return _3WAYValveUpper; } set { _3WAYValveUpper = value; } }

        private string _3WAYValveLower;
        public string ValveLower3WAY { get { return _3WAYValveLower; } set { _3WAYValveLower = value; } }

        /// <summary>
        /// Word 483: 0 gives the "temper" label and 1 the "pressure" label, with bIsPressure2 false
        /// in both cases. 2 gives a fixed Korean label and sets bIsPressure2 true. Any other value
        /// changes neither field.
        /// </summary>
        private string _3WAYControlWay;
        public string ControlWay3WAY { get { return _3WAYControlWay; } set { _3WAYControlWay = value; } }

        /// <summary>
        /// Words 484 and 488 treat zero as "unused" and otherwise show tenths of kg/㎠. Their
        /// deviations at 485 and 489 are always shown as pressures.
        /// </summary>
        private string _3WAYHP;
        public string HP3WAY { get { return _3WAYHP; } set { _3WAYHP = value; } }

        private string _3WAYHPDev;
        public string HPDev3WAY { get { return _3WAYHPDev; } set { _3WAYHPDev = value; } }

        private string _3WAYValveUpper2;
        public string ValveUpper23WAY { get { return _3WAYValveUpper2; } set { _3WAYValveUpper2 = value; } }

        private string _3WAYValveLower2;
        public string ValveLower23WAY { get { return _3WAYValveLower2; } set { _3WAYValveLower2 = value; } }

        private string _3WAYHP2;
        public string HP23WAY { get { return _3WAYHP2; } set { _3WAYHP2 = value; } }

        private string _3WAYHPDev2;
        public string HPDev23WAY { get { return _3WAYHPDev2; } set { _3WAYHPDev2 = value; } }
        #endregion

        #region Flow
        /// <summary>
        /// The five flow readings come from words 490, 491, 494, 496 and 499. Each is a single
        /// signed 16-bit word shown as tenths with the same "m3/m" suffix.
        /// </summary>
        private string _FlowMeter_FlowRate;
        public string FlowMeter_FlowRate { get { return _FlowMeter_FlowRate; } set { _FlowMeter_FlowRate = value; } }

        private string _FlowMeter_FlowSpeed;
        public string FlowMeter_FlowSpeed { get { return _FlowMeter_FlowSpeed; } set { _FlowMeter_FlowSpeed = value; } }
        
        private string _FlowMeter_TotalRefiningOil;
        public string FlowMeter_TotalRefiningOil { get { return _FlowMeter_TotalRefiningOil; } set { _FlowMeter_TotalRefiningOil = value; } }

        private string _FlowMeter_TotalReverseOil;
        public string FlowMeter_TotalReverseOil { get { return _FlowMeter_TotalReverseOil; } set { _FlowMeter_TotalReverseOil = value; } }

        private string _FlowMeter_TotalOil;
        public string FlowMeter_TotalOil { get { return _FlowMeter_TotalOil; } set { _FlowMeter_TotalOil = value; } }
        #endregion
        #region Power
        /// <summary>
        /// The power-meter strings are built by FormatData. Voltages and currents use the format
        /// word at 530, and active power, frequency and total energy use the one at 531.
        /// </summary>
        private string _WattMeter_PhaseVoltageV1;
        public string WattMeter_PhaseVoltageV1 { get { return _WattMeter_PhaseVoltageV1; } set { _WattMeter_PhaseVoltageV1 = value; } }

        private string _WattMeter_PhaseVoltageV2;
        public string WattMeter_PhaseVoltageV2 { get { return _WattMeter_PhaseVoltageV2; } set { _WattMeter_PhaseVoltageV2 = value; } }

        private string _WattMeter_PhaseVoltageV3;
        public string WattMeter_PhaseVoltageV3 { get { return _WattMeter_PhaseVoltageV3; } set { _WattMeter_PhaseVoltageV3 = value; } }

        private string _WattMeter_CurrentcurrentA1;
        public string WattMeter_CurrentcurrentA1 { get { return _WattMeter_CurrentcurrentA1; } set { _WattMeter_CurrentcurrentA1 = value; } }

        private string _WattMeter_CurrentcurrentA2;
        public string WattMeter_CurrentcurrentA2 { get { return _WattMeter_CurrentcurrentA2; } set { _WattMeter_CurrentcurrentA2 = value; } }

        private string _WattMeter_CurrentcurrentA3;
        public string WattMeter_CurrentcurrentA3 { get { return _WattMeter_CurrentcurrentA3; } set { _WattMeter_CurrentcurrentA3 = value; } }

        private string _WattMeter_ActivePower;
        public string WattMeter_ActivePower { get { return _WattMeter_ActivePower; } set { _WattMeter_ActivePower = value; } }

        private string _WattMeter_CurrentFrequency;
        public string WattMeter_CurrentFrequency { get { return _WattMeter_CurrentFrequency; } set { _WattMeter_CurrentFrequency = value; } }

        private string _WattMeter_TotalEffectivePower;
        public string WattMeter_TotalEffectivePower { get { return _WattMeter_TotalEffectivePower; } set { _WattMeter_TotalEffectivePower = value; } }
        #endregion
        #endregion

        /// <summary>
        /// Builds the text for one power-meter reading. sData is the raw count, suffix is the unit,
        /// and usData is a format word whose bits 8–11 pick a decimal shift of 1, 2 or 3 places and
        /// whose bits 0–3 pick a K or M prefix. For example, sData 12345 with usData 0x0201 gives
        /// flag 2 and scale 1, which yields 123.45 and the text "123.45KV" for suffix "V". Bits 4–7
        /// and 12–15 of usData have no effect.
        /// </summary>
        string FormatData(long sData, ushort usData, string suffix)
        {
            string prefix = "";

            // Masking with 0x0F00 before shifting keeps flag between 0 and 15. For example, 0x0300
            // gives 3 and 0x0A05 gives 10.
            int flag = (usData & 0x0F00) >> 8; 
            int scale = (usData & 0x000F); 

            // The value is widened to double before division so the decimal shift keeps its
            // fraction; integer division would drop it (2305 / 10 would give 230).
            double dataF64 = sData;

            // Only flags 1, 2 and 3 divide the value. Flag 0 and flags 4 to 15 leave the raw count
            // as it is, so sData 42 with usData 0x0500 prints "42" followed by the suffix.
            if (flag == 1)
            {
                dataF64 /= 10;
            }
            else if (flag == 2)
            {
                dataF64 /= 100;
            }
            else if (flag == 3)
            {
                dataF64 /= 1000;
            }

            // Only scale 1 (K) and scale 2 (M) add a prefix. The prefix starts as an empty string,
            // so scale 0 or 3 to 15 adds nothing between the number and the unit.
            if( scale == 1)
            {
                prefix = "K";
            }
            else  if (scale == 2)
            {
                prefix = "M";
            }

            // No format specifier is used, so double rounding shows through (for example 0.3 can
            // print as 0.3 or as a longer digit string) and the text follows the current culture's
            // decimal separator.
            return String.Format("{0}{1}{2}", dataF64, prefix, suffix);
        }

        /// <summary>
        /// Rewrites the decoded fields from one buffer, section by section, reading addresses from
        /// 207 up to 531. Each value is fetched by passing the whole buffer and an address to
        /// Util.CalAddress. The same reads back both the live status and the stored settings, so
        /// one call refreshes the whole view model. A few coded fields keep their old text when the
        /// code has no branch for the value read.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or zero-length buffer returns before any field is touched and before
            // OnPropertyChanged. Listeners therefore keep the last values shown and receive no
            // notification.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // These three scratch variables are reused for every read. nTemp is signed 16-bit and
            // used for scaled readings, counts and sentinel checks. uTemp is unsigned 16-bit and
            // used for words tested bit by bit. sTemp carries the mapped text for the two
            // alarm-return modes.
            string sTemp;
            short nTemp;
            ushort uTemp;
            #region Output
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            // Each flag is true when its mask bit is set in the word. For example, uTemp 0x0005
            // makes PUMP (0x0001) and 4WAY1 (0x0004) true and leaves the rest false.
            _OutPutPUMP = (0 < (uTemp & 0x0001));
            _OutPutCOMP1 = (0 < (uTemp & 0x0002));
            _OutPut4WAY1 = (0 < (uTemp & 0x0004));
            _OutPutDEF1 = (0 < (uTemp & 0x0008));
            _OutPutPLATE1_2 = (0 < (uTemp & 0x0010));
            _OutPutPLATE1_3 = (0 < (uTemp & 0x0020));
            _OutPutINJ1_1 = (0 < (uTemp & 0x0040));
            _OutPutINJ1_2 = (0 < (uTemp & 0x0080));
            _OutPutCFAN1_1 = (0 < (uTemp & 0x0100));
            _OutPutCFAN1_2 = (0 < (uTemp & 0x0200));
            
            _OutPutCOMP2 = (0 < (uTemp & 0x0400));
            _OutPut4WAY2 = (0 < (uTemp & 0x0800));
            _OutPutDEF2 = (0 < (uTemp & 0x1000));
            _OutPutPLATE2_2 = (0 < (uTemp & 0x2000));
            _OutPutPLATE2_3 = (0 < (uTemp & 0x4000));
            _OutPutTOTAL_ALARM = (0 < (uTemp & 0x8000));

            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            _OutPutINJ2_1 = (0 < (uTemp & 0x0001));
            _OutPutINJ2_2 = (0 < (uTemp & 0x0002));
            _OutPutCFAN2_1 = (0 < (uTemp & 0x0004));
            _OutPutCFAN2_2 = (0 < (uTemp & 0x0008));
            #endregion 
            #region Current Value
            // The double copy uses nTemp * 0.1, while the string uses nTemp * 0.1f in float. Both
            // come from the same signed word, and the one-decimal F1 format hides the small float
            // error: raw 235 gives 23.5 and "23.5℃".
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            _dCurValTankTemp = nTemp * 0.1;
            _CurValTankTemp = String.Format("{0:F1}℃", (nTemp * 0.1f)); 
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            _dCurValTankInTemp = nTemp * 0.1;
            _CurValTankInTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            _dCurValTankOutTemp = nTemp * 0.1;
            _CurValTankOutTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));            

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            _CurValLowPressure1 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            _CurValDischarge1 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            _CurValLowPressure2 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            _CurValDischarge2 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            _CurValTankLoadTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            // No 0.1 scaling is applied here: the raw word is printed as a whole number with a
            // percent sign.
            _CurValOutput1 = String.Format("{0}%", nTemp);

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            _CurValOutput2 = String.Format("{0}%", nTemp);            
            #endregion
            #region Pressure 1
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            _Pressure1AlarmHPS = (0 < (uTemp & 0x0001));
            _Pressure1AlarmLPS = (0 < (uTemp & 0x0002));
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            // Pressures use the same tenths scaling as temperatures but with a kg/㎠ suffix, so raw
            // 152 gives "15.2kg/㎠" and raw 0 gives "0.0kg/㎠".
            _CurHighPressure1 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            _CurLowPressure1 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            _CalHighPressure1 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            _CalLowPressure1 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            // The two expected codes map to Res2Str labels, and anything else falls through to the
            // literal "unknown". sTemp is therefore always assigned before it is stored.
            if(nTemp == 0)
                sTemp = Res2Str("manual");
            else if(nTemp == 1)
                sTemp = Res2Str("auto");
            else
                sTemp = "unknown";
            _AlarmReturnHighPressure1 = sTemp;

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            _AlarmHPS1 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // Delays print the raw whole number directly before the seconds label, with no
            // separator and no scaling; a raw 30 becomes 30 followed by the label.
            _AlarmDelayHighPressure1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            _CondensationFan1_1Pressure = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            _CondensationFan1_1PressureDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            _AlarmLPS1 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            _LowPressure1AlarmDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            _AlarmDelayLowPressure1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));
            #endregion
            #region Pressure 2
            // Set 2 starts here. Every address in this block is 32 above its set-1 counterpart,
            // and the formatting is identical.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            _Pressure2AlarmHPS = (0 < (uTemp & 0x0001));
            _Pressure2AlarmLPS = (0 < (uTemp & 0x0002));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            _CurHighPressure2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            _CurLowPressure2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            _CalHighPressure2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            _CalLowPressure2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            if (nTemp == 0)
                sTemp = Res2Str("manual");
            else if (nTemp == 1)
                sTemp = Res2Str("auto");
            else
                sTemp = "unknown";
            _AlarmReturnHighPressure2 = sTemp;
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            _AlarmHPS2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            _AlarmDelayHighPressure2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            _CondensationFan2_1Pressure = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            _CondensationFan2_2PressureDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            _AlarmLPS2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            _LowPressure2AlarmDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            _AlarmDelayLowPressure2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            #endregion
            #region cal temp
            // The eight probe calibrations come from consecutive words, in the same order used by
            // the flag words 295 and 308 below.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            _CalEntrance1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            _CalExit1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            _CalCoil1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            _CalLiquidTube1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            _CalEntrance2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            _CalExit2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            _CalCoil2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            _CalLiquidTube2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));
            #endregion
            #region Temp
            // Word 295 is read once and feeds both the eight booleans here and the eight
            // used/unused strings after them. The two forms cannot disagree within one Update.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            _bEntrance1Temp = (0 < (uTemp & 0x0001));
            _bExit1Temp = (0 < (uTemp & 0x0002));
            _bCoil1Temp = (0 < (uTemp & 0x0004));
            _bLiquidTube1Temp = (0 < (uTemp & 0x0008));
            
            _bEntrance2Temp = (0 < (uTemp & 0x0010));
            _bExit2Temp = (0 < (uTemp & 0x0020));
            _bCoil2Temp = (0 < (uTemp & 0x0040));
            _bLiquidTube2Temp = (0 < (uTemp & 0x0080));

            

            // These tests repeat the masks from the boolean assignments above, mapping each bit to
            // the "used" or "unused" label.
            if (0 < (uTemp & 0x0001))
                _Entrance1Temp = Res2Str("used");
            else
                _Entrance1Temp = Res2Str("unused");
            if (0 < (uTemp & 0x0002))
                _Exit1Temp = Res2Str("used");
            else
                _Exit1Temp = Res2Str("unused");
            if (0 < (uTemp & 0x0004))
                _Coil1Temp = Res2Str("used");
            else
                _Coil1Temp = Res2Str("unused");
            if (0 < (uTemp & 0x0008))
                _LiquidTube1Temp = Res2Str("used");
            else
                _LiquidTube1Temp = Res2Str("unused");

            if (0 < (uTemp & 0x0010))
                _Entrance2Temp = Res2Str("used");
            else
                _Entrance2Temp = Res2Str("unused");
            if (0 < (uTemp & 0x0020))
                _Exit2Temp = Res2Str("used");
            else
                _Exit2Temp = Res2Str("unused");
            if (0 < (uTemp & 0x0040))
                _Coil2Temp = Res2Str("used");
            else
                _Coil2Temp = Res2Str("unused");
            if (0 < (uTemp & 0x0080))
                _LiquidTube2Temp = Res2Str("used");
            else
                _LiquidTube2Temp = Res2Str("unused");
                        
            // The probe alarm word reuses uTemp, which replaces the use-flag word 295 read above.
            // Both derived sets are already stored by this point.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            _AlarmEntrance1Temp = (0 < (uTemp & 0x0001));
            _AlarmExit1Temp = (0 < (uTemp & 0x0002));
            _AlarmCoil1Temp = (0 < (uTemp & 0x0004));
            _AlarmLiquidTube1Temp = (0 < (uTemp & 0x0008));

            _AlarmEntrance2Temp = (0 < (uTemp & 0x0010));
            _AlarmExit2Temp = (0 < (uTemp & 0x0020));
            _AlarmCoil2Temp = (0 < (uTemp & 0x0040));
            _AlarmLiquidTube2Temp = (0 < (uTemp & 0x0080));

            // Only the entrance and exit probes also get a double. The coil and liquid-tube
            // readings at 311, 312, 315 and 316 are stored as text only.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            _dCurValEntrance1Temp = nTemp * 0.1;
            _CurValEntrance1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            _dCurValExit1Temp = nTemp * 0.1;
            _CurValExit1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            _CurValCoil1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            _CurValLiquidTube1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            _dCurValEntrance2Temp = nTemp * 0.1;
            _CurValEntrance2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            _dCurValExit2Temp = nTemp * 0.1;
            _CurValExit2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            _CurValCoil2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            _CurValLiquidTube2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));
            #endregion
            #region Mode Remain Time
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            // The sign decides the mode: a positive word means heating, while 0 or a negative word
            // means cooling.
            if (nTemp > 0)
                _CurMode = Res2Str("heating");
            else
                _CurMode = Res2Str("cooling");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            _RemainTimeRetuenPower = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            _RemainTimeStopDelay = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            _RemainTimeComp1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            _RemainTimeComp2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            _RemainTimeModeChange = String.Format("{0}{1}", nTemp, Res2Str("sec"));
            
            // Integer division and remainder split a minute count. 125 gives hour 2 and min 5,
            // shown with both parts; 45 gives hour 0, so only the minutes are shown. C# division
            // truncates toward zero, so -5 gives hour 0 and min -5.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            int hour = nTemp / 60;
            int min = nTemp % 60;
            if (hour > 0)
                _RemainTimeDefrost1Cycle = string.Format("{0}시간 {1}분", hour, min);
            else
                _RemainTimeDefrost1Cycle = string.Format("{0}분", min);

            // hour and min are reused without redeclaring them. Each block assigns both before
            // using them, so no value carries over from the previous block.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            hour = nTemp / 60;
             min = nTemp % 60;
            if (hour > 0)
                _RemainTimeDefrost2Cycle = string.Format("{0}시간 {1}분", hour, min);
            else
                _RemainTimeDefrost2Cycle = string.Format("{0}분", min);

            // Here the same variables hold minutes and seconds of a second count despite their
            // names. 125 gives 2 and 5, shown as minutes and seconds, and 59 shows seconds only.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            hour = nTemp / 60;
            min = nTemp % 60;
            if (hour > 0)
                _RemainTimeDefrost1Run = string.Format("{0}분 {1}초", hour, min);
            else
                _RemainTimeDefrost1Run = string.Format("{0}초", min);

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            hour = nTemp / 60;
            min = nTemp % 60;
            if (hour > 0)
                _RemainTimeDefrost2Run = string.Format("{0}분 {1}초", hour, min);
            else
                _RemainTimeDefrost2Run = string.Format("{0}초", min);
            #endregion
            #region Error State
            // Word 336 holds the set-1 error bits and the first set-2 bits. Those set-2 bits run
            // from Comp2 at 0x0800 to LP2UnStable at 0x4000.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            #region Error List
            _ErrorPump = (0 < (uTemp & 0x0001));
            _ErrorComp1 = (0 < (uTemp & 0x0002));
            _ErrorINT1 = (0 < (uTemp & 0x0004));
            _ErrorLP1 = (0 < (uTemp & 0x0008));
            _ErrorLP1UnStable = (0 < (uTemp & 0x0010));
            // HP1 takes bit 0x0040. Bits 0x0020, 0x0080 and 0x8000 of this word are not mapped to
            // any field.
            _ErrorHP1 = (0 < (uTemp & 0x0040));

            _ErrorCondensingFan1_1 =    (0 < (uTemp & 0x0100));
            _ErrorCondensingFan1_2 =    (0 < (uTemp & 0x0200));
            _ErrorDischarge1HighTemp =  (0 < (uTemp & 0x0400));
            _ErrorComp2 =               (0 < (uTemp & 0x0800));
            _ErrorINT2 =                (0 < (uTemp & 0x1000));
            _ErrorLP2 =                 (0 < (uTemp & 0x2000));
            _ErrorLP2UnStable =         (0 < (uTemp & 0x4000));

            // Word 337 starts with HP2 at 0x0001. Bit 0x0002 is not mapped, and the rest of the
            // word, up to 0x8000, covers the water-flow, temperature and sensor faults.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            _ErrorHP2 =                 (0 < (uTemp & 0x0001));
            _ErrorCondensingFan2_1 =    (0 < (uTemp & 0x0004));
            _ErrorCondensingFan2_2 =    (0 < (uTemp & 0x0008));
            _ErrorDischarge2HighTemp =  (0 < (uTemp & 0x0010));
            _ErrorWFS =                 (0 < (uTemp & 0x0020));
            _ErrorLowTemp =             (0 < (uTemp & 0x0040));
            _ErrorHighTemp =            (0 < (uTemp & 0x0080));
            _ErrorTankTempSensor =      (0 < (uTemp & 0x0100));
            // The mask 0x200 has the same value as 0x0200; only the padding of the literal
            // differs.
            _ErrorTankEntranceTempSensor = (0 < (uTemp & 0x200));
            _ErrorTankExitTempSensor =  (0 < (uTemp & 0x0400));
            _ErrorLowPressure1TempSensor = (0 < (uTemp & 0x0800));

            _ErrorDischarge1TempSensor = (0 < (uTemp & 0x1000));
            _ErrorLowPressure2TempSensor = (0 < (uTemp & 0x2000));
            _ErrorDischarge2TempSensor = (0 < (uTemp & 0x4000));
            _ErrorTankLoadTempSensor = (0 < (uTemp & 0x8000));

            // Word 338 adds the five device faults in its lowest bits.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            _ErrorMC8NT = (0 < (uTemp & 0x0001));
            _ErrorSPG1 = (0 < (uTemp & 0x0002));
            _ErrorSPG2 = (0 < (uTemp & 0x0004));
            _ErrorFlowmeter = (0 < (uTemp & 0x0008));
            _ErrorPowermeter = (0 < (uTemp & 0x0010));
            #endregion
            #region System State
            // Word 340 gives the run state. FreezePrevention sits at 0x0100, past the two bits
            // this method does not read.
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            _SystemPower = (0 < (uTemp & 0x0001));
            _SystemRemote = (0 < (uTemp & 0x0002));
            _SystemSchedule = (0 < (uTemp & 0x0004));
            _SystemIsRun = (0 < (uTemp & 0x0008));

            _SystemDef1 = (0 < (uTemp & 0x0010));
            _SystemDef2 = (0 < (uTemp & 0x0020));
            _SystemFreezePrevention = (0 < (uTemp & 0x0100));
            #endregion
            #endregion
            #region Setting Value
            #region 일반 1
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            if (nTemp > 0)
                _RunMode = Res2Str("heating");
            else
                _RunMode = Res2Str("cooling");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            _CoolingTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            _CoolingDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            _HeatingTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            _HeatingDev = String.Format("{0:F1}℃", (nTemp * 0.1f));
            
            // This zero-means-unused pattern repeats for the delay settings. A raw 0 shows the
            // "unused" label, and a raw 5 shows 5 followed by the seconds label.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            if (nTemp == 0)
                _ReturnPower = Res2Str("unused");
            else
                _ReturnPower = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            if (nTemp == 0)
                _StopDelay = Res2Str("unused");
            else
                _StopDelay = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            if (nTemp == 0)
                _StepDelay = Res2Str("unused");
            else
                _StepDelay = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            if (nTemp == 0)
                _CompRestartDelay = Res2Str("unused");
            else
                _CompRestartDelay = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            if (nTemp == 0)
                _ModeChangeTime = Res2Str("unused");
            else
                _ModeChangeTime = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            // The test is a sign check, not an exact match, so any positive code counts as "auto".
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            if (nTemp > 0)
                _PumpOP = Res2Str("auto");
            else
                _PumpOP = Res2Str("manual");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            if (nTemp > 0)
                _Comp1Use = Res2Str("used");
            else
                _Comp1Use = Res2Str("unused");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            if (nTemp > 0)
                _Comp2Use = Res2Str("used");
            else
                _Comp2Use = Res2Str("unused");

            // The three branches cover 0, 1 and 2. With no else, a value outside them leaves
            // _CompAlter with its previous text.
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            if (nTemp == 0)
                _CompAlter = Res2Str("sequencial");
            else if (nTemp == 1)
                _CompAlter = Res2Str("runtime");
            else if (nTemp == 2)
                _CompAlter = Res2Str("simultaneous");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            if (nTemp > 0)
                _4WayOutput = Res2Str("heating");
            else
                _4WayOutput = Res2Str("cooling");

            // The stopped state uses the Res2Str key "stop2", not "stop".
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            if (nTemp > 0)
                _4WayRun = Res2Str("run");
            else
                _4WayRun = Res2Str("stop2");
            #endregion
            #region 일반 2
            // For the compressor and injection temperatures, zero is the unused marker. The value
            // is otherwise scaled by 0.1, so a raw 5 gives "0.5℃".
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            if (nTemp == 0)
                _Comp1StopTemp = Res2Str("unused");
            else
                _Comp1StopTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            if (nTemp == 0)
                _INJ1_1 = Res2Str("unused");
            else
                _INJ1_1 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            if (nTemp == 0)
                _INJ1_2 = Res2Str("unused");
            else
                _INJ1_2 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            // The deviation has no unused check, so zero prints "0.0℃".
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            _INJ1StopDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            if (nTemp == 0)
                _Comp2StopTemp = Res2Str("unused");
            else
                _Comp2StopTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            if (nTemp == 0)
                _INJ2_1 = Res2Str("unused");
            else
                _INJ2_1 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            if (nTemp == 0)
                _INJ2_2 = Res2Str("unused");
            else
                _INJ2_2 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            _INJ2StopDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            if (nTemp == 0)
                _INJOutputDelay = Res2Str("unused");
            else
                _INJOutputDelay = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            // The plate thresholds compare against -101 instead of zero. A raw 0 therefore prints
            // "0.0℃", and only exactly -101 shows "unused".
            if (nTemp == -101)
                _Plate1_2 = Res2Str("unused");
            else
                _Plate1_2 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            _Plate1_2Dev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            if (nTemp == -101)
                _Plate1_3 = Res2Str("unused");
            else
                _Plate1_3 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            _Plate1_3Dev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            if (nTemp == -101)
                _Plate2_2 = Res2Str("unused");
            else
                _Plate2_2 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            _Plate2_2Dev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            if (nTemp == -101)
                _Plate2_3 = Res2Str("unused");
            else
                _Plate2_3 = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            _Plate2_3Dev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            if (nTemp == 0)
                _PlateOutputDelay = Res2Str("unused");
            else
                _PlateOutputDelay = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            // Fan steps print as a plain count followed by the "step" label, with zero mapped to
            // "unused".
            if (nTemp == 0)
                _CondensationFan1Step = Res2Str("unused");
            else
                _CondensationFan1Step = String.Format("{0}{1}", nTemp, Res2Str("step"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            if (nTemp == 0)
                _CondensationFan2Step = Res2Str("unused");
            else
                _CondensationFan2Step = String.Format("{0}{1}", nTemp, Res2Str("step"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            // The fan high-pressure set points and deviations are always printed as pressures;
            // zero gives "0.0kg/㎠".
            _CondensationFan1HP = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            _CondensationFan1HPDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            _CondensationFan2HP = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            _CondensationFan2HPDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            _3WAYSet = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            _3WAYDev = String.Format("{0:F1}℃", (nTemp * 0.1f));
            #endregion
            #region Connect State
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 388);
            // A set bit selects "N.C" and a clear bit "N.O". Word 388 holds sixteen contacts, so a
            // word of 0x0001 shows only the pump as N.C.
            _CPPump = (uTemp & 0x0001) > 0 ? "N.C" : "N.O";
            _CPComp1 = (uTemp & 0x0002) > 0 ? "N.C" : "N.O";
            _CPLP1 = (uTemp & 0x0004) > 0 ? "N.C" : "N.O";
            _CPHP1 = (uTemp & 0x0008) > 0 ? "N.C" : "N.O";
            _CPINT1 = (uTemp & 0x0010) > 0 ? "N.C" : "N.O";
            _CPDEF1 = (uTemp & 0x0020) > 0 ? "N.C" : "N.O";
            _CPCFAN1_1 = (uTemp & 0x0040) > 0 ? "N.C" : "N.O";
            _CPCFAN1_2 = (uTemp & 0x0080) > 0 ? "N.C" : "N.O";
            _CPComp2 = (uTemp & 0x0100) > 0 ? "N.C" : "N.O";
            _CPLP2 = (uTemp & 0x0200) > 0 ? "N.C" : "N.O";
            _CPHP2 = (uTemp & 0x0400) > 0 ? "N.C" : "N.O";
            _CPINT2 = (uTemp & 0x0800) > 0 ? "N.C" : "N.O";
            _CPDEF2 = (uTemp & 0x1000) > 0 ? "N.C" : "N.O";
            _CPCFAN2_1 = (uTemp & 0x2000) > 0 ? "N.C" : "N.O";
            _CPCFAN2_2 = (uTemp & 0x4000) > 0 ? "N.C" : "N.O";
            _CPWFS = (uTemp & 0x8000) > 0 ? "N.C" : "N.O";

            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 389);
            // Word 389 contributes only the remote and cool/heat contacts, at its two lowest bits.
            _CPRemote = (uTemp & 0x0001) > 0 ? "N.C" : "N.O";
            _CPCoolHeat = (uTemp & 0x0002) > 0 ? "N.C" : "N.O";
            #endregion
            #region Input Time
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            // The input delay times follow the same contact order as words 388 and 389. Zero shows
            // "unused", and any other value shows seconds.
            if (nTemp == 0)
                _IDTPump = Res2Str("unused");
            else
                _IDTPump = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 391);
            if (nTemp == 0)
                _IDTComp1 = Res2Str("unused");
            else
                _IDTComp1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 392);
            if (nTemp == 0)
                _IDTLP1 = Res2Str("unused");
            else
                _IDTLP1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 393);
            if (nTemp == 0)
                _IDTHP1 = Res2Str("unused");
            else
                _IDTHP1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 394);
            if (nTemp == 0)
                _IDTINT1 = Res2Str("unused");
            else
                _IDTINT1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 395);
            if (nTemp == 0)
                _IDTDEF1 = Res2Str("unused");
            else
                _IDTDEF1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 396);
            if (nTemp == 0)
                _IDTCFAN1_1 = Res2Str("unused");
            else
                _IDTCFAN1_1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 397);
            if (nTemp == 0)
                _IDTCFAN1_2 = Res2Str("unused");
            else
                _IDTCFAN1_2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 398);
            if (nTemp == 0)
                _IDTComp2 = Res2Str("unused");
            else
                _IDTComp2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 399);
            if (nTemp == 0)
                _IDTLP2 = Res2Str("unused");
            else
                _IDTLP2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 400);
            if (nTemp == 0)
                _IDTHP2 = Res2Str("unused");
            else
                _IDTHP2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 401);
            if (nTemp == 0)
                _IDTINT2 = Res2Str("unused");
            else
                _IDTINT2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 402);
            if (nTemp == 0)
                _IDTDEF2 = Res2Str("unused");
            else
                _IDTDEF2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 403);
            if (nTemp == 0)
                _IDTCFAN2_1 = Res2Str("unused");
            else
                _IDTCFAN2_1 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 404);
            if (nTemp == 0)
                _IDTCFAN2_2 = Res2Str("unused");
            else
                _IDTCFAN2_2 = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 405);
            if (nTemp == 0)
                _IDTWFS = Res2Str("unused");
            else
                _IDTWFS = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 406);
            if (nTemp == 0)
                _IDTRemote = Res2Str("unused");
            else
                _IDTRemote = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 407);
            if (nTemp == 0)
                _IDTCoolHeat = Res2Str("unused");
            else
                _IDTCoolHeat = String.Format("{0}{1}", nTemp, Res2Str("sec"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 408);
            // The warning limits compare against -301. Any other value, including 0, is printed as
            // tenths with ℃, so -300 prints "-30.0℃".
            if (nTemp == -301)
                _TempLowWarn = Res2Str("unused");
            else
                _TempLowWarn = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 409);
            if (nTemp == -301)
                _TempHighWarn = Res2Str("unused");
            else
                _TempHighWarn = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 410);
            // The count is printed raw before the "count" label, with zero meaning unused.
            if (nTemp == 0)
                _IDTLPAlarmCount = Res2Str("unused");
            else
                _IDTLPAlarmCount = String.Format("{0}{1}", nTemp, Res2Str("count"));
            #endregion
            #region Alarm Return
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 411);
            // A set bit selects the "auto" label and a clear bit "manual". Only the listed bits of
            // words 411 and 412 are read.
            _AlarmReturnPump = (uTemp & 0x0001) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnComp1 = (uTemp & 0x0002) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnINT1 = (uTemp & 0x0004) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnLP1 = (uTemp & 0x0008) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnHP1 = (uTemp & 0x0040) > 0 ? Res2Str("auto") : Res2Str("manual");

            _AlarmReturnComp2 = (uTemp & 0x0800) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnINT2 = (uTemp & 0x1000) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnLP2 = (uTemp & 0x2000) > 0 ? Res2Str("auto") : Res2Str("manual");
            
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 412);
            _AlarmReturnHP2 = (uTemp & 0x0001) > 0 ? Res2Str("auto") : Res2Str("manual");
            _AlarmReturnWFS = (uTemp & 0x0020) > 0 ? Res2Str("auto") : Res2Str("manual");
            #endregion
            #region Sensor Use State
            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 415);
            // The thirteen sensor-use booleans come from word 415, with TankTemp at the lowest bit
            // and WattMeter at 0x1000.
            _bSensorUseTankTemp = (uTemp & 0x0001) > 0;
            _bSensorUseTankInTemp = (uTemp & 0x0002) > 0;
            _bSensorUseTankOutTemp = (uTemp & 0x0004) > 0;
            _bSensorUseLP1Temp =    (uTemp & 0x0008) > 0;
            _bSensorUseDischarge1Temp = (uTemp & 0x0010) > 0;
            _bSensorUseLP2Temp =    (uTemp & 0x0020) > 0;
            _bSensorUseDischarge2Temp = (uTemp & 0x0040) > 0;
            _bSensorUseTankLoadTemp = (uTemp & 0x0080) > 0;
            _bSensorUseMC8NT = (uTemp & 0x0100) > 0;
            _bSensorUseSPGF1 = (uTemp & 0x0200) > 0;
            _bSensorUseSPGF2 = (uTemp & 0x0400) > 0;
            _bSensorUseFlowMeter = (uTemp & 0x0800) > 0;
            _bSensorUseWattMeter = (uTemp & 0x1000) > 0;
            // The same thirteen bits are tested again to produce the used/unused text.
            _SensorUseTankTemp = ((uTemp & 0x0001) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseTankInTemp = ((uTemp & 0x0002) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseTankOutTemp = ((uTemp & 0x0004) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseLP1Temp =     ((uTemp & 0x0008) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseDischarge1Temp =  ((uTemp & 0x0010) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseLP2Temp =     ((uTemp & 0x0020) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseDischarge2Temp =  ((uTemp & 0x0040) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseTankLoadTemp =    ((uTemp & 0x0080) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseMC8NT =           ((uTemp & 0x0100) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseSPGF1 =           ((uTemp & 0x0200) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseSPGF2 =           ((uTemp & 0x0400) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseFlowMeter =       ((uTemp & 0x0800) > 0) ? Res2Str("used") : Res2Str("unused");
            _SensorUseWattMeter =       ((uTemp & 0x1000) > 0) ? Res2Str("used") : Res2Str("unused");
            #endregion
            #region Cal Temp
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 417);
            // These calibrations print as tenths with ℃ and have no unused check, so zero prints
            // "0.0℃".
            _CalcTankInTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 418);
            _CalcTankOutTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 419);
            _CalcLP1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 420);
            _CalcDischarge1Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 421);
            _CalcLP2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 422);
            _CalcDischarge2Temp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 423);
            _CalcTankLoadTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            
            #endregion
            #region Use Schedule State
            // The boolean treats any positive value as on. The text below handles only 0 and 1, so
            // a value such as 2 turns the flag on while leaving the previous text.
            _bUseSchedule = Util.CalAddress.mGetConverterAddrToInt16(data, 424) > 0;
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 424);
            if (nTemp == 0)
                _UseSchedule = Res2Str("unused");
            else if(nTemp == 1)
                _UseSchedule = Res2Str("used");

            uTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 425);
            // The days are taken from the low seven bits of word 425, Sunday first, so 0x0041
            // enables Sunday and Saturday.
            _ScheduleUseSun = (uTemp & 0x0001) > 0;
            _ScheduleUseMon = (uTemp & 0x0002) > 0;
            _ScheduleUseTue = (uTemp & 0x0004) > 0;
            _ScheduleUseWed = (uTemp & 0x0008) > 0;
            _ScheduleUseThu = (uTemp & 0x0010) > 0;
            _ScheduleUseFri = (uTemp & 0x0020) > 0;
            _ScheduleUseSat = (uTemp & 0x0040) > 0; 


            // These words are widened from short to int with no scaling, so the sign is kept and a
            // negative raw value stays negative.
            _Schedule_Start_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 426);
            _Schedule_Start_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 427);
            _Schedule_Start_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 428);
            _Schedule_Start_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 429);
            _Schedule_Start_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 430);
            _Schedule_Start_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 431);
            _Schedule_Start_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 432);

            _Schedule_Finish_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 433);
            _Schedule_Finish_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 434);
            _Schedule_Finish_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 435);
            _Schedule_Finish_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 436);
            _Schedule_Finish_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 437);
            _Schedule_Finish_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 438);
            _Schedule_Finish_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 439);
            #endregion 스케쥴 상태
            #region Freeze Prevention
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 440);
            // The three mapped codes select the "unused", "always" and "run" labels. Any other
            // value leaves the earlier text.
            if (nTemp == 0)
                _FreezePreventionOP = Res2Str("unused");
            else if (nTemp == 1)
                _FreezePreventionOP = Res2Str("always");
            else if (nTemp == 2)
                _FreezePreventionOP = Res2Str("run");


            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 441);
            // Only 0 and 1 are mapped, the latter to the "always" key. Other codes keep the
            // previous text.
            if (nTemp == 0)
                _FreezePreventionSensor = Res2Str("unused");
            else if (nTemp == 1)
                _FreezePreventionSensor = Res2Str("always");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 442);
            _FreezePreventionSet = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 443);
            _FreezePreventionDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 444);
            // Zero selects a fixed Korean label written inline rather than fetched through
            // Res2Str. Other values show minutes.
            if (nTemp == 0)
                _FreezePreventionRunTime = "계속운전";
            else
                _FreezePreventionRunTime = String.Format("{0}{1}", nTemp, Res2Str("minute"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 445);
            // The stop time has no zero branch and prints the raw minutes, even when they are 0.
            _FreezePreventionStopTime = String.Format("{0}{1}", nTemp, Res2Str("minute"));
            #endregion 냉각수 동파 방지
            #region nTemp
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 446);
            // Percent values are the raw word followed by "%", so -5 would print "-5%".
            _Calc3WAY = String.Format("{0}{1}", nTemp, "%");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 447);
            _Calc3WAY2 = String.Format("{0}{1}", nTemp, "%");
            #endregion 
            #region Cumulative Operation Time
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 448);
            // Each cumulative time is a single signed 16-bit word shown in hours. A raw word of
            // 0x8000 or more would therefore show as negative.
            _INTTimePump = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 449);
            _INTTimeComp1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 450);
            _INTTime4WAY1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 451);
            _INTTimeDEF1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 452);
            _INTTimePlateType1_2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 453);
            _INTTimePlateType1_3 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 454);
            _INTTimeINJ1_1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 455);
            _INTTimeINJ1_2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 456);
            _INTTimeCFAN1_1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 457);
            _INTTimeCFAN1_2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));


            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 458);
            _INTTimeComp2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 459);
            _INTTime4WAY2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 460);
            _INTTimeDEF2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 461);
            _INTTimePlateType2_2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 462);
            _INTTimePlateType2_3 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 464);
            _INTTimeINJ2_1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 465);
            _INTTimeINJ2_2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 466);
            _INTTimeCFAN2_1 = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 467);
            _INTTimeCFAN2_2 = String.Format("{0}{1}", nTemp, Res2Str("hours"));
            #endregion 누적운전시간
            #region Defrost
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 470);
            // Only 0 and 1 are mapped. Other codes keep the previous text.
            if (nTemp == 0)
                _Defrost1Use = Res2Str("unused");
            else if(nTemp == 1)
                _Defrost1Use = Res2Str("used");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 471);
            if (nTemp == 0)
                _Defrost2Use = Res2Str("unused");
            else if (nTemp == 1)
                _Defrost2Use = Res2Str("used");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 472);
            // The cycle is printed in hours and the runtime further down in minutes, each as a raw
            // whole number.
            _Defrost1Cycle = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 473);
            _Defrost2Cycle = String.Format("{0}{1}", nTemp, Res2Str("hours"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 474);
            _Defrost1Runtime = String.Format("{0}{1}", nTemp, Res2Str("minute"));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 475);
            _Defrost2Runtime = String.Format("{0}{1}", nTemp, Res2Str("minute"));
            #endregion 제상
            #region TankLoad
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 476);
            // The tank-load targets compare against -201. Any other value, including 0, prints as
            // tenths with ℃.
            if (nTemp == -201)
                _TankLoadCoolingTemp = Res2Str("unused");
            else
                _TankLoadCoolingTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 477);
            _TankLoadCoolingTempDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 478);
            if (nTemp == -201)
                _TankLoadHeatingTemp = Res2Str("unused");
            else
                _TankLoadHeatingTemp = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 479);
            _TankLoadHeatingTempDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 480);
            _TankLoadStopDev = String.Format("{0:F1}℃", (nTemp * 0.1f));

            // Valve
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 481);
            // The valve limits print raw with a percent sign and no scaling.
            _3WAYValveUpper = String.Format("{0}{1}", nTemp, "%");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 482);
            _3WAYValveLower= String.Format("{0}{1}", nTemp, "%");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 483);
            // The control-mode word sets both the label and bIsPressure2 in each branch, so the
            // two stay in step for codes 0, 1 and 2. Any other code changes neither.
            if (nTemp == 0)
            {
                _3WAYControlWay = Res2Str("temper");
                _bIsPressure2 = false;
            }
            else if (nTemp == 1)
            {
                _3WAYControlWay = Res2Str("pressure");
                _bIsPressure2 = false;
            }
            else if (nTemp == 2)
            {
                _3WAYControlWay = "압력2";
                _bIsPressure2 = true;
            }

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 484);
            // Zero means unused. Other values print as tenths of kg/㎠.
            if (nTemp == 0)
                _3WAYHP = Res2Str("unused");
            else
                _3WAYHP = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 485);
            _3WAYHPDev = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 486);
            // The second valve's limits and pressures, read from 486 to 489, use the same formats
            // as the first.
            _3WAYValveUpper2 = String.Format("{0}{1}", nTemp, "%");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 487);
            _3WAYValveLower2 = String.Format("{0}{1}", nTemp, "%");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 488);
            if (nTemp == 0)
                _3WAYHP2 = Res2Str("unused");
            else
                _3WAYHP2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 489);
            _3WAYHPDev2 = String.Format("{0:F1}kg/㎠", (nTemp * 0.1f));
            #endregion 
            #region Flow meter
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 490);
            // Each flow value is one signed word shown as tenths, and all five share the "m3/m"
            // suffix.
            _FlowMeter_FlowRate = String.Format("{0:F1}m3/m", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 491);
            _FlowMeter_FlowSpeed = String.Format("{0:F1}m3/m", (nTemp * 0.1f));
            
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 494);
            _FlowMeter_TotalRefiningOil = String.Format("{0:F1}m3/m", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 496);
            _FlowMeter_TotalReverseOil = String.Format("{0:F1}m3/m", (nTemp * 0.1f));

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 499);
            _FlowMeter_TotalOil = String.Format("{0:F1}m3/m", (nTemp* 0.1f));
            #endregion
            #region WattMeter
            // The six voltage and current readings share the format word at 530, so one format
            // code scales all of them. The signed word is widened implicitly to long for
            // FormatData.
            _WattMeter_PhaseVoltageV1 = FormatData(  Util.CalAddress.mGetConverterAddrToInt16(data, 505)
                                                    , Util.CalAddress.mGetConverterAddrToUInt16(data,530)
                                                    , "V");
            
            _WattMeter_PhaseVoltageV2 = FormatData(  Util.CalAddress.mGetConverterAddrToInt16(data, 506)
                                                    , Util.CalAddress.mGetConverterAddrToUInt16(data, 530)
                                                    , "V");

            _WattMeter_PhaseVoltageV3 = FormatData(  Util.CalAddress.mGetConverterAddrToInt16(data, 507)
                                                    , Util.CalAddress.mGetConverterAddrToUInt16(data, 530)
                                                    , "V");

            _WattMeter_CurrentcurrentA1 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 508)
                                                   , Util.CalAddress.mGetConverterAddrToUInt16(data, 530)
                                                    , "A");
            
            _WattMeter_CurrentcurrentA2 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 509)
                                                   , Util.CalAddress.mGetConverterAddrToUInt16(data, 530)
                                                    , "A");

            _WattMeter_CurrentcurrentA3 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 510)
                                                   , Util.CalAddress.mGetConverterAddrToUInt16(data, 530)
                                                    , "A");
            // Active power, frequency and the energy total use the format word at 531 instead.
            _WattMeter_ActivePower      = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 514)
                                                   , Util.CalAddress.mGetConverterAddrToUInt16(data, 531)
                                                    , "W");
            _WattMeter_CurrentFrequency = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 527)
                                                   , Util.CalAddress.mGetConverterAddrToUInt16(data, 531)
                                                    , "Hz");

            // The energy total is built from two registers: hi is the upper 16 bits and lo the
            // lower 16 bits. For example, hi 2 and lo 16 gives 131088.
            short hi = Util.CalAddress.mGetConverterAddrToInt16(data, 528);
            // lo is read as signed, so a lower word of 32768 or more arrives negative. For
            // example, raw 0xFFFF is -1 here and becomes 65535 only through the ushort cast below.
            short lo = Util.CalAddress.mGetConverterAddrToInt16(data, 529);
            // Both words are taken as unsigned, so the 32-bit total is kept whole before it is
            // formatted.
            long totalValue = ((long)(ushort)hi << 16) | (ushort)lo;
            // The combined value is passed as a long, so it is not truncated back to 16 bits. For
            // example, the total 131088 with format word 0x0100 is divided by 10 and prints
            // "13108.8Wh".
            _WattMeter_TotalEffectivePower = FormatData(totalValue, Util.CalAddress.mGetConverterAddrToUInt16(data, 531), "Wh");
            #endregion
            #endregion
            // The setters raise nothing, so this single call is the only change signal from
            // Update. It must stay after the last field write, or a listener could read a mix of
            // old and new values.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Puts the view model back to a blank state and sends one change notification. Booleans
        /// become false, display strings become empty, the schedule times become -999, and the six
        /// numeric temperature doubles become 0.
        /// </summary>
        public void Init()
        {
            // The numeric values are reset through their properties while the rest go through the
            // fields. Both paths only store the value, so the effect is the same.
            dCurValTankTemp = 0;
            dCurValTankInTemp = 0;
            dCurValTankOutTemp = 0;

            dCurValEntrance1Temp = 0;
            dCurValExit1Temp = 0;
            dCurValEntrance2Temp = 0;
            dCurValExit2Temp = 0;

            // Clearing this flag matches the cleared ControlWay3WAY text below, so the
            // second-pressure view starts hidden until Update reads a control mode of 2.
            _bIsPressure2 = false;

            #region Output
            _OutPutPUMP = false;
            _OutPutCOMP1 = false;
            _OutPut4WAY1 = false;
            _OutPutDEF1 = false;
            _OutPutPLATE1_2 = false;
            _OutPutPLATE1_3 = false;
            _OutPutINJ1_1 = false;
            _OutPutINJ1_2 = false;
            _OutPutCFAN1_1 = false;
            _OutPutCFAN1_2 = false;

            _OutPutCOMP2 = false;
            _OutPut4WAY2 = false;
            _OutPutDEF2 = false;
            _OutPutPLATE2_2 = false;
            _OutPutPLATE2_3 = false;
            _OutPutTOTAL_ALARM = false;

            _OutPutINJ2_1 = false;
            _OutPutINJ2_2 = false;
            _OutPutCFAN2_1 = false;
            _OutPutCFAN2_2 = false;
            #endregion
            #region Current Value
            // Strings are reset to empty, not to zero-valued text, so a bound view shows blanks
            // rather than "0.0℃" until data arrives.
            _CurValTankTemp = string.Empty;
            _CurValTankInTemp = string.Empty;
            _CurValTankOutTemp = string.Empty;
            _CurValLowPressure1 = string.Empty;
            _CurValDischarge1 = string.Empty;
            _CurValLowPressure2 = string.Empty;
            _CurValDischarge2 = string.Empty;
            _CurValTankLoadTemp = string.Empty;
            _CurValOutput1 = string.Empty;
            _CurValOutput2 = string.Empty;
            #endregion
            #region Pressure 1
            _Pressure1AlarmHPS = false;
            _Pressure1AlarmLPS= false;
            _CurHighPressure1 = string.Empty;
            _CurLowPressure1 = string.Empty;
            _CalHighPressure1 = string.Empty;
            _CalLowPressure1 = string.Empty;
            _AlarmReturnHighPressure1 = string.Empty;
            _AlarmHPS1 = string.Empty;
            _AlarmDelayHighPressure1 = string.Empty;
            _CondensationFan1_1Pressure = string.Empty;
            _CondensationFan1_1PressureDev = string.Empty;
            _AlarmLPS1 = string.Empty;
            _LowPressure1AlarmDev = string.Empty;
            _AlarmDelayLowPressure1 = string.Empty;
            #endregion
            #region Pressure 2
            _Pressure2AlarmHPS = false;
            _Pressure2AlarmLPS = false;
            _CurHighPressure2 = string.Empty;
            _CurLowPressure2 = string.Empty;
            _CalHighPressure2 = string.Empty;
            _CalLowPressure2 = string.Empty;
            _AlarmReturnHighPressure2 = string.Empty;
            _AlarmHPS2 = string.Empty;
            _AlarmDelayHighPressure2 = string.Empty;
            _CondensationFan2_1Pressure = string.Empty;
            _CondensationFan2_2PressureDev = string.Empty;
            _AlarmLPS2 = string.Empty;
            _LowPressure2AlarmDev = string.Empty;
            _AlarmDelayLowPressure2 = string.Empty;
            #endregion
            #region Temp Cal
            _CalEntrance1Temp = string.Empty;
            _CalExit1Temp = string.Empty;
            _CalCoil1Temp = string.Empty;
            _CalLiquidTube1Temp = string.Empty;
            _CalEntrance2Temp = string.Empty;
            _CalExit2Temp = string.Empty;
            _CalCoil2Temp = string.Empty;
            _CalLiquidTube2Temp = string.Empty;
            #endregion
            #region Temp 
            _bEntrance1Temp = false;
            _bExit1Temp = false;
            _bCoil1Temp = false;
            _bLiquidTube1Temp = false;
            
            _bEntrance2Temp = false;
            _bExit2Temp = false;
            _bCoil2Temp = false;
            _bLiquidTube2Temp = false;

            _Entrance1Temp = string.Empty;
            _Exit1Temp = string.Empty;
            _Coil1Temp = string.Empty;
            _LiquidTube1Temp = string.Empty;
            _Entrance2Temp = string.Empty;
            _Exit2Temp = string.Empty;
            _Coil2Temp = string.Empty;
            _LiquidTube2Temp = string.Empty;
            

            _AlarmEntrance1Temp = false;
            _AlarmExit1Temp = false;
            _AlarmCoil1Temp = false;
            _AlarmLiquidTube1Temp = false;
            _AlarmEntrance2Temp = false;
            _AlarmExit2Temp = false;
            _AlarmCoil2Temp = false;
            _AlarmLiquidTube2Temp = false;

            _CurValEntrance1Temp = string.Empty;
            _CurValExit1Temp = string.Empty;
            _CurValCoil1Temp = string.Empty;
            _CurValLiquidTube1Temp = string.Empty;
            _CurValEntrance2Temp = string.Empty;
            _CurValExit2Temp = string.Empty;
            _CurValCoil2Temp = string.Empty;
            _CurValLiquidTube2Temp = string.Empty;
            #endregion
            #region Mode Remain Time
            _CurMode = string.Empty;
            _RemainTimeRetuenPower = string.Empty;
            _RemainTimeStopDelay = string.Empty;
            _RemainTimeComp1 = string.Empty;
            _RemainTimeComp2 = string.Empty;
            _RemainTimeModeChange = string.Empty;
            _RemainTimeDefrost1Cycle = string.Empty;
            _RemainTimeDefrost2Cycle = string.Empty;
            _RemainTimeDefrost1Run = string.Empty;
            _RemainTimeDefrost2Run = string.Empty;
            #endregion

            #region Error List
            _ErrorPump = false;
            _ErrorComp1 = false;
            _ErrorINT1 = false;
            _ErrorLP1 = false;
            _ErrorLP1UnStable = false;
            _ErrorHP1 = false;

            _ErrorCondensingFan1_1 = false;
            _ErrorCondensingFan1_2 = false;
            _ErrorDischarge1HighTemp = false;
            _ErrorComp2 = false;
            _ErrorINT2 = false;
            _ErrorLP2 = false;
            _ErrorLP2UnStable = false;
            _ErrorHP2 = false;
            _ErrorCondensingFan2_1 = false;
            _ErrorCondensingFan2_2 = false;
            _ErrorDischarge2HighTemp = false;
            _ErrorWFS = false;
            _ErrorLowTemp = false;
            _ErrorHighTemp = false;
            _ErrorTankTempSensor = false;
            _ErrorTankEntranceTempSensor = false;
            _ErrorTankExitTempSensor = false;
            _ErrorLowPressure1TempSensor = false;

            _ErrorDischarge1TempSensor = false;
            _ErrorLowPressure2TempSensor = false;
            _ErrorDischarge2TempSensor = false;
            _ErrorTankLoadTempSensor = false;

            _ErrorMC8NT = false;
            _ErrorSPG1 = false;
            _ErrorSPG2 = false;
            _ErrorFlowmeter = false;
            _ErrorPowermeter = false;
            #endregion

            #region System State
            _SystemPower = false;
            _SystemRemote = false;
            _SystemSchedule = false;
            _SystemIsRun = false;

            _SystemDef1 = false;
            _SystemDef2 = false;
            _SystemFreezePrevention = false;
            #endregion

            #region Setting Value
            #region 일반 1
            _RunMode = string.Empty;
            _CoolingTemp = string.Empty;
            _CoolingDev = string.Empty;
            _HeatingTemp = string.Empty;
            _HeatingDev = string.Empty;
            _ReturnPower = string.Empty;
            _StopDelay = string.Empty;
            _StepDelay = string.Empty;
            _CompRestartDelay = string.Empty;
            _ModeChangeTime = string.Empty;
            _PumpOP = string.Empty;
            _Comp1Use = string.Empty;
            _Comp2Use = string.Empty;
            _CompAlter = string.Empty;
            _4WayOutput = string.Empty;
            _4WayRun = string.Empty;
            #endregion

            #region 일반 2
            _Comp1StopTemp = string.Empty;
            _INJ1_1 = string.Empty;
            _INJ1_2 = string.Empty;
            _INJ1StopDev = string.Empty;
            _Comp2StopTemp = string.Empty;
            _INJ2_1 = string.Empty;
            _INJ2_2 = string.Empty;
            _INJ2StopDev = string.Empty;
            _INJOutputDelay = string.Empty;
            _Plate1_2 = string.Empty;
            _Plate1_2Dev = string.Empty;
            _Plate1_3 = string.Empty;
            _Plate1_3Dev = string.Empty;
            _Plate2_2 = string.Empty;
            _Plate2_2Dev = string.Empty;
            _Plate2_3 = string.Empty;
            _Plate2_3Dev = string.Empty;
            _PlateOutputDelay = string.Empty;
            _CondensationFan1Step = string.Empty;
            _CondensationFan2Step = string.Empty;
            _CondensationFan1HP = string.Empty;
            _CondensationFan1HPDev = string.Empty;
            _CondensationFan2HP = string.Empty;
            _CondensationFan2HPDev = string.Empty;
            _3WAYSet = string.Empty;
            _3WAYDev = string.Empty;
            #endregion

            #region Connect State
            _CPPump = string.Empty;
            _CPComp1 = string.Empty;
            _CPLP1 = string.Empty;
            _CPHP1 = string.Empty;
            _CPINT1 = string.Empty;
            _CPDEF1 = string.Empty;
            _CPCFAN1_1 = string.Empty;
            _CPCFAN1_2 = string.Empty;
            _CPComp2 = string.Empty;
            _CPLP2 = string.Empty;
            _CPHP2 = string.Empty;
            _CPINT2 = string.Empty;
            _CPDEF2 = string.Empty;
            _CPCFAN2_1 = string.Empty;
            _CPCFAN2_2 = string.Empty;
            _CPWFS = string.Empty;
            _CPRemote = string.Empty;
            _CPCoolHeat = string.Empty;
            #endregion
            #region Input Time
            _IDTPump = string.Empty;
            _IDTComp1 = string.Empty;
            _IDTLP1 = string.Empty;
            _IDTHP1 = string.Empty;
            _IDTINT1 = string.Empty;
            _IDTDEF1 = string.Empty;
            _IDTCFAN1_1 = string.Empty;
            _IDTCFAN1_2 = string.Empty;
            _IDTComp2 = string.Empty;
            _IDTLP2 = string.Empty;
            _IDTHP2 = string.Empty;
            _IDTINT2 = string.Empty;
            _IDTDEF2 = string.Empty;
            _IDTCFAN2_1 = string.Empty;
            _IDTCFAN2_2 = string.Empty;
            _IDTWFS = string.Empty;
            _IDTRemote = string.Empty;
            _IDTCoolHeat = string.Empty;
            #endregion

            _TempLowWarn = string.Empty;
            _TempHighWarn = string.Empty;
            _IDTLPAlarmCount = string.Empty;

            #region Alarm Return
            _AlarmReturnPump = string.Empty;
            _AlarmReturnComp1 = string.Empty;
            _AlarmReturnINT1 = string.Empty;
            _AlarmReturnLP1 = string.Empty;
            _AlarmReturnHP1 = string.Empty;

            _AlarmReturnComp2 = string.Empty;
            _AlarmReturnINT2 = string.Empty;
            _AlarmReturnLP2 = string.Empty;

            _AlarmReturnHP2 = string.Empty;
            _AlarmReturnWFS = string.Empty;
            #endregion

            #region Sensor Use State
            _bSensorUseTankTemp = false;
            _bSensorUseTankInTemp = false;
            _bSensorUseTankOutTemp = false;
            _bSensorUseLP1Temp = false;
            _bSensorUseDischarge1Temp = false;
            _bSensorUseLP2Temp = false;
            _bSensorUseDischarge2Temp = false;
            _bSensorUseTankLoadTemp = false;
            _bSensorUseMC8NT = false;
            _bSensorUseSPGF1 = false;
            _bSensorUseSPGF2 = false;
            _bSensorUseFlowMeter = false;
            _bSensorUseWattMeter = false;

            


            _SensorUseTankTemp = string.Empty;
            _SensorUseTankInTemp = string.Empty;
            _SensorUseTankOutTemp = string.Empty;
            _SensorUseLP1Temp = string.Empty;
            _SensorUseDischarge1Temp = string.Empty;
            _SensorUseLP2Temp = string.Empty;
            _SensorUseDischarge2Temp = string.Empty;
            _SensorUseTankLoadTemp = string.Empty;
            _SensorUseMC8NT = string.Empty;
            _SensorUseSPGF1 = string.Empty;
            _SensorUseSPGF2 = string.Empty;
            _SensorUseFlowMeter = string.Empty;
            _SensorUseWattMeter = string.Empty;
            #endregion

            #region Cal Temp
            _CalcTankInTemp = string.Empty;
            _CalcTankOutTemp = string.Empty;
            _CalcLP1Temp = string.Empty;
            _CalcDischarge1Temp = string.Empty;
            _CalcLP2Temp = string.Empty;
            _CalcDischarge2Temp = string.Empty;
            _CalcTankLoadTemp = string.Empty;
            #endregion

            #region Use Schedule State
            _UseSchedule = string.Empty;
            _bUseSchedule = false;
            _ScheduleUseSun = false;
            _ScheduleUseMon = false;
            _ScheduleUseTue = false;
            _ScheduleUseWed = false;
            _ScheduleUseThu = false;
            _ScheduleUseFri = false;
            _ScheduleUseSat = false;

            // The schedule times are reset to -999, not 0. Update stores raw signed words here, so
            // 0 keeps its meaning as a read value.
            _Schedule_Start_Sunday = -999;
            _Schedule_Start_Monday = -999;
            _Schedule_Start_Tuesday = -999;
            _Schedule_Start_Wednesday = -999;
            _Schedule_Start_Thursday = -999;
            _Schedule_Start_Friday = -999;
            _Schedule_Start_Saturday = -999;

            _Schedule_Finish_Sunday = -999;
            _Schedule_Finish_Monday = -999;
            _Schedule_Finish_Tuesday = -999;
            _Schedule_Finish_Wednesday = -999;
            _Schedule_Finish_Thursday = -999;
            _Schedule_Finish_Friday = -999;
            _Schedule_Finish_Saturday = -999;
            #endregion 스케쥴 상태

            #region Freeze Prevention
            _FreezePreventionOP = string.Empty;
            _FreezePreventionSensor = string.Empty;
            _FreezePreventionSet = string.Empty;
            _FreezePreventionDev = string.Empty;
            _FreezePreventionRunTime = string.Empty;
            _FreezePreventionStopTime = string.Empty;
            #endregion 냉각수 동파 방지
            #region nTemp
            _Calc3WAY = string.Empty;
            _Calc3WAY2 = string.Empty;
            #endregion
            #region Cumulative Operation Time
            _INTTimePump = string.Empty;
            _INTTimeComp1 = string.Empty;
            _INTTime4WAY1 = string.Empty;
            _INTTimeDEF1 = string.Empty;
            _INTTimePlateType1_2 = string.Empty;
            _INTTimePlateType1_3 = string.Empty;
            _INTTimeINJ1_1 = string.Empty;
            _INTTimeINJ1_2 = string.Empty;
            _INTTimeCFAN1_1 = string.Empty;
            _INTTimeCFAN1_2 = string.Empty;

            _INTTimeComp2 = string.Empty;
            _INTTime4WAY2 = string.Empty;
            _INTTimeDEF2 = string.Empty;
            _INTTimePlateType2_2 = string.Empty;
            _INTTimePlateType2_3 = string.Empty;
            _INTTimeINJ2_1 = string.Empty;
            _INTTimeINJ2_2 = string.Empty;
            _INTTimeCFAN2_1 = string.Empty;
            _INTTimeCFAN2_2 = string.Empty;
            #endregion 누적운전시간

            #region Defrost
            _Defrost1Use = string.Empty;
            _Defrost2Use = string.Empty;
            _Defrost1Cycle = string.Empty;
            _Defrost2Cycle = string.Empty;
            _Defrost1Runtime = string.Empty;
            _Defrost2Runtime = string.Empty;
            #endregion
            #region Tank
            _TankLoadCoolingTemp = string.Empty;
            _TankLoadCoolingTempDev = string.Empty;
            _TankLoadHeatingTemp = string.Empty;
            _TankLoadHeatingTempDev = string.Empty;
            _TankLoadStopDev = string.Empty;

            // Valve
            _3WAYValveUpper = string.Empty;
            _3WAYValveLower = string.Empty;
            _3WAYControlWay = string.Empty;
            _3WAYHP = string.Empty;
            _3WAYHPDev = string.Empty;
            _3WAYValveUpper2 = string.Empty;
            _3WAYValveLower2 = string.Empty;
            _3WAYHP2 = string.Empty;
            _3WAYHPDev2 = string.Empty;
            #endregion 
            #region Flow meter
            _FlowMeter_FlowRate = string.Empty;
            _FlowMeter_FlowSpeed = string.Empty;
            _FlowMeter_TotalRefiningOil = string.Empty;
            _FlowMeter_TotalReverseOil = string.Empty;
            _FlowMeter_TotalOil = string.Empty;
            #endregion
            #region WattMeter
            _WattMeter_PhaseVoltageV1 = string.Empty;
            _WattMeter_PhaseVoltageV2 = string.Empty;
            _WattMeter_PhaseVoltageV3 = string.Empty;

            _WattMeter_CurrentcurrentA1 = string.Empty;
            _WattMeter_CurrentcurrentA2 = string.Empty;
            _WattMeter_CurrentcurrentA3 = string.Empty;

            _WattMeter_ActivePower = string.Empty;
            _WattMeter_CurrentFrequency = string.Empty;
            _WattMeter_TotalEffectivePower = string.Empty;
            #endregion
            #endregion
            // As at the end of Update, this single call is what tells listeners to re-read,
            // because none of the field writes above raises a notification.
            OnPropertyChanged("");
        }
    }
}
