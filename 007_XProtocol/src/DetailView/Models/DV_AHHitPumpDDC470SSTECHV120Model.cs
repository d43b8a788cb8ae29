/*
 * Decodes one snapshot byte array into the values a detail view shows. Update reads numbered
 * registers through Util.CalAddress, splits bit words into bool flags, scales signed readings by
 * 0.1 or by a control word, and turns codes into text through Res2Str or fixed literals. Results
 * go straight into the private fields, and the public properties only pass those fields through,
 * so nothing is announced until Update or Init finishes and calls OnPropertyChanged once with an
 * empty name. Init clears the same fields to false, empty text, 0 or -999. FormatData serves the
 * metering values, which take their decimal scale and K or M prefix from register 518 or 519.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds no logic beyond Update, Init and FormatData; every other member is a field or a plain
    /// get/set property over one. String fields are null until Init or a non-empty Update assigns
    /// them, and the fourteen schedule integers read 0 until then. The setters raise nothing, so a
    /// value written through a property gets no notification from this class until the next Update
    /// or Init sends its bulk call.
    /// </summary>
    class DV_AHHitPumpDDC470SSTECHV120Model : DetailViewModelBase
    {
        #region 
        /// <summary>
        /// The twenty output flags mirror single bits. The sixteen bits of register 207, from
        /// 0x0001 up to 0x8000, fill _OutPutPUMP through _OutPutTOTAL_ALARM in declaration order,
        /// and the low four bits of register 208 fill the INJ2 and CFAN2 flags. A set bit means
        /// true, and Init clears them all.
        /// </summary>
        private bool _OutPutPUMP;
        private bool _OutPutCOMP1;
        private bool _OutPut4WAY1;
        private bool _OutPutDEF1;
        private bool _OutPutPLATE1_2;
        private bool _OutPutPLATE1_3;
        private bool _OutPutINJ1_1;
        private bool _OutPutINJ1_2;
        private bool _OutPutCFAN1_1;
        private bool _OutPutCFAN1_2;
        private bool _OutPutCOMP2;
        private bool _OutPut4WAY2;
        private bool _OutPutDEF2;
        private bool _OutPutPLATE2_2;
        private bool _OutPutPLATE2_3;
        private bool _OutPutTOTAL_ALARM;
        private bool _OutPutINJ2_1;
        private bool _OutPutINJ2_2;
        private bool _OutPutCFAN2_1;
        private bool _OutPutCFAN2_2;
        /// <summary>
        /// The tank, inlet, outlet and load temperatures are kept twice: as a double equal to raw *
        /// 0.1 for numeric use, and as text rounded to one decimal with ℃ appended. The double is
        /// not rounded, so its far decimals can differ from the text; numeric consumers can read
        /// these doubles instead of parsing the strings.
        /// </summary>
        private double _dCurValTankTemp;
        private double _dCurValTankInTemp;
        private double _dCurValTankOutTemp;
        private double _dCurValTankLoadTemp;
        /// <summary>
        /// Text readings for registers 211 to 220. The temperatures and the low-pressure and
        /// discharge readings are all raw * 0.1 with one decimal and ℃, so raw 253 shows as 25.3℃
        /// and raw -15 as -1.5℃. The two output values from 219 and 220 are raw integers followed
        /// by a percent sign.
        /// </summary>
        private string _CurValTankTemp;
        private string _CurValTankInTemp;
        private string _CurValTankOutTemp;
        private string _CurValLowPressure1;
        private string _CurValDischarge1;
        private string _CurValLowPressure2;
        private string _CurValDischarge2;
        private string _CurValTankLoadTemp;
        private string _CurValOutput1;
        private string _CurValOutput2;
        /// <summary>
        /// Circuit 1 pressure fields. The two alarm flags are bits 0x0001 and 0x0002 of register
        /// 221. Pressures come from 222, 223, 234, 235, 244, 247, 248, 250 and 251 as raw * 0.1
        /// with kg/㎠, the two delays come from 246 and 252 as whole seconds, and the return mode
        /// comes from 241 as manual, auto or the literal unknown.
        /// </summary>
        private bool _Pressure1AlarmHPS;
        private bool _Pressure1AlarmLPS;
        private string _CurHighPressure1;
        private string _CurLowPressure1;
        private string _CalHighPressure1;
        private string _CalLowPressure1;
        private string _AlarmReturnHighPressure1;
        private string _AlarmHPS1;
        private string _AlarmDelayHighPressure1;
        private string _CondensationFan1_1Pressure;
        private string _CondensationFan1_1PressureDev;
        private string _AlarmLPS1;
        private string _LowPressure1AlarmDev;
        private string _AlarmDelayLowPressure1;
        /// <summary>
        /// Circuit 2 mirrors circuit 1 exactly 32 registers higher. Register 253 holds the alarm
        /// bits, 254 and 255 the current pressures, 266 and 267 the Cal values, 273 the return
        /// mode, 276 the HPS value, and 278 and 284 the delays. _CondensationFan2_2PressureDev
        /// keeps its own name but is filled from 280, the slot that 248 fills for circuit 1.
        /// </summary>
        private bool _Pressure2AlarmHPS;
        private bool _Pressure2AlarmLPS;
        private string _CurHighPressure2;
        private string _CurLowPressure2;
        private string _CalHighPressure2;
        private string _CalLowPressure2;
        private string _AlarmReturnHighPressure2;
        private string _AlarmHPS2;
        private string _AlarmDelayHighPressure2;
        private string _CondensationFan2_1Pressure;
        private string _CondensationFan2_2PressureDev;
        private string _AlarmLPS2;
        private string _LowPressure2AlarmDev;
        private string _AlarmDelayLowPressure2;
        /// <summary>
        /// Eight Cal temperatures, one from each register 285 to 292, in the order entrance, exit,
        /// coil and liquid tube for circuit 1, then the same four for circuit 2. Each is raw * 0.1
        /// with ℃, and none has a value set aside to mean unused.
        /// </summary>
        private string _CalEntrance1Temp;
        private string _CalExit1Temp;
        private string _CalCoil1Temp;
        private string _CalLiquidTube1Temp;
        private string _CalEntrance2Temp;
        private string _CalExit2Temp;
        private string _CalCoil2Temp;
        private string _CalLiquidTube2Temp;
        /// <summary>
        /// These eight flags and the eight text fields below them come from the same bits of
        /// register 295, 0x0001 to 0x0080, in the order entrance, exit, coil and liquid tube for
        /// circuit 1, then circuit 2. When a bit is set the flag is true and the text is the used
        /// resource, so each pair agrees after any Update.
        /// </summary>
        private bool _bEntrance1Temp;
        private bool _bExit1Temp;
        private bool _bCoil1Temp;
        private bool _bLiquidTube1Temp;
        private bool _bEntrance2Temp;
        private bool _bExit2Temp;
        private bool _bCoil2Temp;
        private bool _bLiquidTube2Temp;
        private string _Entrance1Temp;
        private string _Exit1Temp;
        private string _Coil1Temp;
        private string _LiquidTube1Temp;
        private string _Entrance2Temp;
        private string _Exit2Temp;
        private string _Coil2Temp;
        private string _LiquidTube2Temp;
        /// <summary>
        /// Alarm flags for the same eight sensors, read from register 308 with the bit layout of
        /// register 295, so bit 0x0010 means entrance 2 in both words.
        /// </summary>
        private bool _AlarmEntrance1Temp;
        private bool _AlarmExit1Temp;
        private bool _AlarmCoil1Temp;
        private bool _AlarmLiquidTube1Temp;
        private bool _AlarmEntrance2Temp;
        private bool _AlarmExit2Temp;
        private bool _AlarmCoil2Temp;
        private bool _AlarmLiquidTube2Temp;
        /// <summary>
        /// Only the entrance and exit readings of the two circuits get a double copy (registers
        /// 309, 310, 313 and 314). The coil and liquid tube readings at 311, 312, 315 and 316 exist
        /// only as text. All eight use raw * 0.1.
        /// </summary>
        private double _dCurValEntrance1Temp;
        private double _dCurValExit1Temp;
        private double _dCurValEntrance2Temp;
        private double _dCurValExit2Temp;
        private string _CurValEntrance1Temp;
        private string _CurValExit1Temp;
        private string _CurValCoil1Temp;
        private string _CurValLiquidTube1Temp;
        private string _CurValEntrance2Temp;
        private string _CurValExit2Temp;
        private string _CurValCoil2Temp;
        private string _CurValLiquidTube2Temp;
        /// <summary>
        /// Run-state text from registers 317 to 326: the current mode, five countdowns shown as raw
        /// seconds, and four defrost countdowns split by 60 into two parts before formatting.
        /// </summary>
        private string _CurMode;
        private string _RemainTimeRetuenPower;
        private string _RemainTimeStopDelay;
        private string _RemainTimeComp1;
        private string _RemainTimeComp2;
        private string _RemainTimeModeChange;
        private string _RemainTimeDefrost1Cycle;
        private string _RemainTimeDefrost2Cycle;
        private string _RemainTimeDefrost1Run;
        private string _RemainTimeDefrost2Run;
        /// <summary>
        /// Fault flags from three bit words. Register 336 covers the pump and most of the circuit 1
        /// and Comp2 items. Register 337 continues with HP2, the circuit 2 fans and discharge, WFS,
        /// low and high temperature, and the sensor faults. Register 338 holds ErrorMC8NT, the two
        /// SPG flags, flowmeter and powermeter. The bits that no field reads are noted at the reads
        /// in Update.
        /// </summary>
        private bool _ErrorPump;
        private bool _ErrorComp1;
        private bool _ErrorINT1;
        private bool _ErrorLP1;
        private bool _ErrorLP1UnStable;
        private bool _ErrorHP1;
        private bool _ErrorCondensingFan1_1;
        private bool _ErrorCondensingFan1_2;
        private bool _ErrorDischarge1HighTemp;
        private bool _ErrorComp2;
        private bool _ErrorINT2;
        private bool _ErrorLP2;
        private bool _ErrorLP2UnStable;
        private bool _ErrorHP2;
        private bool _ErrorCondensingFan2_1;
        private bool _ErrorCondensingFan2_2;
        private bool _ErrorDischarge2HighTemp;
        private bool _ErrorWFS;
        private bool _ErrorLowTemp;
        private bool _ErrorHighTemp;
        private bool _ErrorTankTempSensor;
        private bool _ErrorTankEntranceTempSensor;
        private bool _ErrorTankExitTempSensor;
        private bool _ErrorLowPressure1TempSensor;
        private bool _ErrorDischarge1TempSensor;
        private bool _ErrorLowPressure2TempSensor;
        private bool _ErrorDischarge2TempSensor;
        private bool _ErrorTankLoadTempSensor;
        private bool _ErrorMC8NT;
        private bool _ErrorSPG1;
        private bool _ErrorSPG2;
        private bool _ErrorFlowmeter;
        private bool _ErrorPowermeter;
        /// <summary>
        /// System state bits of register 340. Bits 0x0001 to 0x0020 fill power, remote, schedule,
        /// run and the two defrost flags, and bit 0x0100 fills _SystemFreezePrevention. Bits 0x0040
        /// and 0x0080 are not read.
        /// </summary>
        private bool _SystemPower;
        private bool _SystemRemote;
        private bool _SystemSchedule;
        private bool _SystemIsRun;
        private bool _SystemDef1;
        private bool _SystemDef2;
        private bool _SystemFreezePrevention;
        /// <summary>
        /// Settings read from register 341 onward. Most are either a code turned into resource text
        /// or raw * 0.1 with a unit. Many treat one raw value as a marker that shows the unused
        /// text instead of a number; that value is 0, -101, -201 or -301 depending on the field.
        /// </summary>
        private string _RunMode;
        private string _CoolingTemp;
        private string _CoolingDev;
        private string _HeatingTemp;
        private string _HeatingDev;
        private string _ReturnPower;
        private string _StopDelay;
        private string _StepDelay;
        private string _CompRestartDelay;
        private string _ModeChangeTime;
        private string _PumpOP;
        private string _Comp1Use;
        private string _Comp2Use;
        private string _CompAlter;
        private string _4WayOutput;
        private string _4WayRun;
        /// <summary>
        /// The Comp stop and INJ temperatures (362 to 364 and 366 to 368) show the unused text for
        /// raw 0. The two StopDev values at 365 and 369 have no such case, so raw 0 there reads
        /// 0.0℃.
        /// </summary>
        private string _Comp1StopTemp;
        private string _INJ1_1;
        private string _INJ1_2;
        private string _INJ1StopDev;
        private string _Comp2StopTemp;
        private string _INJ2_1;
        private string _INJ2_2;
        private string _INJ2StopDev;
        private string _INJOutputDelay;
        /// <summary>
        /// The plate temperatures at 371, 373, 375 and 377 use -101 as their unused marker. The Dev
        /// values between them, at 372, 374, 376 and 378, are always shown as numbers.
        /// </summary>
        private string _Plate1_2;
        private string _Plate1_2Dev;
        private string _Plate1_3;
        private string _Plate1_3Dev;
        private string _Plate2_2;
        private string _Plate2_2Dev;
        private string _Plate2_3;
        private string _Plate2_3Dev;
        private string _PlateOutputDelay;
        /// <summary>
        /// The fan step counts at 380 and 381 show the unused text for raw 0 and otherwise the
        /// count with the step text. HP and HPDev at 382 to 385 are raw * 0.1 in kg/㎠.
        /// </summary>
        private string _CondensationFan1Step;
        private string _CondensationFan2Step;
        private string _CondensationFan1HP;
        private string _CondensationFan1HPDev;
        private string _CondensationFan2HP;
        private string _CondensationFan2HPDev;
        /// <summary>
        /// The 3WAY set point and deviation come from 386 and 387 in ℃. The field names begin with
        /// a digit after the underscore, and because a C# identifier cannot begin with a digit the
        /// properties are named Set3WAY and Dev3WAY.
        /// </summary>
        private string _3WAYSet;
        private string _3WAYDev;
        /// <summary>
        /// Contact types as text: N.C for a set bit and N.O for a clear bit. Register 388 supplies
        /// sixteen of them in the order Pump, Comp1, LP1, HP1, INT1, DEF1, CFAN1_1, CFAN1_2, Comp2,
        /// LP2, HP2, INT2, DEF2, CFAN2_1, CFAN2_2, WFS, and register 389 supplies the last two,
        /// Remote and CoolHeat.
        /// </summary>
        private string _CPPump;
        private string _CPComp1;
        private string _CPLP1;
        private string _CPHP1;
        private string _CPINT1;
        private string _CPDEF1;
        private string _CPCFAN1_1;
        private string _CPCFAN1_2;
        private string _CPComp2;
        private string _CPLP2;
        private string _CPHP2;
        private string _CPINT2;
        private string _CPDEF2;
        private string _CPCFAN2_1;
        private string _CPCFAN2_2;
        private string _CPWFS;
        private string _CPRemote;
        private string _CPCoolHeat;
        /// <summary>
        /// Eighteen times in seconds, read from consecutive registers 390 to 407 in the same order
        /// as the contact bits above, so IDTLP1 at 392 pairs with CPLP1 at bit 0x0004. Raw 0 shows
        /// the unused text.
        /// </summary>
        private string _IDTPump;
        private string _IDTComp1;
        private string _IDTLP1;
        private string _IDTHP1;
        private string _IDTINT1;
        private string _IDTDEF1;
        private string _IDTCFAN1_1;
        private string _IDTCFAN1_2;
        private string _IDTComp2;
        private string _IDTLP2;
        private string _IDTHP2;
        private string _IDTINT2;
        private string _IDTDEF2;
        private string _IDTCFAN2_1;
        private string _IDTCFAN2_2;
        private string _IDTWFS;
        private string _IDTRemote;
        private string _IDTCoolHeat;
        /// <summary>
        /// The low and high temperature warnings at 408 and 409 use -301 as the unused marker. The
        /// LP alarm count at 410 uses 0.
        /// </summary>
        private string _TempLowWarn;
        private string _TempHighWarn;
        private string _IDTLPAlarmCount;
        /// <summary>
        /// Return modes: auto for a set bit and manual for a clear bit. They sit at the same bit
        /// positions as the matching error flags. Register 411 uses the positions of register 336
        /// (HP1 at 0x0040, Comp2 at 0x0800), and register 412 uses those of 337 (HP2 at 0x0001, WFS
        /// at 0x0020).
        /// </summary>
        private string _AlarmReturnPump;
        private string _AlarmReturnComp1;
        private string _AlarmReturnINT1;
        private string _AlarmReturnLP1;
        private string _AlarmReturnHP1;
        private string _AlarmReturnComp2;
        private string _AlarmReturnINT2;
        private string _AlarmReturnLP2;
        private string _AlarmReturnHP2;
        private string _AlarmReturnWFS;
        /// <summary>
        /// Thirteen sensor enable bits of register 415, 0x0001 to 0x1000, stored here as bools and
        /// below as used or unused text. Both sets come from one read, so they match after every
        /// Update.
        /// </summary>
        private bool _bSensorUseTankTemp;
        private bool _bSensorUseTankInTemp;
        private bool _bSensorUseTankOutTemp;
        private bool _bSensorUseLP1Temp;
        private bool _bSensorUseDischarge1Temp;
        private bool _bSensorUseLP2Temp;
        private bool _bSensorUseDischarge2Temp;
        private bool _bSensorUseTankLoadTemp;
        private bool _bSensorUseMC8NT;
        private bool _bSensorUseSPGF1;
        private bool _bSensorUseSPGF2;
        private bool _bSensorUseFlowMeter;
        private bool _bSensorUseWattMeter;
        private string _SensorUseTankTemp;
        private string _SensorUseTankInTemp;
        private string _SensorUseTankOutTemp;
        private string _SensorUseLP1Temp;
        private string _SensorUseDischarge1Temp;
        private string _SensorUseLP2Temp;
        private string _SensorUseDischarge2Temp;
        private string _SensorUseTankLoadTemp;
        private string _SensorUseMC8NT;
        private string _SensorUseSPGF1;
        private string _SensorUseSPGF2;
        private string _SensorUseFlowMeter;
        private string _SensorUseWattMeter;
        /// <summary>
        /// Seven Calc temperatures from 417 to 423, each raw * 0.1 in ℃, with no unused marker.
        /// </summary>
        private string _CalcTankInTemp;
        private string _CalcTankOutTemp;
        private string _CalcLP1Temp;
        private string _CalcDischarge1Temp;
        private string _CalcLP2Temp;
        private string _CalcDischarge2Temp;
        private string _CalcTankLoadTemp;
        /// <summary>
        /// Schedule enable is kept both as text and as a bool read from the same register 424, but
        /// by different rules: the bool is true for any positive value, while the text changes only
        /// for 0 or 1.
        /// </summary>
        private string _UseSchedule;
        private bool _bUseSchedule;
        /// <summary>
        /// The day flags are bits 0x0001 (Sunday) to 0x0040 (Saturday) of register 425; higher bits
        /// are not read.
        /// </summary>
        private bool _ScheduleUseSun;
        private bool _ScheduleUseMon;
        private bool _ScheduleUseTue;
        private bool _ScheduleUseWed;
        private bool _ScheduleUseThu;
        private bool _ScheduleUseFri;
        private bool _ScheduleUseSat;
        /// <summary>
        /// Start and finish values are stored exactly as read from 426 to 439, Sunday first, with
        /// no scaling or formatting. Init sets them to -999 rather than 0, so a reset value can be
        /// told apart from a value of 0 read from the device.
        /// </summary>
        private int _Schedule_Start_Sunday;
        private int _Schedule_Start_Monday;
        private int _Schedule_Start_Tuesday;
        private int _Schedule_Start_Wednesday;
        private int _Schedule_Start_Thursday;
        private int _Schedule_Start_Friday;
        private int _Schedule_Start_Saturday;
        private int _Schedule_Finish_Sunday;
        private int _Schedule_Finish_Monday;
        private int _Schedule_Finish_Tuesday;
        private int _Schedule_Finish_Wednesday;
        private int _Schedule_Finish_Thursday;
        private int _Schedule_Finish_Friday;
        private int _Schedule_Finish_Saturday;
        /// <summary>
        /// Freeze prevention settings from 440 to 445. The operation mode and sensor are codes
        /// turned into text, the set point and deviation are raw * 0.1 in ℃, and the two times are
        /// whole minutes.
        /// </summary>
        private string _FreezePreventionOP;
        private string _FreezePreventionSensor;
        private string _FreezePreventionSet;
        private string _FreezePreventionDev;
        private string _FreezePreventionRunTime;
        private string _FreezePreventionStopTime;
        /// <summary>
        /// Calc3WAY and Calc3WAY2 are raw integers from 446 and 447 with a percent sign and no
        /// scaling.
        /// </summary>
        private string _Calc3WAY;
        private string _Calc3WAY2;
        /// <summary>
        /// Nineteen accumulated times in whole hours, with no unused marker. Registers 448 to 462
        /// cover Pump through INTTimePlateType2_3 in declaration order, and 464 to 467 cover INJ2
        /// and CFAN2; 463 is not read.
        /// </summary>
        private string _INTTimePump;
        private string _INTTimeComp1;
        private string _INTTime4WAY1;
        private string _INTTimeDEF1;
        private string _INTTimePlateType1_2;
        private string _INTTimePlateType1_3;
        private string _INTTimeINJ1_1;
        private string _INTTimeINJ1_2;
        private string _INTTimeCFAN1_1;
        private string _INTTimeCFAN1_2;
        private string _INTTimeComp2;
        private string _INTTime4WAY2;
        private string _INTTimeDEF2;
        private string _INTTimePlateType2_2;
        private string _INTTimePlateType2_3;
        private string _INTTimeINJ2_1;
        private string _INTTimeINJ2_2;
        private string _INTTimeCFAN2_1;
        private string _INTTimeCFAN2_2;
        /// <summary>
        /// Defrost settings. The use flags at 470 and 471 become text for codes 0 or 1, the cycles
        /// at 472 and 473 are shown in hours, and the run times at 474 and 475 in minutes.
        /// </summary>
        private string _Defrost1Use;
        private string _Defrost2Use;
        private string _Defrost1Cycle;
        private string _Defrost2Cycle;
        private string _Defrost1Runtime;
        private string _Defrost2Runtime;
        /// <summary>
        /// The tank load set points at 476 and 478 use -201 as the unused marker. Their deviations
        /// at 477 and 479 and the stop deviation at 480 are always shown as numbers in ℃.
        /// </summary>
        private string _TankLoadCoolingTemp;
        private string _TankLoadCoolingTempDev;
        private string _TankLoadHeatingTemp;
        private string _TankLoadHeatingTempDev;
        private string _TankLoadStopDev;
        /// <summary>
        /// Two sets of 3WAY settings: upper and lower limits in percent (481 and 482, then 486 and
        /// 487), HP and HPDev in kg/㎠ (484 and 485, then 488 and 489), and one control mode at 483
        /// that also drives _bIsPressure2.
        /// </summary>
        private string _3WAYValveUpper;
        private string _3WAYValveLower;
        private string _3WAYControlWay;
        private string _3WAYHP;
        private string _3WAYHPDev;
        private string _3WAYValveUpper2;
        private string _3WAYValveLower2;
        private string _3WAYHP2;
        private string _3WAYHPDev2;
        /// <summary>
        /// The line voltages from 490 to 492 are formatted by FormatData with the scale and unit
        /// nibbles of register 518, so their decimals depend on 518 rather than on a fixed 0.1.
        /// </summary>
        private string _LineVoltage1;
        private string _LineVoltage2;
        private string _LineVoltage3;
        /// <summary>
        /// Flowmeter values from 520, 521, 524, 526 and 529, each raw * 0.1 with one decimal and
        /// the same m3/m suffix.
        /// </summary>
        private string _FlowMeter_FlowRate;
        private string _FlowMeter_FlowSpeed;
        private string _FlowMeter_TotalRefiningOil;
        private string _FlowMeter_TotalReverseOil;
        private string _FlowMeter_TotalOil;
        /// <summary>
        /// Wattmeter values. The phase voltages (493 to 495) and currents (496 to 498) share
        /// control word 518 with the line voltages. The active power (502) and the total energy
        /// (516 and 517 combined) use 519.
        /// </summary>
        private string _WattMeter_PhaseVoltageV1;
        private string _WattMeter_PhaseVoltageV2;
        private string _WattMeter_PhaseVoltageV3;
        private string _WattMeter_CurrentcurrentA1;
        private string _WattMeter_CurrentcurrentA2;
        private string _WattMeter_CurrentcurrentA3;
        private string _WattMeter_ActivePower;
        private string _WattMeter_CurrentFrequency;
        private string _WattMeter_TotalEffectivePower;
        /// <summary>
        /// True only after an Update reads control mode 2 from register 483. Modes 0 and 1 set it
        /// false, any other value leaves it unchanged, and Init clears it.
        /// </summary>
        private bool _bIsPressure2;
        public bool bIsPressure2
        {
            get
            {
                return _bIsPressure2;
            }
            set
            {
                _bIsPressure2 = value;
            }
        }


        /// <summary>
        /// Each property from here on is a plain get/set over its field. The setters raise no
        /// change notification; the only notifications this class sends are the bulk
        /// OnPropertyChanged calls at the end of Update and Init. The next Update overwrites a
        /// written value wherever its decoding reaches that field.
        /// </summary>
        public bool OutPutPUMP
        {
            get { return _OutPutPUMP; }
            set { _OutPutPUMP = value; }
        }
        public bool OutPutCOMP1
        {
            get { return _OutPutCOMP1; }
            set { _OutPutCOMP1 = value; }
        }
        public bool OutPut4WAY1
        {
            get { return _OutPut4WAY1; }
            set { _OutPut4WAY1 = value; }
        }
        public bool OutPutDEF1
        {
            get { return _OutPutDEF1; }
            set { _OutPutDEF1 = value; }
        }
        public bool OutPutPLATE1_2
        {
            get { return _OutPutPLATE1_2; }
            set { _OutPutPLATE1_2 = value; }
        }
        public bool OutPutPLATE1_3
        {
            get { return _OutPutPLATE1_3; }
            set { _OutPutPLATE1_3 = value; }
        }
        public bool OutPutINJ1_1
        {
            get { return _OutPutINJ1_1; }
            set { _OutPutINJ1_1 = value; }
        }
        public bool OutPutINJ1_2
        {
            get { return _OutPutINJ1_2; }
            set { _OutPutINJ1_2 = value; }
        }
        public bool OutPutCFAN1_1
        {
            get { return _OutPutCFAN1_1; }
            set { _OutPutCFAN1_1 = value; }
        }
        public bool OutPutCFAN1_2
        {
            get { return _OutPutCFAN1_2; }
            set { _OutPutCFAN1_2 = value; }
        }
        public bool OutPutCOMP2
        {
            get { return _OutPutCOMP2; }
            set { _OutPutCOMP2 = value; }
        }
        public bool OutPut4WAY2
        {
            get { return _OutPut4WAY2; }
            set { _OutPut4WAY2 = value; }
        }
        public bool OutPutDEF2
        {
            get { return _OutPutDEF2; }
            set { _OutPutDEF2 = value; }
        }
        public bool OutPutPLATE2_2
        {
            get { return _OutPutPLATE2_2; }
            set { _OutPutPLATE2_2 = value; }
        }
        public bool OutPutPLATE2_3
        {
            get { return _OutPutPLATE2_3; }
            set { _OutPutPLATE2_3 = value; }
        }
        public bool OutPutTOTAL_ALARM
        {
            get { return _OutPutTOTAL_ALARM; }
            set { _OutPutTOTAL_ALARM = value; }
        }
        public bool OutPutINJ2_1
        {
            get { return _OutPutINJ2_1; }
            set { _OutPutINJ2_1 = value; }
        }
        public bool OutPutINJ2_2
        {
            get { return _OutPutINJ2_2; }
            set { _OutPutINJ2_2 = value; }
        }
        public bool OutPutCFAN2_1
        {
            get { return _OutPutCFAN2_1; }
            set { _OutPutCFAN2_1 = value; }
        }
        public bool OutPutCFAN2_2
        {
            get { return _OutPutCFAN2_2; }
            set { _OutPutCFAN2_2 = value; }
        }
        /// <summary>
        /// Numeric tank temperature: raw register 211 times 0.1, and 0 after Init.
        /// </summary>
        public double dCurValTankTemp
        {
            get { return _dCurValTankTemp; }
            set { _dCurValTankTemp = value; }
        }
        public double dCurValTankInTemp
        {
            get { return _dCurValTankInTemp; }
            set { _dCurValTankInTemp = value; }
        }
        public double dCurValTankOutTemp
        {
            get { return _dCurValTankOutTemp; }
            set { _dCurValTankOutTemp = value; }
        }
        public double dCurValTankLoadTemp
        {
            get { return _dCurValTankLoadTemp; }
            set { _dCurValTankLoadTemp = value; }
        }

        /// <summary>
        /// Display text for register 211: raw * 0.1 to one decimal plus ℃. It is empty after Init
        /// and null before Init or the first Update.
        /// </summary>
        public string CurValTankTemp
        {
            get { return _CurValTankTemp; }
            set { _CurValTankTemp = value; }
        }
        public string CurValTankInTemp
        {
            get { return _CurValTankInTemp; }
            set { _CurValTankInTemp = value; }
        }
        public string CurValTankOutTemp
        {
            get { return _CurValTankOutTemp; }
            set { _CurValTankOutTemp = value; }
        }
        public string CurValLowPressure1
        {
            get { return _CurValLowPressure1; }
            set { _CurValLowPressure1 = value; }
        }
        public string CurValDischarge1
        {
            get { return _CurValDischarge1; }
            set { _CurValDischarge1 = value; }
        }
        public string CurValLowPressure2
        {
            get { return _CurValLowPressure2; }
            set { _CurValLowPressure2 = value; }
        }
        public string CurValDischarge2
        {
            get { return _CurValDischarge2; }
            set { _CurValDischarge2 = value; }
        }
        public string CurValTankLoadTemp
        {
            get { return _CurValTankLoadTemp; }
            set { _CurValTankLoadTemp = value; }
        }
        public string CurValOutput1
        {
            get { return _CurValOutput1; }
            set { _CurValOutput1 = value; }
        }
        public string CurValOutput2
        {
            get { return _CurValOutput2; }
            set { _CurValOutput2 = value; }
        }
        /// <summary>
        /// True when bit 0x0001 of register 221 is set; Pressure1AlarmLPS uses bit 0x0002 of the
        /// same word.
        /// </summary>
        public bool Pressure1AlarmHPS
        {
            get { return _Pressure1AlarmHPS; }
            set { _Pressure1AlarmHPS = value; }
        }
        public bool Pressure1AlarmLPS
        {
            get { return _Pressure1AlarmLPS; }
            set { _Pressure1AlarmLPS = value; }
        }
        public string CurHighPressure1
        {
            get { return _CurHighPressure1; }
            set { _CurHighPressure1 = value; }
        }
        public string CurLowPressure1
        {
            get { return _CurLowPressure1; }
            set { _CurLowPressure1 = value; }
        }
        public string CalHighPressure1
        {
            get { return _CalHighPressure1; }
            set { _CalHighPressure1 = value; }
        }
        public string CalLowPressure1
        {
            get { return _CalLowPressure1; }
            set { _CalLowPressure1 = value; }
        }
        /// <summary>
        /// Text from register 241: the manual resource for 0, auto for 1, and the fixed literal
        /// unknown, not a Res2Str text, for any other code.
        /// </summary>
        public string AlarmReturnHighPressure1
        {
            get { return _AlarmReturnHighPressure1; }
            set { _AlarmReturnHighPressure1 = value; }
        }
        public string AlarmHPS1
        {
            get { return _AlarmHPS1; }
            set { _AlarmHPS1 = value; }
        }
        public string AlarmDelayHighPressure1
        {
            get { return _AlarmDelayHighPressure1; }
            set { _AlarmDelayHighPressure1 = value; }
        }
        public string CondensationFan1_1Pressure
        {
            get { return _CondensationFan1_1Pressure; }
            set { _CondensationFan1_1Pressure = value; }
        }
        public string CondensationFan1_1PressureDev
        {
            get { return _CondensationFan1_1PressureDev; }
            set { _CondensationFan1_1PressureDev = value; }
        }
        public string AlarmLPS1
        {
            get { return _AlarmLPS1; }
            set { _AlarmLPS1 = value; }
        }
        public string LowPressure1AlarmDev
        {
            get { return _LowPressure1AlarmDev; }
            set { _LowPressure1AlarmDev = value; }
        }
        public string AlarmDelayLowPressure1
        {
            get { return _AlarmDelayLowPressure1; }
            set { _AlarmDelayLowPressure1 = value; }
        }
        public bool Pressure2AlarmHPS
        {
            get { return _Pressure2AlarmHPS; }
            set { _Pressure2AlarmHPS = value; }
        }
        public bool Pressure2AlarmLPS
        {
            get { return _Pressure2AlarmLPS; }
            set { _Pressure2AlarmLPS = value; }
        }
        public string CurHighPressure2
        {
            get { return _CurHighPressure2; }
            set { _CurHighPressure2 = value; }
        }
        public string CurLowPressure2
        {
            get { return _CurLowPressure2; }
            set { _CurLowPressure2 = value; }
        }
        public string CalHighPressure2
        {
            get { return _CalHighPressure2; }
            set { _CalHighPressure2 = value; }
        }
        public string CalLowPressure2
        {
            get { return _CalLowPressure2; }
            set { _CalLowPressure2 = value; }
        }
        public string AlarmReturnHighPressure2
        {
            get { return _AlarmReturnHighPressure2; }
            set { _AlarmReturnHighPressure2 = value; }
        }
        public string AlarmHPS2
        {
            get { return _AlarmHPS2; }
            set { _AlarmHPS2 = value; }
        }
        public string AlarmDelayHighPressure2
        {
            get { return _AlarmDelayHighPressure2; }
            set { _AlarmDelayHighPressure2 = value; }
        }
        public string CondensationFan2_1Pressure
        {
            get { return _CondensationFan2_1Pressure; }
            set { _CondensationFan2_1Pressure = value; }
        }
        public string CondensationFan2_2PressureDev
        {
            get { return _CondensationFan2_2PressureDev; }
            set { _CondensationFan2_2PressureDev = value; }
        }
        public string AlarmLPS2
        {
            get { return _AlarmLPS2; }
            set { _AlarmLPS2 = value; }
        }
        public string LowPressure2AlarmDev
        {
            get { return _LowPressure2AlarmDev; }
            set { _LowPressure2AlarmDev = value; }
        }
        public string AlarmDelayLowPressure2
        {
            get { return _AlarmDelayLowPressure2; }
            set { _AlarmDelayLowPressure2 = value; }
        }
        public string CalEntrance1Temp
        {
            get { return _CalEntrance1Temp; }
            set { _CalEntrance1Temp = value; }
        }
        public string CalExit1Temp
        {
            get { return _CalExit1Temp; }
            set { _CalExit1Temp = value; }
        }
        public string CalCoil1Temp
        {
            get { return _CalCoil1Temp; }
            set { _CalCoil1Temp = value; }
        }
        public string CalLiquidTube1Temp
        {
            get { return _CalLiquidTube1Temp; }
            set { _CalLiquidTube1Temp = value; }
        }
        public string CalEntrance2Temp
        {
            get { return _CalEntrance2Temp; }
            set { _CalEntrance2Temp = value; }
        }
        public string CalExit2Temp
        {
            get { return _CalExit2Temp; }
            set { _CalExit2Temp = value; }
        }
        public string CalCoil2Temp
        {
            get { return _CalCoil2Temp; }
            set { _CalCoil2Temp = value; }
        }
        public string CalLiquidTube2Temp
        {
            get { return _CalLiquidTube2Temp; }
            set { _CalLiquidTube2Temp = value; }
        }
        public bool bEntrance1Temp
        {
            get { return _bEntrance1Temp; }
            set { _bEntrance1Temp = value; }
        }
        public bool bExit1Temp
        {
            get { return _bExit1Temp; }
            set { _bExit1Temp = value; }
        }
        public bool bCoil1Temp
        {
            get { return _bCoil1Temp; }
            set { _bCoil1Temp = value; }
        }
        public bool bLiquidTube1Temp
        {
            get { return _bLiquidTube1Temp; }
            set { _bLiquidTube1Temp = value; }
        }
        public bool bEntrance2Temp
        {
            get { return _bEntrance2Temp; }
            set { _bEntrance2Temp = value; }
        }
        public bool bExit2Temp
        {
            get { return _bExit2Temp; }
            set { _bExit2Temp = value; }
        }
        public bool bCoil2Temp
        {
            get { return _bCoil2Temp; }
            set { _bCoil2Temp = value; }
        }
        public bool bLiquidTube2Temp
        {
            get { return _bLiquidTube2Temp; }
            set { _bLiquidTube2Temp = value; }
        }
        public string Entrance1Temp
        {
            get { return _Entrance1Temp; }
            set { _Entrance1Temp = value; }
        }
        public string Exit1Temp
        {
            get { return _Exit1Temp; }
            set { _Exit1Temp = value; }
        }
        public string Coil1Temp
        {
            get { return _Coil1Temp; }
            set { _Coil1Temp = value; }
        }
        public string LiquidTube1Temp
        {
            get { return _LiquidTube1Temp; }
            set { _LiquidTube1Temp = value; }
        }
        public string Entrance2Temp
        {
            get { return _Entrance2Temp; }
            set { _Entrance2Temp = value; }
        }
        public string Exit2Temp
        {
            get { return _Exit2Temp; }
            set { _Exit2Temp = value; }
        }
        public string Coil2Temp
        {
            get { return _Coil2Temp; }
            set { _Coil2Temp = value; }
        }
        public string LiquidTube2Temp
        {
            get { return _LiquidTube2Temp; }
            set { _LiquidTube2Temp = value; }
        }
        public bool AlarmEntrance1Temp
        {
            get { return _AlarmEntrance1Temp; }
            set { _AlarmEntrance1Temp = value; }
        }
        public bool AlarmExit1Temp
        {
            get { return _AlarmExit1Temp; }
            set { _AlarmExit1Temp = value; }
        }
        public bool AlarmCoil1Temp
        {
            get { return _AlarmCoil1Temp; }
            set { _AlarmCoil1Temp = value; }
        }
        public bool AlarmLiquidTube1Temp
        {
            get { return _AlarmLiquidTube1Temp; }
            set { _AlarmLiquidTube1Temp = value; }
        }
        public bool AlarmEntrance2Temp
        {
            get { return _AlarmEntrance2Temp; }
            set { _AlarmEntrance2Temp = value; }
        }
        public bool AlarmExit2Temp
        {
            get { return _AlarmExit2Temp; }
            set { _AlarmExit2Temp = value; }
        }
        public bool AlarmCoil2Temp
        {
            get { return _AlarmCoil2Temp; }
            set { _AlarmCoil2Temp = value; }
        }
        public bool AlarmLiquidTube2Temp
        {
            get { return _AlarmLiquidTube2Temp; }
            set { _AlarmLiquidTube2Temp = value; }
        }
        public double dCurValEntrance1Temp
        {
            get { return _dCurValEntrance1Temp; }
            set { _dCurValEntrance1Temp = value; }
        }
        public double dCurValExit1Temp
        {
            get { return _dCurValExit1Temp; }
            set { _dCurValExit1Temp = value; }
        }
        public double dCurValEntrance2Temp
        {
            get { return _dCurValEntrance2Temp; }
            set { _dCurValEntrance2Temp = value; }
        }
        public double dCurValExit2Temp
        {
            get { return _dCurValExit2Temp; }
            set { _dCurValExit2Temp = value; }
        }

        public string CurValEntrance1Temp
        {
            get { return _CurValEntrance1Temp; }
            set { _CurValEntrance1Temp = value; }
        }
        public string CurValExit1Temp
        {
            get { return _CurValExit1Temp; }
            set { _CurValExit1Temp = value; }
        }
        public string CurValCoil1Temp
        {
            get { return _CurValCoil1Temp; }
            set { _CurValCoil1Temp = value; }
        }
        public string CurValLiquidTube1Temp
        {
            get { return _CurValLiquidTube1Temp; }
            set { _CurValLiquidTube1Temp = value; }
        }
        public string CurValEntrance2Temp
        {
            get { return _CurValEntrance2Temp; }
            set { _CurValEntrance2Temp = value; }
        }
        public string CurValExit2Temp
        {
            get { return _CurValExit2Temp; }
            set { _CurValExit2Temp = value; }
        }
        public string CurValCoil2Temp
        {
            get { return _CurValCoil2Temp; }
            set { _CurValCoil2Temp = value; }
        }
        public string CurValLiquidTube2Temp
        {
            get { return _CurValLiquidTube2Temp; }
            set { _CurValLiquidTube2Temp = value; }
        }

        /// <summary>
        /// Heating text for any positive code at register 317, cooling for 0 and negative codes.
        /// </summary>
        public string CurMode
        {
            get { return _CurMode; }
            set { _CurMode = value; }
        }
        public string RemainTimeRetuenPower
        {
            get { return _RemainTimeRetuenPower; }
            set { _RemainTimeRetuenPower = value; }
        }
        public string RemainTimeStopDelay
        {
            get { return _RemainTimeStopDelay; }
            set { _RemainTimeStopDelay = value; }
        }
        public string RemainTimeComp1
        {
            get { return _RemainTimeComp1; }
            set { _RemainTimeComp1 = value; }
        }
        public string RemainTimeComp2
        {
            get { return _RemainTimeComp2; }
            set { _RemainTimeComp2 = value; }
        }
        public string RemainTimeModeChange
        {
            get { return _RemainTimeModeChange; }
            set { _RemainTimeModeChange = value; }
        }
        /// <summary>
        /// Text built from register 323 by splitting the raw value at 60; the trace is at the read
        /// in Update.
        /// </summary>
        public string RemainTimeDefrost1Cycle
        {
            get { return _RemainTimeDefrost1Cycle; }
            set { _RemainTimeDefrost1Cycle = value; }
        }
        public string RemainTimeDefrost2Cycle
        {
            get { return _RemainTimeDefrost2Cycle; }
            set { _RemainTimeDefrost2Cycle = value; }
        }
        public string RemainTimeDefrost1Run
        {
            get { return _RemainTimeDefrost1Run; }
            set { _RemainTimeDefrost1Run = value; }
        }
        public string RemainTimeDefrost2Run
        {
            get { return _RemainTimeDefrost2Run; }
            set { _RemainTimeDefrost2Run = value; }
        }
        /// <summary>
        /// Set from bit 0x0001 of register 336. The matching return mode is AlarmReturnPump, from
        /// bit 0x0001 of register 411.
        /// </summary>
        public bool ErrorPump
        {
            get { return _ErrorPump; }
            set { _ErrorPump = value; }
        }
        public bool ErrorComp1
        {
            get { return _ErrorComp1; }
            set { _ErrorComp1 = value; }
        }
        public bool ErrorINT1
        {
            get { return _ErrorINT1; }
            set { _ErrorINT1 = value; }
        }
        public bool ErrorLP1
        {
            get { return _ErrorLP1; }
            set { _ErrorLP1 = value; }
        }
        public bool ErrorLP1UnStable
        {
            get { return _ErrorLP1UnStable; }
            set { _ErrorLP1UnStable = value; }
        }
        public bool ErrorHP1
        {
            get { return _ErrorHP1; }
            set { _ErrorHP1 = value; }
        }
        public bool ErrorCondensingFan1_1
        {
            get { return _ErrorCondensingFan1_1; }
            set { _ErrorCondensingFan1_1 = value; }
        }
        public bool ErrorCondensingFan1_2
        {
            get { return _ErrorCondensingFan1_2; }
            set { _ErrorCondensingFan1_2 = value; }
        }
        public bool ErrorDischarge1HighTemp
        {
            get { return _ErrorDischarge1HighTemp; }
            set { _ErrorDischarge1HighTemp = value; }
        }
        public bool ErrorComp2
        {
            get { return _ErrorComp2; }
            set { _ErrorComp2 = value; }
        }
        public bool ErrorINT2
        {
            get { return _ErrorINT2; }
            set { _ErrorINT2 = value; }
        }
        public bool ErrorLP2
        {
            get { return _ErrorLP2; }
            set { _ErrorLP2 = value; }
        }
        public bool ErrorLP2UnStable
        {
            get { return _ErrorLP2UnStable; }
            set { _ErrorLP2UnStable = value; }
        }
        public bool ErrorHP2
        {
            get { return _ErrorHP2; }
            set { _ErrorHP2 = value; }
        }
        public bool ErrorCondensingFan2_1
        {
            get { return _ErrorCondensingFan2_1; }
            set { _ErrorCondensingFan2_1 = value; }
        }
        public bool ErrorCondensingFan2_2
        {
            get { return _ErrorCondensingFan2_2; }
            set { _ErrorCondensingFan2_2 = value; }
        }
        public bool ErrorDischarge2HighTemp
        {
            get { return _ErrorDischarge2HighTemp; }
            set { _ErrorDischarge2HighTemp = value; }
        }
        public bool ErrorWFS
        {
            get { return _ErrorWFS; }
            set { _ErrorWFS = value; }
        }
        public bool ErrorLowTemp
        {
            get { return _ErrorLowTemp; }
            set { _ErrorLowTemp = value; }
        }
        public bool ErrorHighTemp
        {
            get { return _ErrorHighTemp; }
            set { _ErrorHighTemp = value; }
        }
        public bool ErrorTankTempSensor
        {
            get { return _ErrorTankTempSensor; }
            set { _ErrorTankTempSensor = value; }
        }
        public bool ErrorTankEntranceTempSensor
        {
            get { return _ErrorTankEntranceTempSensor; }
            set { _ErrorTankEntranceTempSensor = value; }
        }
        public bool ErrorTankExitTempSensor
        {
            get { return _ErrorTankExitTempSensor; }
            set { _ErrorTankExitTempSensor = value; }
        }
        public bool ErrorLowPressure1TempSensor
        {
            get { return _ErrorLowPressure1TempSensor; }
            set { _ErrorLowPressure1TempSensor = value; }
        }
        public bool ErrorDischarge1TempSensor
        {
            get { return _ErrorDischarge1TempSensor; }
            set { _ErrorDischarge1TempSensor = value; }
        }
        public bool ErrorLowPressure2TempSensor
        {
            get { return _ErrorLowPressure2TempSensor; }
            set { _ErrorLowPressure2TempSensor = value; }
        }
        public bool ErrorDischarge2TempSensor
        {
            get { return _ErrorDischarge2TempSensor; }
            set { _ErrorDischarge2TempSensor = value; }
        }
        public bool ErrorTankLoadTempSensor
        {
            get { return _ErrorTankLoadTempSensor; }
            set { _ErrorTankLoadTempSensor = value; }
        }
        public bool ErrorMC8NT
        {
            get { return _ErrorMC8NT; }
            set { _ErrorMC8NT = value; }
        }
        public bool ErrorSPG1
        {
            get { return _ErrorSPG1; }
            set { _ErrorSPG1 = value; }
        }
        public bool ErrorSPG2
        {
            get { return _ErrorSPG2; }
            set { _ErrorSPG2 = value; }
        }
        public bool ErrorFlowmeter
        {
            get { return _ErrorFlowmeter; }
            set { _ErrorFlowmeter = value; }
        }
        public bool ErrorPowermeter
        {
            get { return _ErrorPowermeter; }
            set { _ErrorPowermeter = value; }
        }
        /// <summary>
        /// Bit 0x0001 of register 340.
        /// </summary>
        public bool SystemPower
        {
            get { return _SystemPower; }
            set { _SystemPower = value; }
        }
        public bool SystemRemote
        {
            get { return _SystemRemote; }
            set { _SystemRemote = value; }
        }
        public bool SystemSchedule
        {
            get { return _SystemSchedule; }
            set { _SystemSchedule = value; }
        }
        public bool SystemIsRun
        {
            get { return _SystemIsRun; }
            set { _SystemIsRun = value; }
        }
        public bool SystemDef1
        {
            get { return _SystemDef1; }
            set { _SystemDef1 = value; }
        }
        public bool SystemDef2
        {
            get { return _SystemDef2; }
            set { _SystemDef2 = value; }
        }
        public bool SystemFreezePrevention
        {
            get { return _SystemFreezePrevention; }
            set { _SystemFreezePrevention = value; }
        }

        public string RunMode
        {
            get { return _RunMode; }
            set { _RunMode = value; }
        }
        public string CoolingTemp
        {
            get { return _CoolingTemp; }
            set { _CoolingTemp = value; }
        }
        public string CoolingDev
        {
            get { return _CoolingDev; }
            set { _CoolingDev = value; }
        }
        public string HeatingTemp
        {
            get { return _HeatingTemp; }
            set { _HeatingTemp = value; }
        }
        public string HeatingDev
        {
            get { return _HeatingDev; }
            set { _HeatingDev = value; }
        }
        public string ReturnPower
        {
            get { return _ReturnPower; }
            set { _ReturnPower = value; }
        }
        public string StopDelay
        {
            get { return _StopDelay; }
            set { _StopDelay = value; }
        }
        public string StepDelay
        {
            get { return _StepDelay; }
            set { _StepDelay = value; }
        }
        public string CompRestartDelay
        {
            get { return _CompRestartDelay; }
            set { _CompRestartDelay = value; }
        }
        public string ModeChangeTime
        {
            get { return _ModeChangeTime; }
            set { _ModeChangeTime = value; }
        }
        public string PumpOP
        {
            get { return _PumpOP; }
            set { _PumpOP = value; }
        }
        public string Comp1Use
        {
            get { return _Comp1Use; }
            set { _Comp1Use = value; }
        }
        public string Comp2Use
        {
            get { return _Comp2Use; }
            set { _Comp2Use = value; }
        }
        /// <summary>
        /// Text for codes 0, 1 and 2 of register 356. Any other code leaves the previous text,
        /// which is empty after Init.
        /// </summary>
        public string CompAlter
        {
            get { return _CompAlter; }
            set { _CompAlter = value; }
        }
        /// <summary>
        /// Exposes _4WayOutput. The name is reordered because a C# identifier cannot begin with a
        /// digit, and Run4Way does the same for _4WayRun.
        /// </summary>
        public string Output4Way
        {
            get { return _4WayOutput; }
            set { _4WayOutput = value; }
        }
        public string Run4Way
        {
            get { return _4WayRun; }
            set { _4WayRun = value; }
        }
        public string Comp1StopTemp
        {
            get { return _Comp1StopTemp; }
            set { _Comp1StopTemp = value; }
        }
        public string INJ1_1
        {
            get { return _INJ1_1; }
            set { _INJ1_1 = value; }
        }
        public string INJ1_2
        {
            get { return _INJ1_2; }
            set { _INJ1_2 = value; }
        }
        public string INJ1StopDev
        {
            get { return _INJ1StopDev; }
            set { _INJ1StopDev = value; }
        }
        public string Comp2StopTemp
        {
            get { return _Comp2StopTemp; }
            set { _Comp2StopTemp = value; }
        }
        public string INJ2_1
        {
            get { return _INJ2_1; }
            set { _INJ2_1 = value; }
        }
        public string INJ2_2
        {
            get { return _INJ2_2; }
            set { _INJ2_2 = value; }
        }
        public string INJ2StopDev
        {
            get { return _INJ2StopDev; }
            set { _INJ2StopDev = value; }
        }
        public string INJOutputDelay
        {
            get { return _INJOutputDelay; }
            set { _INJOutputDelay = value; }
        }
        public string Plate1_2
        {
            get { return _Plate1_2; }
            set { _Plate1_2 = value; }
        }
        public string Plate1_2Dev
        {
            get { return _Plate1_2Dev; }
            set { _Plate1_2Dev = value; }
        }
        public string Plate1_3
        {
            get { return _Plate1_3; }
            set { _Plate1_3 = value; }
        }
        public string Plate1_3Dev
        {
            get { return _Plate1_3Dev; }
            set { _Plate1_3Dev = value; }
        }
        public string Plate2_2
        {
            get { return _Plate2_2; }
            set { _Plate2_2 = value; }
        }
        public string Plate2_2Dev
        {
            get { return _Plate2_2Dev; }
            set { _Plate2_2Dev = value; }
        }
        public string Plate2_3
        {
            get { return _Plate2_3; }
            set { _Plate2_3 = value; }
        }
        public string Plate2_3Dev
        {
            get { return _Plate2_3Dev; }
            set { _Plate2_3Dev = value; }
        }
        public string PlateOutputDelay
        {
            get { return _PlateOutputDelay; }
            set { _PlateOutputDelay = value; }
        }
        public string CondensationFan1Step
        {
            get { return _CondensationFan1Step; }
            set { _CondensationFan1Step = value; }
        }
        public string CondensationFan2Step
        {
            get { return _CondensationFan2Step; }
            set { _CondensationFan2Step = value; }
        }
        public string CondensationFan1HP
        {
            get { return _CondensationFan1HP; }
            set { _CondensationFan1HP = value; }
        }
        public string CondensationFan1HPDev
        {
            get { return _CondensationFan1HPDev; }
            set { _CondensationFan1HPDev = value; }
        }
        public string CondensationFan2HP
        {
            get { return _CondensationFan2HP; }
            set { _CondensationFan2HP = value; }
        }
        public string CondensationFan2HPDev
        {
            get { return _CondensationFan2HPDev; }
            set { _CondensationFan2HPDev = value; }
        }
        public string Set3WAY
        {
            get { return _3WAYSet; }
            set { _3WAYSet = value; }
        }
        public string Dev3WAY
        {
            get { return _3WAYDev; }
            set { _3WAYDev = value; }
        }
        /// <summary>
        /// N.C when bit 0x0001 of register 388 is set, N.O otherwise.
        /// </summary>
        public string CPPump
        {
            get { return _CPPump; }
            set { _CPPump = value; }
        }
        public string CPComp1
        {
            get { return _CPComp1; }
            set { _CPComp1 = value; }
        }
        public string CPLP1
        {
            get { return _CPLP1; }
            set { _CPLP1 = value; }
        }
        public string CPHP1
        {
            get { return _CPHP1; }
            set { _CPHP1 = value; }
        }
        public string CPINT1
        {
            get { return _CPINT1; }
            set { _CPINT1 = value; }
        }
        public string CPDEF1
        {
            get { return _CPDEF1; }
            set { _CPDEF1 = value; }
        }
        public string CPCFAN1_1
        {
            get { return _CPCFAN1_1; }
            set { _CPCFAN1_1 = value; }
        }
        public string CPCFAN1_2
        {
            get { return _CPCFAN1_2; }
            set { _CPCFAN1_2 = value; }
        }
        public string CPComp2
        {
            get { return _CPComp2; }
            set { _CPComp2 = value; }
        }
        public string CPLP2
        {
            get { return _CPLP2; }
            set { _CPLP2 = value; }
        }
        public string CPHP2
        {
            get { return _CPHP2; }
            set { _CPHP2 = value; }
        }
        public string CPINT2
        {
            get { return _CPINT2; }
            set { _CPINT2 = value; }
        }
        public string CPDEF2
        {
            get { return _CPDEF2; }
            set { _CPDEF2 = value; }
        }
        public string CPCFAN2_1
        {
            get { return _CPCFAN2_1; }
            set { _CPCFAN2_1 = value; }
        }
        public string CPCFAN2_2
        {
            get { return _CPCFAN2_2; }
            set { _CPCFAN2_2 = value; }
        }
        public string CPWFS
        {
            get { return _CPWFS; }
            set { _CPWFS = value; }
        }
        public string CPRemote
        {
            get { return _CPRemote; }
            set { _CPRemote = value; }
        }
        public string CPCoolHeat
        {
            get { return _CPCoolHeat; }
            set { _CPCoolHeat = value; }
        }
        /// <summary>
        /// Seconds from register 390, or the unused text when the raw value is 0.
        /// </summary>
        public string IDTPump
        {
            get { return _IDTPump; }
            set { _IDTPump = value; }
        }
        public string IDTComp1
        {
            get { return _IDTComp1; }
            set { _IDTComp1 = value; }
        }
        public string IDTLP1
        {
            get { return _IDTLP1; }
            set { _IDTLP1 = value; }
        }
        public string IDTHP1
        {
            get { return _IDTHP1; }
            set { _IDTHP1 = value; }
        }
        public string IDTINT1
        {
            get { return _IDTINT1; }
            set { _IDTINT1 = value; }
        }
        public string IDTDEF1
        {
            get { return _IDTDEF1; }
            set { _IDTDEF1 = value; }
        }
        public string IDTCFAN1_1
        {
            get { return _IDTCFAN1_1; }
            set { _IDTCFAN1_1 = value; }
        }
        public string IDTCFAN1_2
        {
            get { return _IDTCFAN1_2; }
            set { _IDTCFAN1_2 = value; }
        }
        public string IDTComp2
        {
            get { return _IDTComp2; }
            set { _IDTComp2 = value; }
        }
        public string IDTLP2
        {
            get { return _IDTLP2; }
            set { _IDTLP2 = value; }
        }
        public string IDTHP2
        {
            get { return _IDTHP2; }
            set { _IDTHP2 = value; }
        }
        public string IDTINT2
        {
            get { return _IDTINT2; }
            set { _IDTINT2 = value; }
        }
        public string IDTDEF2
        {
            get { return _IDTDEF2; }
            set { _IDTDEF2 = value; }
        }
        public string IDTCFAN2_1
        {
            get { return _IDTCFAN2_1; }
            set { _IDTCFAN2_1 = value; }
        }
        public string IDTCFAN2_2
        {
            get { return _IDTCFAN2_2; }
            set { _IDTCFAN2_2 = value; }
        }
        public string IDTWFS
        {
            get { return _IDTWFS; }
            set { _IDTWFS = value; }
        }
        public string IDTRemote
        {
            get { return _IDTRemote; }
            set { _IDTRemote = value; }
        }
        public string IDTCoolHeat
        {
            get { return _IDTCoolHeat; }
            set { _IDTCoolHeat = value; }
        }
        public string TempLowWarn
        {
            get { return _TempLowWarn; }
            set { _TempLowWarn = value; }
        }
        public string TempHighWarn
        {
            get { return _TempHighWarn; }
            set { _TempHighWarn = value; }
        }
        public string IDTLPAlarmCount
        {
            get { return _IDTLPAlarmCount; }
            set { _IDTLPAlarmCount = value; }
        }
        /// <summary>
        /// Auto when bit 0x0001 of register 411 is set, the same position ErrorPump uses in
        /// register 336.
        /// </summary>
        public string AlarmReturnPump
        {
            get { return _AlarmReturnPump; }
            set { _AlarmReturnPump = value; }
        }
        public string AlarmReturnComp1
        {
            get { return _AlarmReturnComp1; }
            set { _AlarmReturnComp1 = value; }
        }
        public string AlarmReturnINT1
        {
            get { return _AlarmReturnINT1; }
            set { _AlarmReturnINT1 = value; }
        }
        public string AlarmReturnLP1
        {
            get { return _AlarmReturnLP1; }
            set { _AlarmReturnLP1 = value; }
        }
        public string AlarmReturnHP1
        {
            get { return _AlarmReturnHP1; }
            set { _AlarmReturnHP1 = value; }
        }
        public string AlarmReturnComp2
        {
            get { return _AlarmReturnComp2; }
            set { _AlarmReturnComp2 = value; }
        }
        public string AlarmReturnINT2
        {
            get { return _AlarmReturnINT2; }
            set { _AlarmReturnINT2 = value; }
        }
        public string AlarmReturnLP2
        {
            get { return _AlarmReturnLP2; }
            set { _AlarmReturnLP2 = value; }
        }
        public string AlarmReturnHP2
        {
            get { return _AlarmReturnHP2; }
            set { _AlarmReturnHP2 = value; }
        }
        public string AlarmReturnWFS
        {
            get { return _AlarmReturnWFS; }
            set { _AlarmReturnWFS = value; }
        }
        /// <summary>
        /// Same bit of register 415 as SensorUseTankTemp: the bool is for code, and the string is
        /// for display.
        /// </summary>
        public bool bSensorUseTankTemp
        {
            get { return _bSensorUseTankTemp; }
            set { _bSensorUseTankTemp = value; }
        }
        public bool bSensorUseTankInTemp
        {
            get { return _bSensorUseTankInTemp; }
            set { _bSensorUseTankInTemp = value; }
        }
        public bool bSensorUseTankOutTemp
        {
            get { return _bSensorUseTankOutTemp; }
            set { _bSensorUseTankOutTemp = value; }
        }
        public bool bSensorUseLP1Temp
        {
            get { return _bSensorUseLP1Temp; }
            set { _bSensorUseLP1Temp = value; }
        }
        public bool bSensorUseDischarge1Temp
        {
            get { return _bSensorUseDischarge1Temp; }
            set { _bSensorUseDischarge1Temp = value; }
        }
        public bool bSensorUseLP2Temp
        {
            get { return _bSensorUseLP2Temp; }
            set { _bSensorUseLP2Temp = value; }
        }
        public bool bSensorUseDischarge2Temp
        {
            get { return _bSensorUseDischarge2Temp; }
            set { _bSensorUseDischarge2Temp = value; }
        }
        public bool bSensorUseTankLoadTemp
        {
            get { return _bSensorUseTankLoadTemp; }
            set { _bSensorUseTankLoadTemp = value; }
        }
        public bool bSensorUseMC8NT
        {
            get { return _bSensorUseMC8NT; }
            set { _bSensorUseMC8NT = value; }
        }
        public bool bSensorUseSPGF1
        {
            get { return _bSensorUseSPGF1; }
            set { _bSensorUseSPGF1 = value; }
        }
        public bool bSensorUseSPGF2
        {
            get { return _bSensorUseSPGF2; }
            set { _bSensorUseSPGF2 = value; }
        }
        public bool bSensorUseFlowMeter
        {
            get { return _bSensorUseFlowMeter; }
            set { _bSensorUseFlowMeter = value; }
        }
        public bool bSensorUseWattMeter
        {
            get { return _bSensorUseWattMeter; }
            set { _bSensorUseWattMeter = value; }
        }
        public string SensorUseTankTemp
        {
            get { return _SensorUseTankTemp; }
            set { _SensorUseTankTemp = value; }
        }
        public string SensorUseTankInTemp
        {
            get { return _SensorUseTankInTemp; }
            set { _SensorUseTankInTemp = value; }
        }
        public string SensorUseTankOutTemp
        {
            get { return _SensorUseTankOutTemp; }
            set { _SensorUseTankOutTemp = value; }
        }
        public string SensorUseLP1Temp
        {
            get { return _SensorUseLP1Temp; }
            set { _SensorUseLP1Temp = value; }
        }
        public string SensorUseDischarge1Temp
        {
            get { return _SensorUseDischarge1Temp; }
            set { _SensorUseDischarge1Temp = value; }
        }
        public string SensorUseLP2Temp
        {
            get { return _SensorUseLP2Temp; }
            set { _SensorUseLP2Temp = value; }
        }
        public string SensorUseDischarge2Temp
        {
            get { return _SensorUseDischarge2Temp; }
            set { _SensorUseDischarge2Temp = value; }
        }
        public string SensorUseTankLoadTemp
        {
            get { return _SensorUseTankLoadTemp; }
            set { _SensorUseTankLoadTemp = value; }
        }
        public string SensorUseMC8NT
        {
            get { return _SensorUseMC8NT; }
            set { _SensorUseMC8NT = value; }
        }
        public string SensorUseSPGF1
        {
            get { return _SensorUseSPGF1; }
            set { _SensorUseSPGF1 = value; }
        }
        public string SensorUseSPGF2
        {
            get { return _SensorUseSPGF2; }
            set { _SensorUseSPGF2 = value; }
        }
        public string SensorUseFlowMeter
        {
            get { return _SensorUseFlowMeter; }
            set { _SensorUseFlowMeter = value; }
        }
        public string SensorUseWattMeter
        {
            get { return _SensorUseWattMeter; }
            set { _SensorUseWattMeter = value; }
        }
        public string CalcTankInTemp
        {
            get { return _CalcTankInTemp; }
            set { _CalcTankInTemp = value; }
        }
        public string CalcTankOutTemp
        {
            get { return _CalcTankOutTemp; }
            set { _CalcTankOutTemp = value; }
        }
        public string CalcLP1Temp
        {
            get { return _CalcLP1Temp; }
            set { _CalcLP1Temp = value; }
        }
        public string CalcDischarge1Temp
        {
            get { return _CalcDischarge1Temp; }
            set { _CalcDischarge1Temp = value; }
        }
        public string CalcLP2Temp
        {
            get { return _CalcLP2Temp; }
            set { _CalcLP2Temp = value; }
        }
        public string CalcDischarge2Temp
        {
            get { return _CalcDischarge2Temp; }
            set { _CalcDischarge2Temp = value; }
        }
        public string CalcTankLoadTemp
        {
            get { return _CalcTankLoadTemp; }
            set { _CalcTankLoadTemp = value; }
        }
        public string UseSchedule
        {
            get { return _UseSchedule; }
            set { _UseSchedule = value; }
        }
        /// <summary>
        /// For code 2 at register 424 this is true while UseSchedule keeps its earlier text, which
        /// is empty after Init.
        /// </summary>
        public bool bUseSchedule
        {
            get { return _bUseSchedule; }
            set { _bUseSchedule = value; }
        }
        public bool ScheduleUseSun
        {
            get { return _ScheduleUseSun; }
            set { _ScheduleUseSun = value; }
        }
        public bool ScheduleUseMon
        {
            get { return _ScheduleUseMon; }
            set { _ScheduleUseMon = value; }
        }
        public bool ScheduleUseTue
        {
            get { return _ScheduleUseTue; }
            set { _ScheduleUseTue = value; }
        }
        public bool ScheduleUseWed
        {
            get { return _ScheduleUseWed; }
            set { _ScheduleUseWed = value; }
        }
        public bool ScheduleUseThu
        {
            get { return _ScheduleUseThu; }
            set { _ScheduleUseThu = value; }
        }
        public bool ScheduleUseFri
        {
            get { return _ScheduleUseFri; }
            set { _ScheduleUseFri = value; }
        }
        public bool ScheduleUseSat
        {
            get { return _ScheduleUseSat; }
            set { _ScheduleUseSat = value; }
        }
        /// <summary>
        /// Raw value from register 426 with no conversion; -999 after Init.
        /// </summary>
        public int Schedule_Start_Sunday
        {
            get { return _Schedule_Start_Sunday; }
            set { _Schedule_Start_Sunday = value; }
        }
        public int Schedule_Start_Monday
        {
            get { return _Schedule_Start_Monday; }
            set { _Schedule_Start_Monday = value; }
        }
        public int Schedule_Start_Tuesday
        {
            get { return _Schedule_Start_Tuesday; }
            set { _Schedule_Start_Tuesday = value; }
        }
        public int Schedule_Start_Wednesday
        {
            get { return _Schedule_Start_Wednesday; }
            set { _Schedule_Start_Wednesday = value; }
        }
        public int Schedule_Start_Thursday
        {
            get { return _Schedule_Start_Thursday; }
            set { _Schedule_Start_Thursday = value; }
        }
        public int Schedule_Start_Friday
        {
            get { return _Schedule_Start_Friday; }
            set { _Schedule_Start_Friday = value; }
        }
        public int Schedule_Start_Saturday
        {
            get { return _Schedule_Start_Saturday; }
            set { _Schedule_Start_Saturday = value; }
        }
        public int Schedule_Finish_Sunday
        {
            get { return _Schedule_Finish_Sunday; }
            set { _Schedule_Finish_Sunday = value; }
        }
        public int Schedule_Finish_Monday
        {
            get { return _Schedule_Finish_Monday; }
            set { _Schedule_Finish_Monday = value; }
        }
        public int Schedule_Finish_Tuesday
        {
            get { return _Schedule_Finish_Tuesday; }
            set { _Schedule_Finish_Tuesday = value; }
        }
        public int Schedule_Finish_Wednesday
        {
            get { return _Schedule_Finish_Wednesday; }
            set { _Schedule_Finish_Wednesday = value; }
        }
        public int Schedule_Finish_Thursday
        {
            get { return _Schedule_Finish_Thursday; }
            set { _Schedule_Finish_Thursday = value; }
        }
        public int Schedule_Finish_Friday
        {
            get { return _Schedule_Finish_Friday; }
            set { _Schedule_Finish_Friday = value; }
        }
        public int Schedule_Finish_Saturday
        {
            get { return _Schedule_Finish_Saturday; }
            set { _Schedule_Finish_Saturday = value; }
        }
        /// <summary>
        /// Codes 0 to 2 of register 440 map to text; any other code leaves the previous text.
        /// </summary>
        public string FreezePreventionOP
        {
            get { return _FreezePreventionOP; }
            set { _FreezePreventionOP = value; }
        }
        public string FreezePreventionSensor
        {
            get { return _FreezePreventionSensor; }
            set { _FreezePreventionSensor = value; }
        }
        public string FreezePreventionSet
        {
            get { return _FreezePreventionSet; }
            set { _FreezePreventionSet = value; }
        }
        public string FreezePreventionDev
        {
            get { return _FreezePreventionDev; }
            set { _FreezePreventionDev = value; }
        }
        public string FreezePreventionRunTime
        {
            get { return _FreezePreventionRunTime; }
            set { _FreezePreventionRunTime = value; }
        }
        public string FreezePreventionStopTime
        {
            get { return _FreezePreventionStopTime; }
            set { _FreezePreventionStopTime = value; }
        }
        public string Calc3WAY
        {
            get { return _Calc3WAY; }
            set { _Calc3WAY = value; }
        }
        public string Calc3WAY2
        {
            get { return _Calc3WAY2; }
            set { _Calc3WAY2 = value; }
        }
        public string INTTimePump
        {
            get { return _INTTimePump; }
            set { _INTTimePump = value; }
        }
        public string INTTimeComp1
        {
            get { return _INTTimeComp1; }
            set { _INTTimeComp1 = value; }
        }
        public string INTTime4WAY1
        {
            get { return _INTTime4WAY1; }
            set { _INTTime4WAY1 = value; }
        }
        public string INTTimeDEF1
        {
            get { return _INTTimeDEF1; }
            set { _INTTimeDEF1 = value; }
        }
        public string INTTimePlateType1_2
        {
            get { return _INTTimePlateType1_2; }
            set { _INTTimePlateType1_2 = value; }
        }
        public string INTTimePlateType1_3
        {
            get { return _INTTimePlateType1_3; }
            set { _INTTimePlateType1_3 = value; }
        }
        public string INTTimeINJ1_1
        {
            get { return _INTTimeINJ1_1; }
            set { _INTTimeINJ1_1 = value; }
        }
        public string INTTimeINJ1_2
        {
            get { return _INTTimeINJ1_2; }
            set { _INTTimeINJ1_2 = value; }
        }
        public string INTTimeCFAN1_1
        {
            get { return _INTTimeCFAN1_1; }
            set { _INTTimeCFAN1_1 = value; }
        }
        public string INTTimeCFAN1_2
        {
            get { return _INTTimeCFAN1_2; }
            set { _INTTimeCFAN1_2 = value; }
        }
        public string INTTimeComp2
        {
            get { return _INTTimeComp2; }
            set { _INTTimeComp2 = value; }
        }
        public string INTTime4WAY2
        {
            get { return _INTTime4WAY2; }
            set { _INTTime4WAY2 = value; }
        }
        public string INTTimeDEF2
        {
            get { return _INTTimeDEF2; }
            set { _INTTimeDEF2 = value; }
        }
        public string INTTimePlateType2_2
        {
            get { return _INTTimePlateType2_2; }
            set { _INTTimePlateType2_2 = value; }
        }
        public string INTTimePlateType2_3
        {
            get { return _INTTimePlateType2_3; }
            set { _INTTimePlateType2_3 = value; }
        }
        public string INTTimeINJ2_1
        {
            get { return _INTTimeINJ2_1; }
            set { _INTTimeINJ2_1 = value; }
        }
        public string INTTimeINJ2_2
        {
            get { return _INTTimeINJ2_2; }
            set { _INTTimeINJ2_2 = value; }
        }
        public string INTTimeCFAN2_1
        {
            get { return _INTTimeCFAN2_1; }
            set { _INTTimeCFAN2_1 = value; }
        }
        public string INTTimeCFAN2_2
        {
            get { return _INTTimeCFAN2_2; }
            set { _INTTimeCFAN2_2 = value; }
        }
        /// <summary>
        /// Text only for codes 0 and 1 of register 470; other codes keep the previous text.
        /// </summary>
        public string Defrost1Use
        {
            get { return _Defrost1Use; }
            set { _Defrost1Use = value; }
        }
        public string Defrost2Use
        {
            get { return _Defrost2Use; }
            set { _Defrost2Use = value; }
        }
        public string Defrost1Cycle
        {
            get { return _Defrost1Cycle; }
            set { _Defrost1Cycle = value; }
        }
        public string Defrost2Cycle
        {
            get { return _Defrost2Cycle; }
            set { _Defrost2Cycle = value; }
        }
        public string Defrost1Runtime
        {
            get { return _Defrost1Runtime; }
            set { _Defrost1Runtime = value; }
        }
        public string Defrost2Runtime
        {
            get { return _Defrost2Runtime; }
            set { _Defrost2Runtime = value; }
        }
        public string TankLoadCoolingTemp
        {
            get { return _TankLoadCoolingTemp; }
            set { _TankLoadCoolingTemp = value; }
        }
        public string TankLoadCoolingTempDev
        {
            get { return _TankLoadCoolingTempDev; }
            set { _TankLoadCoolingTempDev = value; }
        }
        public string TankLoadHeatingTemp
        {
            get { return _TankLoadHeatingTemp; }
            set { _TankLoadHeatingTemp = value; }
        }
        public string TankLoadHeatingTempDev
        {
            get { return _TankLoadHeatingTempDev; }
            set { _TankLoadHeatingTempDev = value; }
        }
        public string TankLoadStopDev
        {
            get { return _TankLoadStopDev; }
            set { _TankLoadStopDev = value; }
        }
        /// <summary>
        /// The names put 3WAY last because of the digit rule. A 2 before 3WAY marks the second set,
        /// so ValveUpper23WAY exposes _3WAYValveUpper2.
        /// </summary>
        public string ValveUpper3WAY
        {
            get { return _3WAYValveUpper; }
            set { _3WAYValveUpper = value; }
        }
        public string ValveLower3WAY
        {
            get { return _3WAYValveLower; }
            set { _3WAYValveLower = value; }
        }
        public string ControlWay3WAY
        {
            get { return _3WAYControlWay; }
            set { _3WAYControlWay = value; }
        }
        public string HP3WAY
        {
            get { return _3WAYHP; }
            set { _3WAYHP = value; }
        }
        public string HPDev3WAY
        {
            get { return _3WAYHPDev; }
            set { _3WAYHPDev = value; }
        }
        public string ValveUpper23WAY
        {
            get { return _3WAYValveUpper2; }
            set { _3WAYValveUpper2 = value; }
        }
        public string ValveLower23WAY
        {
            get { return _3WAYValveLower2; }
            set { _3WAYValveLower2 = value; }
        }
        public string HP23WAY
        {
            get { return _3WAYHP2; }
            set { _3WAYHP2 = value; }
        }
        public string HPDev23WAY
        {
            get { return _3WAYHPDev2; }
            set { _3WAYHPDev2 = value; }
        }
        /// <summary>
        /// FormatData text for register 490, scaled and prefixed by register 518.
        /// </summary>
        public string LineVoltage1
        {
            get { return _LineVoltage1; }
            set { _LineVoltage1 = value; }
        }
        public string LineVoltage2
        {
            get { return _LineVoltage2; }
            set { _LineVoltage2 = value; }
        }
        public string LineVoltage3
        {
            get { return _LineVoltage3; }
            set { _LineVoltage3 = value; }
        }
        public string FlowMeter_FlowRate
        {
            get { return _FlowMeter_FlowRate; }
            set { _FlowMeter_FlowRate = value; }
        }
        public string FlowMeter_FlowSpeed
        {
            get { return _FlowMeter_FlowSpeed; }
            set { _FlowMeter_FlowSpeed = value; }
        }
        public string FlowMeter_TotalRefiningOil
        {
            get { return _FlowMeter_TotalRefiningOil; }
            set { _FlowMeter_TotalRefiningOil = value; }
        }
        public string FlowMeter_TotalReverseOil
        {
            get { return _FlowMeter_TotalReverseOil; }
            set { _FlowMeter_TotalReverseOil = value; }
        }
        public string FlowMeter_TotalOil
        {
            get { return _FlowMeter_TotalOil; }
            set { _FlowMeter_TotalOil = value; }
        }
        public string WattMeter_PhaseVoltageV1
        {
            get { return _WattMeter_PhaseVoltageV1; }
            set { _WattMeter_PhaseVoltageV1 = value; }
        }
        public string WattMeter_PhaseVoltageV2
        {
            get { return _WattMeter_PhaseVoltageV2; }
            set { _WattMeter_PhaseVoltageV2 = value; }
        }
        public string WattMeter_PhaseVoltageV3
        {
            get { return _WattMeter_PhaseVoltageV3; }
            set { _WattMeter_PhaseVoltageV3 = value; }
        }
        public string WattMeter_CurrentcurrentA1
        {
            get { return _WattMeter_CurrentcurrentA1; }
            set { _WattMeter_CurrentcurrentA1 = value; }
        }
        public string WattMeter_CurrentcurrentA2
        {
            get { return _WattMeter_CurrentcurrentA2; }
            set { _WattMeter_CurrentcurrentA2 = value; }
        }
        public string WattMeter_CurrentcurrentA3
        {
            get { return _WattMeter_CurrentcurrentA3; }
            set { _WattMeter_CurrentcurrentA3 = value; }
        }
        public string WattMeter_ActivePower
        {
            get { return _WattMeter_ActivePower; }
            set { _WattMeter_ActivePower = value; }
        }
        public string WattMeter_CurrentFrequency
        {
            get { return _WattMeter_CurrentFrequency; }
            set { _WattMeter_CurrentFrequency = value; }
        }
        /// <summary>
        /// FormatData text for the 32-bit total combined from registers 516 and 517, scaled and
        /// prefixed by register 519.
        /// </summary>
        public string WattMeter_TotalEffectivePower
        {
            get { return _WattMeter_TotalEffectivePower; }
            set { _WattMeter_TotalEffectivePower = value; }
        }
        #endregion

        /// <summary>
        /// Turns a raw reading into text using a control word: bits 8 to 11 choose a divisor, bits
        /// 0 to 3 choose a prefix, and the suffix names the unit. Example: sData 4500 with usData
        /// 0x0302 gives scale 3 and unit 2, so 4500 / 1000 = 4.5 and the result is 4.5M followed by
        /// the suffix. Bits 4 to 7 and 12 to 15 are ignored. The long parameter holds both signed
        /// 16-bit readings and the combined unsigned energy total.
        /// </summary>
        private string FormatData(long sData, ushort usData, string suffix)
        {
            // Stays empty unless the unit nibble is 1 or 2, so every other unit code gives no
            // prefix.
            string sign = "";
            // Ranges 0 to 15 after the shift. Only 1, 2 and 3 divide, so 0 and 4 to 15 leave the
            // raw value unscaled.
            int scale = (usData & 0x0F00) >> 8;
            int unit = (usData & 0x000F);

            // The value is converted to double before dividing so the decimals survive. Integer
            // division would drop them.
            double fData = sData;


            // The float literals widen to double, and 10, 100 and 1000 are exact in float, so the
            // divisor is exactly the power of ten.
            if (scale == 1) fData /= 10.0f;
            else if (scale == 2) fData /= 100.0f;
            else if (scale == 3) fData /= 1000.0f;

            // The prefix is chosen independently of the scale, so scale 1 with unit 1 turns 15
            // into 1.5K. String.Format below uses the current culture, so the decimal separator
            // follows the machine's settings.
            if (unit == 1) sign = "K";
            else if (unit == 2) sign = "M";

            // The double uses default formatting, so the number of decimals follows the value
            // rather than the scale. For example, 2300 at scale 1 shows as "230V", not "230.0V".
            return String.Format("{0}{1}{2}", fData, sign, suffix );

        }
        /// <summary>
        /// Refreshes the decoded fields from one snapshot. It reads registers block by block,
        /// writes the backing fields directly and notifies once at the end. It never reads back a
        /// field it has written, so the blocks don't depend on one another's order. Fields whose
        /// code mapping has no fallback branch keep their previous value when an unexpected code
        /// arrives.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null snapshot returns before any field changes and without a notification, so
            // every field keeps its previous value.
            if (data == null) return;

            // An empty array is handled the same way. The highest register read below is 529.
            if (data.Length == 0) return;

            // Used only to carry the two return-mode texts from their branches to the field
            // assigned after them.
            string strValue;

            


            // sTempValue takes signed readings, and uTempValue takes bit words, so a mask such as
            // 0x8000 tests bit 15 of an unsigned value.
            short sTempValue;
            ushort uTempValue;

            #region
            // Each mask tests one bit, and > 0 turns the result into a bool: with uTempValue
            // 0x0005, the pump and 4WAY1 flags are true and the other fourteen are false.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            _OutPutPUMP = (uTempValue & 0x0001) > 0;
            _OutPutCOMP1 = (uTempValue & 0x0002) > 0;
            _OutPut4WAY1 = (uTempValue & 0x0004) > 0;
            _OutPutDEF1 = (uTempValue & 0x0008) > 0;
            _OutPutPLATE1_2 = (uTempValue & 0x0010) > 0;
            _OutPutPLATE1_3 = (uTempValue & 0x0020) > 0;
            _OutPutINJ1_1 = (uTempValue & 0x0040) > 0;
            _OutPutINJ1_2 = (uTempValue & 0x0080) > 0;
            _OutPutCFAN1_1 = (uTempValue & 0x0100) > 0;
            _OutPutCFAN1_2 = (uTempValue & 0x0200) > 0;
            _OutPutCOMP2 = (uTempValue & 0x0400) > 0;
            _OutPut4WAY2 = (uTempValue & 0x0800) > 0;
            _OutPutDEF2 = (uTempValue & 0x1000) > 0;
            _OutPutPLATE2_2 = (uTempValue & 0x2000) > 0;
            _OutPutPLATE2_3 = (uTempValue & 0x4000) > 0;
            _OutPutTOTAL_ALARM = (uTempValue & 0x8000) > 0;

            // Only bits 0x0001 to 0x0008 of register 208 are used.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            _OutPutINJ2_1 = (uTempValue & 0x0001) > 0;
            _OutPutINJ2_2 = (uTempValue & 0x0002) > 0;
            _OutPutCFAN2_1 = (uTempValue & 0x0004) > 0;
            _OutPutCFAN2_2 = (uTempValue & 0x0008) > 0;


            // Temperatures arrive as signed tenths: raw 253 gives 25.3, and raw -15 gives -1.5.
            // Multiplying by 0.1 already yields a double, so the cast only restates the type.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            _dCurValTankTemp = (double)(sTempValue * 0.1);
            // {0:F1} rounds to one decimal and uses the current culture's decimal separator.
            _CurValTankTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));


            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            _dCurValTankInTemp = (double)(sTempValue * 0.1);
            _CurValTankInTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            _dCurValTankOutTemp = (double)(sTempValue * 0.1);
            _CurValTankOutTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Registers 214 to 217 use the same tenths-and-℃ formatting as the tank temperatures
            // and keep no double copy.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            _CurValLowPressure1 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            _CurValDischarge1 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            _CurValLowPressure2 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            _CurValDischarge2 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            _dCurValTankLoadTemp = (double)(sTempValue * 0.1);
            _CurValTankLoadTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Output percentages are whole numbers with no scaling: raw 57 shows as 57%.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            _CurValOutput1 = String.Format("{0}%", (sTempValue));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            _CurValOutput2 = String.Format("{0}%", (sTempValue));

            // Bit 0x0001 sets the HPS alarm flag and bit 0x0002 the LPS flag; higher bits are not
            // read.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            _Pressure1AlarmHPS = (uTempValue & 0x0001) > 0;
            _Pressure1AlarmLPS = (uTempValue & 0x0002) > 0;

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            // Pressures are signed tenths too: raw 185 shows as 18.5kg/㎠.
            _CurHighPressure1 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            _CurLowPressure1 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            _CalHighPressure1 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            _CalLowPressure1 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            // Codes 0 and 1 map to resource text. Any other code gets the fixed word unknown,
            // which does not pass through Res2Str.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            if (sTempValue == 0) strValue = Res2Str("manual");
            else if (sTempValue == 1) strValue = Res2Str("auto");
            else strValue = "unknown";

            _AlarmReturnHighPressure1 = strValue;

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            _AlarmHPS1 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // Delays are whole seconds with the sec text appended directly and no space added
            // here, so raw 30 becomes 30 followed by that text.
            _AlarmDelayHighPressure1 = String.Format("{0}{1}", (sTempValue), (Res2Str("sec")));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            _CondensationFan1_1Pressure = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            _CondensationFan1_1PressureDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            _AlarmLPS1 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            _LowPressure1AlarmDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            _AlarmDelayLowPressure1 = String.Format("{0}{1}", (sTempValue), (Res2Str("sec")));

            // Circuit 2 uses the same two-bit layout in register 253.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            _Pressure2AlarmHPS = (uTempValue & 0x0001) > 0;
            _Pressure2AlarmLPS = (uTempValue & 0x0002) > 0;

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            _CurHighPressure2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            _CurLowPressure2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            _CalHighPressure2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            _CalLowPressure2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            if (sTempValue == 0) strValue = Res2Str("manual");
            else if (sTempValue == 1) strValue = Res2Str("auto");
            else strValue = "unknown";

            _AlarmReturnHighPressure2 = strValue;

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            _AlarmHPS2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            _AlarmDelayHighPressure2 = String.Format("{0}{1}", (sTempValue), (Res2Str("sec")));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            _CondensationFan2_1Pressure = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            _CondensationFan2_2PressureDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            _AlarmLPS2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            _LowPressure2AlarmDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            _AlarmDelayLowPressure2 = String.Format("{0}{1}", (sTempValue), (Res2Str("sec")));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            _CalEntrance1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            _CalExit1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            _CalCoil1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            _CalLiquidTube1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            _CalEntrance2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            _CalExit2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            _CalCoil2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            _CalLiquidTube2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Bits 0x0001 to 0x0008 are the circuit 1 entrance, exit, coil and liquid tube
            // sensors, and 0x0010 to 0x0080 the circuit 2 ones.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            _bEntrance1Temp = (uTempValue & 0x0001) > 0;
            _bExit1Temp = (uTempValue & 0x0002) > 0;
            _bCoil1Temp = (uTempValue & 0x0004) > 0;
            _bLiquidTube1Temp = (uTempValue & 0x0008) > 0;
            _bEntrance2Temp = (uTempValue & 0x0010) > 0;
            _bExit2Temp = (uTempValue & 0x0020) > 0;
            _bCoil2Temp = (uTempValue & 0x0040) > 0;
            _bLiquidTube2Temp = (uTempValue & 0x0080) > 0;

            // The text fields repeat the same eight tests on the same uTempValue, so a change to
            // the bit layout has to be made in both places.
            if ((uTempValue & 0x0001) > 0) _Entrance1Temp = Res2Str("used");
            else _Entrance1Temp = Res2Str("unused");

            if ((uTempValue & 0x0002) > 0) _Exit1Temp = Res2Str("used");
            else _Exit1Temp = Res2Str("unused");

            if ((uTempValue & 0x0004) > 0) _Coil1Temp = Res2Str("used");
            else _Coil1Temp = Res2Str("unused");

            if ((uTempValue & 0x0008) > 0) _LiquidTube1Temp = Res2Str("used");
            else _LiquidTube1Temp = Res2Str("unused");

            if ((uTempValue & 0x0010) > 0) _Entrance2Temp = Res2Str("used");
            else _Entrance2Temp = Res2Str("unused");

            if ((uTempValue & 0x0020) > 0) _Exit2Temp = Res2Str("used");
            else _Exit2Temp = Res2Str("unused");

            if ((uTempValue & 0x0040) > 0) _Coil2Temp = Res2Str("used");
            else _Coil2Temp = Res2Str("unused");

            if ((uTempValue & 0x0080) > 0) _LiquidTube2Temp = Res2Str("used");
            else _LiquidTube2Temp = Res2Str("unused");
            

            // Register 308 carries the alarm bits for the same eight sensors in the same order.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            _AlarmEntrance1Temp = (uTempValue & 0x0001) > 0;
            _AlarmExit1Temp = (uTempValue & 0x0002) > 0;
            _AlarmCoil1Temp = (uTempValue & 0x0004) > 0;
            _AlarmLiquidTube1Temp = (uTempValue & 0x0008) > 0;
            _AlarmEntrance2Temp = (uTempValue & 0x0010) > 0;
            _AlarmExit2Temp = (uTempValue & 0x0020) > 0;
            _AlarmCoil2Temp = (uTempValue & 0x0040) > 0;
            _AlarmLiquidTube2Temp = (uTempValue & 0x0080) > 0;

            // Entrance and exit readings keep a double copy alongside the text; the coil and
            // liquid tube readings below do not.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            _dCurValEntrance1Temp = (double)(sTempValue * 0.1);
            _CurValEntrance1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            _dCurValExit1Temp = (double)(sTempValue * 0.1);
            _CurValExit1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            _CurValCoil1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            _CurValLiquidTube1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            _dCurValEntrance2Temp = (double)(sTempValue * 0.1);
            _CurValEntrance2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            _dCurValExit2Temp = (double)(sTempValue * 0.1);
            _CurValExit2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            _CurValCoil2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            _CurValLiquidTube2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Any positive code counts as heating; 0 and negative codes give cooling.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            if (sTempValue > 0) _CurMode = Res2Str("heating");
            else _CurMode = Res2Str("cooling");

            // Raw seconds with no split: 125 shows as 125 plus the sec text, not as minutes and
            // seconds.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            _RemainTimeRetuenPower = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            _RemainTimeStopDelay = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            _RemainTimeComp1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            _RemainTimeComp2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            _RemainTimeModeChange = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            // Integer division and remainder by 60. Raw 135 gives hour 2 and min 15, so the
            // two-part literal format is used; raw 45 gives hour 0, and only the 45 is shown. C#
            // truncates toward zero, so raw -75 gives hour -1 and min -15, which also takes the
            // single-part branch and shows -15.
            int hour = sTempValue / 60;
            int min = sTempValue % 60;
            // The unit words here are fixed literals rather than Res2Str texts, unlike most units
            // in this method.
            if (hour > 0) _RemainTimeDefrost1Cycle = String.Format("{0}시간 {1}분", hour, min);
            else _RemainTimeDefrost1Cycle = String.Format("{0}분", min);

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            // Circuit 2 uses the same split on register 324.
            int hour2 = sTempValue / 60;
            int min2 = sTempValue % 60;
            if (hour2 > 0) _RemainTimeDefrost2Cycle = String.Format("{0}시간 {1}분", hour2, min2);
            else _RemainTimeDefrost2Cycle = String.Format("{0}분", min2);

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            // The run countdowns split by 60 the same way but use a different pair of literal
            // units from the cycle countdowns: raw 90 gives 1 and 30 in the two-part form.
            int hour3 = sTempValue / 60;
            int min3 = sTempValue % 60;
            if (hour3 > 0) _RemainTimeDefrost1Run = String.Format("{0}분 {1}초", hour3, min3);
            else _RemainTimeDefrost1Run = String.Format("{0}초", min3);

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            int hour4 = sTempValue / 60;
            int min4 = sTempValue % 60;
            if (hour4 > 0) _RemainTimeDefrost2Run = String.Format("{0}분 {1}초", hour4, min4);
            else _RemainTimeDefrost2Run = String.Format("{0}초", min4);

            // Register 336 leaves bits 0x0020, 0x0080 and 0x8000 unread. For example, 0x0041 sets
            // ErrorPump and ErrorHP1.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            _ErrorPump = (uTempValue & 0x0001) > 0;
            _ErrorComp1 = (uTempValue & 0x0002) > 0;
            _ErrorINT1 = (uTempValue & 0x0004) > 0;
            _ErrorLP1 = (uTempValue & 0x0008) > 0;
            _ErrorLP1UnStable = (uTempValue & 0x0010) > 0;
            _ErrorHP1 = (uTempValue & 0x0040) > 0;
            _ErrorCondensingFan1_1 = (uTempValue & 0x0100) > 0;
            _ErrorCondensingFan1_2 = (uTempValue & 0x0200) > 0;
            _ErrorDischarge1HighTemp = (uTempValue & 0x0400) > 0;
            _ErrorComp2 = (uTempValue & 0x0800) > 0;
            _ErrorINT2 = (uTempValue & 0x1000) > 0;
            _ErrorLP2 = (uTempValue & 0x2000) > 0;
            _ErrorLP2UnStable = (uTempValue & 0x4000) > 0;

            // Bit 0x0002 of register 337 is not read. The remaining fifteen bits map in
            // declaration order from ErrorHP2 to ErrorTankLoadTempSensor.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            _ErrorHP2 = (uTempValue & 0x0001) > 0;
            _ErrorCondensingFan2_1 = (uTempValue & 0x0004) > 0;
            _ErrorCondensingFan2_2 = (uTempValue & 0x0008) > 0;
            _ErrorDischarge2HighTemp = (uTempValue & 0x0010) > 0;
            _ErrorWFS = (uTempValue & 0x0020) > 0;
            _ErrorLowTemp = (uTempValue & 0x0040) > 0;
            _ErrorHighTemp = (uTempValue & 0x0080) > 0;
            _ErrorTankTempSensor = (uTempValue & 0x0100) > 0;
            _ErrorTankEntranceTempSensor = (uTempValue & 0x0200) > 0;
            _ErrorTankExitTempSensor = (uTempValue & 0x0400) > 0;
            _ErrorLowPressure1TempSensor = (uTempValue & 0x0800) > 0;
            _ErrorDischarge1TempSensor = (uTempValue & 0x1000) > 0;
            _ErrorLowPressure2TempSensor = (uTempValue & 0x2000) > 0;
            _ErrorDischarge2TempSensor = (uTempValue & 0x4000) > 0;
            _ErrorTankLoadTempSensor = (uTempValue & 0x8000) > 0;

            // Only the low five bits of register 338 are read.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            _ErrorMC8NT = (uTempValue & 0x0001) > 0;
            _ErrorSPG1 = (uTempValue & 0x0002) > 0;
            _ErrorSPG2 = (uTempValue & 0x0004) > 0;
            _ErrorFlowmeter = (uTempValue & 0x0008) > 0;
            _ErrorPowermeter = (uTempValue & 0x0010) > 0;

            // Bit 0x0100 carries freeze prevention; 0x0040 and 0x0080 are skipped.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            _SystemPower = (uTempValue & 0x0001) > 0;
            _SystemRemote = (uTempValue & 0x0002) > 0;
            _SystemSchedule = (uTempValue & 0x0004) > 0;
            _SystemIsRun = (uTempValue & 0x0008) > 0;
            _SystemDef1 = (uTempValue & 0x0010) > 0;
            _SystemDef2 = (uTempValue & 0x0020) > 0;
            _SystemFreezePrevention = (uTempValue & 0x0100) > 0;

            // Same rule as the current mode at 317: positive is heating, and 0 or negative is
            // cooling.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            if (sTempValue > 0) _RunMode = Res2Str("heating");
            else _RunMode = Res2Str("cooling");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            _CoolingTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            _CoolingDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            _HeatingTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            _HeatingDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Raw 0 becomes the unused text. Any other value, negative included, is shown as
            // seconds, so raw -5 reads -5 followed by the sec text.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            if (sTempValue == 0) _ReturnPower = Res2Str("unused");
            else _ReturnPower = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            if (sTempValue == 0) _StopDelay = Res2Str("unused");
            else _StopDelay = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            if (sTempValue == 0) _StepDelay = Res2Str("unused");
            else _StepDelay = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            if (sTempValue == 0) _CompRestartDelay = Res2Str("unused");
            else _CompRestartDelay = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            if (sTempValue == 0) _ModeChangeTime = Res2Str("unused");
            else _ModeChangeTime = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            // Positive means auto; 0 and negative values give manual.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            if (sTempValue > 0) _PumpOP = Res2Str("auto");
            else _PumpOP = Res2Str("manual");

            // A positive code means used for either Comp; 0 and negative codes give unused.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            if (sTempValue > 0) _Comp1Use = Res2Str("used");
            else _Comp1Use = Res2Str("unused");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            if (sTempValue > 0) _Comp2Use = Res2Str("used");
            else _Comp2Use = Res2Str("unused");

            // Only codes 0 to 2 are mapped. With code 3 the field keeps whatever the last Update
            // or Init left in it.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            if (sTempValue == 0) _CompAlter = Res2Str("sequencial");
            else if (sTempValue == 1) _CompAlter = Res2Str("runtime");
            else if (sTempValue == 2) _CompAlter = Res2Str("simultaneous");

            // Register 357 picks heating for a positive value and cooling otherwise; register 358
            // below picks the run text for a positive value and the stop2 text otherwise.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            if (sTempValue > 0) _4WayOutput = Res2Str("heating");
            else _4WayOutput = Res2Str("cooling");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            if (sTempValue > 0) _4WayRun = Res2Str("run");
            else _4WayRun = Res2Str("stop2");

            // Raw 0 means unused for this set point, so a value of exactly 0.0℃ never appears
            // here; raw 5 shows as 0.5℃.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            if (sTempValue == 0) _Comp1StopTemp = Res2Str("unused");
            else _Comp1StopTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            if (sTempValue == 0) _INJ1_1 = Res2Str("unused");
            else _INJ1_1 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            if (sTempValue == 0) _INJ1_2 = Res2Str("unused");
            else _INJ1_2 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            // Deviations have no unused marker: raw 0 shows as 0.0℃.
            _INJ1StopDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            if (sTempValue == 0) _Comp2StopTemp = Res2Str("unused");
            else _Comp2StopTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            if (sTempValue == 0) _INJ2_1 = Res2Str("unused");
            else _INJ2_1 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            if (sTempValue == 0) _INJ2_2 = Res2Str("unused");
            else _INJ2_2 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            _INJ2StopDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Raw 0 gives the unused text; otherwise the value is whole seconds.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            if (sTempValue == 0) _INJOutputDelay = Res2Str("unused");
            else _INJOutputDelay = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            // The plate set points use -101 instead of 0 as the unused marker: raw -101 gives the
            // unused text, raw -100 shows as -10.0℃, and raw 0 as 0.0℃.
            if (sTempValue == -101) _Plate1_2 = Res2Str("unused");
            else _Plate1_2 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            _Plate1_2Dev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            if (sTempValue == -101) _Plate1_3 = Res2Str("unused");
            else _Plate1_3 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            _Plate1_3Dev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            if (sTempValue == -101) _Plate2_2 = Res2Str("unused");
            else _Plate2_2 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            _Plate2_2Dev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            if (sTempValue == -101) _Plate2_3 = Res2Str("unused");
            else _Plate2_3 = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            _Plate2_3Dev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Same 0-means-unused rule as the other delays, in seconds.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            if (sTempValue == 0) _PlateOutputDelay = Res2Str("unused");
            else _PlateOutputDelay = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            // Step counts append the step text: raw 2 gives 2 followed by that text, and 0 gives
            // the unused text.
            if (sTempValue == 0) _CondensationFan1Step = Res2Str("unused");
            else _CondensationFan1Step = String.Format("{0}{1}", sTempValue, Res2Str("step"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            if (sTempValue == 0) _CondensationFan2Step = Res2Str("unused");
            else _CondensationFan2Step = String.Format("{0}{1}", sTempValue, Res2Str("step"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            _CondensationFan1HP = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            _CondensationFan1HPDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            _CondensationFan2HP = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            _CondensationFan2HPDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            // The 3WAY set point and deviation have no unused marker; each is raw * 0.1 in ℃.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            _3WAYSet = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            _3WAYDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // A set bit reads N.C and a clear bit N.O; both are fixed literals, not Res2Str texts.
            // For example, 0x8001 gives N.C for CPPump and CPWFS and N.O for the other fourteen.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 388);
            _CPPump = (uTempValue & 0x0001) > 0 ? "N.C" : "N.O";
            _CPComp1 = (uTempValue & 0x0002) > 0 ? "N.C" : "N.O" ;
            _CPLP1 = (uTempValue & 0x0004) > 0 ? "N.C" : "N.O" ;
            _CPHP1 = (uTempValue & 0x0008) > 0 ? "N.C" : "N.O" ;
            _CPINT1 = (uTempValue & 0x0010) > 0 ? "N.C" : "N.O" ;
            _CPDEF1 = (uTempValue & 0x0020) > 0 ? "N.C" : "N.O" ;
            _CPCFAN1_1 = (uTempValue & 0x0040) > 0 ? "N.C" : "N.O" ;
            _CPCFAN1_2 = (uTempValue & 0x0080) > 0 ? "N.C" : "N.O" ;
            _CPComp2 = (uTempValue & 0x0100) > 0 ? "N.C" : "N.O" ;
            _CPLP2 = (uTempValue & 0x0200) > 0 ? "N.C" : "N.O" ;
            _CPHP2 = (uTempValue & 0x0400) > 0 ? "N.C" : "N.O" ;
            _CPINT2 = (uTempValue & 0x0800) > 0 ? "N.C" : "N.O" ;
            _CPDEF2 = (uTempValue & 0x1000) > 0 ? "N.C" : "N.O" ;
            _CPCFAN2_1 = (uTempValue & 0x2000) > 0 ? "N.C" : "N.O";
            _CPCFAN2_2 = (uTempValue & 0x4000) > 0 ? "N.C" : "N.O" ;
            _CPWFS = (uTempValue & 0x8000) > 0 ? "N.C" : "N.O" ;

            // Only the low two bits of register 389 are used.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 389);
            _CPRemote = (uTempValue & 0x0001) > 0 ? "N.C" : "N.O" ;
            _CPCoolHeat = (uTempValue & 0x0002) > 0 ? "N.C" : "N.O" ;

            // The eighteen registers 390 to 407 follow the order of the contact bits in 388 and
            // 389. Each shows the unused text for 0 and seconds otherwise.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            if (sTempValue == 0) _IDTPump = Res2Str("unused");
            else _IDTPump = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 391);
            if (sTempValue == 0) _IDTComp1 = Res2Str("unused");
            else _IDTComp1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 392);
            if (sTempValue == 0) _IDTLP1 = Res2Str("unused");
            else _IDTLP1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 393);
            if (sTempValue == 0) _IDTHP1 = Res2Str("unused");
            else _IDTHP1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 394);
            if (sTempValue == 0) _IDTINT1 = Res2Str("unused");
            else _IDTINT1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 395);
            if (sTempValue == 0) _IDTDEF1 = Res2Str("unused");
            else _IDTDEF1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 396);
            if (sTempValue == 0) _IDTCFAN1_1 = Res2Str("unused");
            else _IDTCFAN1_1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 397);
            if (sTempValue == 0) _IDTCFAN1_2 = Res2Str("unused");
            else _IDTCFAN1_2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 398);
            if (sTempValue == 0) _IDTComp2 = Res2Str("unused");
            else _IDTComp2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 399);
            if (sTempValue == 0) _IDTLP2 = Res2Str("unused");
            else _IDTLP2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 400);
            if (sTempValue == 0) _IDTHP2 = Res2Str("unused");
            else _IDTHP2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 401);
            if (sTempValue == 0) _IDTINT2 = Res2Str("unused");
            else _IDTINT2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 402);
            if (sTempValue == 0) _IDTDEF2 = Res2Str("unused");
            else _IDTDEF2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 403);
            if (sTempValue == 0) _IDTCFAN2_1 = Res2Str("unused");
            else _IDTCFAN2_1 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 404);
            if (sTempValue == 0) _IDTCFAN2_2 = Res2Str("unused");
            else _IDTCFAN2_2 = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 405);
            if (sTempValue == 0) _IDTWFS = Res2Str("unused");
            else _IDTWFS = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 406);
            if (sTempValue == 0) _IDTRemote = Res2Str("unused");
            else _IDTRemote = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 407);
            if (sTempValue == 0) _IDTCoolHeat = Res2Str("unused");
            else _IDTCoolHeat = String.Format("{0}{1}", sTempValue, Res2Str("sec"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 408);
            // The warning temperatures use -301 as their unused marker; raw -300 still shows as
            // -30.0℃.
            if (sTempValue == -301) _TempLowWarn = Res2Str("unused");
            else _TempLowWarn = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 409);
            if (sTempValue == -301) _TempHighWarn = Res2Str("unused");
            else _TempHighWarn = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 410);
            // The count text is appended to the raw number, and 0 means unused.
            if (sTempValue == 0) _IDTLPAlarmCount = Res2Str("unused");
            else _IDTLPAlarmCount = String.Format("{0}{1}", sTempValue, Res2Str("count"));


            // The bit positions match register 336 one for one, so ErrorHP1 and AlarmReturnHP1
            // both use 0x0040, and ErrorComp2 and AlarmReturnComp2 both use 0x0800.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 411);
            _AlarmReturnPump = (uTempValue & 0x0001) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnComp1 = (uTempValue & 0x0002) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnINT1 = (uTempValue & 0x0004) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnLP1 = (uTempValue & 0x0008) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnHP1 = (uTempValue & 0x0040) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnComp2 = (uTempValue & 0x0800) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnINT2 = (uTempValue & 0x1000) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnLP2 = (uTempValue & 0x2000) > 0 ? Res2Str("auto"):Res2Str("manual");

            // Register 412 follows register 337: HP2 at 0x0001 and WFS at 0x0020.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 412);
            _AlarmReturnHP2 = (uTempValue & 0x0001) > 0 ? Res2Str("auto"):Res2Str("manual");
            _AlarmReturnWFS = (uTempValue & 0x0020) > 0 ? Res2Str("auto"):Res2Str("manual");


            // Thirteen enable bits from 0x0001 to 0x1000; the bits above 0x1000 are not read.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 415);
            _bSensorUseTankTemp = (uTempValue & 0x0001) > 0;
            _bSensorUseTankInTemp = (uTempValue & 0x0002) > 0;
            _bSensorUseTankOutTemp = (uTempValue & 0x0004) > 0;
            _bSensorUseLP1Temp = (uTempValue & 0x0008) > 0;
            _bSensorUseDischarge1Temp = (uTempValue & 0x0010) > 0;
            _bSensorUseLP2Temp= (uTempValue & 0x0020) > 0;
            _bSensorUseDischarge2Temp = (uTempValue & 0x0040) > 0;
            _bSensorUseTankLoadTemp = (uTempValue & 0x0080) > 0;
            _bSensorUseMC8NT = (uTempValue & 0x0100) > 0;
            _bSensorUseSPGF1 = (uTempValue & 0x0200) > 0;
            _bSensorUseSPGF2 = (uTempValue & 0x0400) > 0;
            _bSensorUseFlowMeter = (uTempValue & 0x0800) > 0;
            _bSensorUseWattMeter = (uTempValue & 0x1000) > 0;


            // The text versions are built from the same uTempValue as the flags above, so each
            // pair agrees.
            _SensorUseTankTemp = (uTempValue & 0x0001) > 0 ? Res2Str("used") : Res2Str("unused");
            _SensorUseTankInTemp = (uTempValue & 0x0002) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseTankOutTemp = (uTempValue & 0x0004) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseLP1Temp = (uTempValue & 0x0008) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseDischarge1Temp = (uTempValue & 0x0010) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseLP2Temp= (uTempValue & 0x0020) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseDischarge2Temp = (uTempValue & 0x0040) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseTankLoadTemp = (uTempValue & 0x0080) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseMC8NT = (uTempValue & 0x0100) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseSPGF1 = (uTempValue & 0x0200) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseSPGF2 = (uTempValue & 0x0400) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseFlowMeter = (uTempValue & 0x0800) > 0  ? Res2Str("used") : Res2Str("unused");
            _SensorUseWattMeter = (uTempValue & 0x1000) > 0  ? Res2Str("used") : Res2Str("unused");


            // The Calc temperatures have no unused marker; each is raw * 0.1 in ℃.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 417);
            _CalcTankInTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 418);
            _CalcTankOutTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 419);
            _CalcLP1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 420);
            _CalcDischarge1Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 421);
            _CalcLP2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 422);
            _CalcDischarge2Temp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 423);
            _CalcTankLoadTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            // Register 424 is read a second time for the bool. Any positive value is true, so code
            // 2 sets _bUseSchedule while _UseSchedule below keeps its previous text.
            _bUseSchedule = Util.CalAddress.mGetConverterAddrToInt16(data, 424) > 0;

            // Only codes 0 and 1 update the text.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 424);
            if (sTempValue == 0) _UseSchedule =   Res2Str("unused");
            else if (sTempValue == 1) _UseSchedule = Res2Str("used");

            // Bit 0x0001 is Sunday, up through 0x0040 for Saturday, matching the order of the day
            // fields.
            uTempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 425);
            _ScheduleUseSun = (uTempValue & 0x0001) > 0;
            _ScheduleUseMon = (uTempValue & 0x0002) > 0;
            _ScheduleUseTue = (uTempValue & 0x0004) > 0;
            _ScheduleUseWed = (uTempValue & 0x0008) > 0;
            _ScheduleUseThu = (uTempValue & 0x0010) > 0;
            _ScheduleUseFri = (uTempValue & 0x0020) > 0;
            _ScheduleUseSat = (uTempValue & 0x0040) > 0;

            // Each raw short is widened to int and stored with no scaling; this class puts no
            // meaning on the number.
            _Schedule_Start_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 426);
            _Schedule_Start_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 427);
            _Schedule_Start_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 428);
            _Schedule_Start_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 429);
            _Schedule_Start_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 430);
            _Schedule_Start_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 431);
            _Schedule_Start_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 432);


            // Finish values come from 433 to 439, Sunday first, laid out like the starts.
            _Schedule_Finish_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 433);
            _Schedule_Finish_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 434);
            _Schedule_Finish_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 435);
            _Schedule_Finish_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 436);
            _Schedule_Finish_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 437);
            _Schedule_Finish_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 438);
            _Schedule_Finish_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 439);

            // Codes 0, 1 and 2 map to the unused, always and run texts; any other code keeps the
            // previous text.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 440);
            if (sTempValue == 0) _FreezePreventionOP = Res2Str("unused");
            else if (sTempValue == 1) _FreezePreventionOP = Res2Str("always");
            else if(sTempValue == 2) _FreezePreventionOP = Res2Str("run");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 441);
            // Only 0 and 1 are mapped here, and 1 uses the same always key as the operation mode.
            if (sTempValue == 0) _FreezePreventionSensor = Res2Str("unused");
            else if (sTempValue == 1) _FreezePreventionSensor = Res2Str("always");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 442);
            // The set point and deviation have no unused marker; each is raw * 0.1 in ℃.
            _FreezePreventionSet = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 443);
            _FreezePreventionDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 444);
            // Raw 0 gets a fixed literal, not a Res2Str text. Other values are minutes, so raw 10
            // gives 10 followed by the minute text.
            if (sTempValue == 0) _FreezePreventionRunTime = "계속운전";
            else _FreezePreventionRunTime = String.Format("{0}{1}", sTempValue, Res2Str("minute"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 445);
            // The stop time has no special case, so 0 shows as 0 followed by the minute text.
            _FreezePreventionStopTime = String.Format("{0}{1}", sTempValue, Res2Str("minute"));

            // Valve positions are whole percentages: raw 75 gives 75%.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 446);
            _Calc3WAY = String.Format("{0}{1}", sTempValue, "%");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 447);
            _Calc3WAY2 = String.Format("{0}{1}", sTempValue, "%");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 448);
             // Accumulated times are whole hours with the hours text and no unused marker, so raw
             // 0 shows as 0 hours.
             _INTTimePump = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 449);
            _INTTimeComp1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 450);
            _INTTime4WAY1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 451);
            _INTTimeDEF1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 452);
            _INTTimePlateType1_2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 453);
            _INTTimePlateType1_3 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 454);
            _INTTimeINJ1_1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 455);
            _INTTimeINJ1_2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 456);
             _INTTimeCFAN1_1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 457);
            _INTTimeCFAN1_2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 458);
            _INTTimeComp2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 459);
            _INTTime4WAY2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 460);
            _INTTimeDEF2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 461);
            _INTTimePlateType2_2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 462);
            _INTTimePlateType2_3 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            // The INJ2 and CFAN2 times come from 464 to 467, after the skip over 463.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 464);
            _INTTimeINJ2_1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 465);
            _INTTimeINJ2_2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));


            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 466);
            _INTTimeCFAN2_1 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 467);
            _INTTimeCFAN2_2 = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            // Only 0 and 1 are mapped; other codes keep the previous text.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 470);
            if (sTempValue == 0) _Defrost1Use = Res2Str("unused");
            else if (sTempValue == 1) _Defrost1Use = Res2Str("used");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 471);
            if (sTempValue == 0) _Defrost2Use = Res2Str("unused");
            else if (sTempValue == 1) _Defrost2Use = Res2Str("used");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 472);
            // Cycles are in hours; the run times at 474 and 475 below are in minutes.
            _Defrost1Cycle = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 473);
            _Defrost2Cycle = String.Format("{0}{1}", sTempValue, Res2Str("hours"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 474);
            _Defrost1Runtime = String.Format("{0}{1}", sTempValue, Res2Str("minute"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 475);
            _Defrost2Runtime = String.Format("{0}{1}", sTempValue, Res2Str("minute"));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 476);
            // -201 is the unused marker for the load set points; raw -200 shows as -20.0℃.
            if (sTempValue == -201) _TankLoadCoolingTemp = Res2Str("unused");
            else _TankLoadCoolingTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 477);
            // The deviations are always shown as numbers, so raw 0 reads 0.0℃.
            _TankLoadCoolingTempDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 478);
            if (sTempValue == -201) _TankLoadHeatingTemp = Res2Str("unused");
            else _TankLoadHeatingTemp = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 479);
            _TankLoadHeatingTempDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 480);
            _TankLoadStopDev = String.Format("{0:F1}℃", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 481);
            // The limits are whole percentages with no scaling.
            _3WAYValveUpper = String.Format("{0}{1}", sTempValue, "%");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 482);
            _3WAYValveLower = String.Format("{0}{1}", sTempValue, "%");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 483);
            // The code also decides _bIsPressure2, which is true only for code 2. A code above 2
            // leaves both the text and the flag as they were.
            if (sTempValue == 0)
            {
                _3WAYControlWay = Res2Str("temper");
                _bIsPressure2 = false;
            }
            else if (sTempValue == 1)
            {
                _3WAYControlWay = Res2Str("pressure");
                _bIsPressure2 = false;
            }
            else if (sTempValue == 2)
            {
                // Code 2 uses a fixed literal instead of a Res2Str text.
                _3WAYControlWay = "압력2";
                _bIsPressure2 = true;
            }

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 484);
            // Raw 0 gives the unused text; raw 150 shows as 15.0kg/㎠.
            if (sTempValue == 0) _3WAYHP = Res2Str("unused");
            else _3WAYHP = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 485);
            _3WAYHPDev = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            // The second 3WAY set, at 486 to 489, uses the same formats: percent limits, HP2 with
            // 0 meaning unused, and a numeric HPDev2.
            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 486);
            _3WAYValveUpper2 = String.Format("{0}{1}", sTempValue, "%");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 487);
            _3WAYValveLower2 = String.Format("{0}{1}", sTempValue, "%");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 488);
            if (sTempValue == 0) _3WAYHP2 = Res2Str("unused");
            else _3WAYHP2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 489);
            _3WAYHPDev2 = String.Format("{0:F1}kg/㎠", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 490);
            // The voltage is read again and passed with register 518, whose nibbles set its scale
            // and prefix: raw 3805 with 518 = 0x0100 gives 380.5V, and with 518 = 0x0000 it gives
            // 3805V.
            _LineVoltage1 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 490), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "V");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 491);
            _LineVoltage2 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 491), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "V");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 492);
            _LineVoltage3 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 492), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "V");

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 520);
            // Flow values use a fixed 0.1 scale rather than a control word: raw 123 gives
            // 12.3m3/m.
            _FlowMeter_FlowRate = String.Format("{0:F1}m3/m", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 521);
            _FlowMeter_FlowSpeed = String.Format("{0:F1}m3/m", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 524);
            _FlowMeter_TotalRefiningOil = String.Format("{0:F1}m3/m", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 526);
            _FlowMeter_TotalReverseOil = String.Format("{0:F1}m3/m", (sTempValue * 0.1));

            sTempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 529);
            _FlowMeter_TotalOil = String.Format("{0:F1}m3/m", (sTempValue * 0.1));

            // The phase voltages share register 518 with the line voltages, so one value of 518
            // sets the scale and prefix of all six voltages and the three currents below.
            _WattMeter_PhaseVoltageV1 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 493), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "V");

            _WattMeter_PhaseVoltageV2 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 494), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "V");

            _WattMeter_PhaseVoltageV3 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 495), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "V");

            // The currents use register 518 as well, with the suffix A.
            _WattMeter_CurrentcurrentA1 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 496), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "A");

            _WattMeter_CurrentcurrentA2 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 497), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "A");

            _WattMeter_CurrentcurrentA3 = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 498), Util.CalAddress.mGetConverterAddrToUInt16(data, 518), "A");

            // Active power takes its scale and prefix from register 519: raw 1234 with 519 =
            // 0x0201 gives 12.34KW.
            _WattMeter_ActivePower = FormatData(Util.CalAddress.mGetConverterAddrToInt16(data, 502), Util.CalAddress.mGetConverterAddrToUInt16(data, 519), "W");
            short t1 = (Util.CalAddress.mGetConverterAddrToInt16(data, 516));
            short t2 = (Util.CalAddress.mGetConverterAddrToInt16(data, 517));

            // The total energy is assembled from two registers, with 516 as the high word and
            // 517 as the low word. For example, t1 = 1 and t2 = 44 give 65580. Both words are
            // read as unsigned and joined into a 32-bit value before scaling.
            uint result = ((uint)(ushort)t1 << 16) | (ushort)t2;
            // The uint widens to FormatData's long parameter without loss, so totals above 32767
            // keep their value: 65580 with 519 = 0x0100 gives 6558Wh. Because 519 is shared, the
            // energy total and the active power always carry the same scale and prefix.
            _WattMeter_TotalEffectivePower = FormatData(result, Util.CalAddress.mGetConverterAddrToUInt16(data, 519), "Wh");
            #endregion

            // One notification after the last field is written, passing an empty name rather than
            // listing properties, since none of the setters notify on their own.
            OnPropertyChanged("");
        }
        /// <summary>
        /// Resets to a blank state: flags false, text empty, the listed doubles 0 and the schedule
        /// values -999, followed by one bulk notification. It reads no data, so it can run before
        /// the first Update; a later Update refills the fields its decoding reaches.
        /// </summary>
        public void Init()
        {
            // These doubles go through the property setters, which store the value just as a
            // direct field write would.
            dCurValTankTemp = 0;
            dCurValTankInTemp = 0;
            dCurValTankOutTemp = 0;
            dCurValEntrance1Temp = 0;
            dCurValExit1Temp = 0;
            dCurValEntrance2Temp = 0;
            dCurValExit2Temp = 0;

            // Clearing _bIsPressure2 matches the state that control code 0 or 1 at register 483
            // produces.
            _bIsPressure2 = false;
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
            // The text fields become empty rather than null, so after Init their properties return
            // an empty string.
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
            _Pressure1AlarmHPS = false;
            _Pressure1AlarmLPS = false;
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
            _CalEntrance1Temp = string.Empty;
            _CalExit1Temp = string.Empty;
            _CalCoil1Temp = string.Empty;
            _CalLiquidTube1Temp = string.Empty;
            _CalEntrance2Temp = string.Empty;
            _CalExit2Temp = string.Empty;
            _CalCoil2Temp = string.Empty;
            _CalLiquidTube2Temp = string.Empty;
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
            _SystemPower = false;
            _SystemRemote = false;
            _SystemSchedule = false;
            _SystemIsRun = false;
            _SystemDef1 = false;
            _SystemDef2 = false;
            _SystemFreezePrevention = false;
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
            _TempLowWarn = string.Empty;
            _TempHighWarn = string.Empty;
            _IDTLPAlarmCount = string.Empty;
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
            _CalcTankInTemp = string.Empty;
            _CalcTankOutTemp = string.Empty;
            _CalcLP1Temp = string.Empty;
            _CalcDischarge1Temp = string.Empty;
            _CalcLP2Temp = string.Empty;
            _CalcDischarge2Temp = string.Empty;
            _CalcTankLoadTemp = string.Empty;
            _UseSchedule = string.Empty;
            _bUseSchedule = false;
            _ScheduleUseSun = false;
            _ScheduleUseMon = false;
            _ScheduleUseTue = false;
            _ScheduleUseWed = false;
            _ScheduleUseThu = false;
            _ScheduleUseFri = false;
            _ScheduleUseSat = false;
            // -999 marks the schedule as reset. The fourteen start and finish values are the only
            // fields here set to a number other than 0, false or empty.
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
            _FreezePreventionOP = string.Empty;
            _FreezePreventionSensor = string.Empty;
            _FreezePreventionSet = string.Empty;
            _FreezePreventionDev = string.Empty;
            _FreezePreventionRunTime = string.Empty;
            _FreezePreventionStopTime = string.Empty;
            _Calc3WAY = string.Empty;
            _Calc3WAY2 = string.Empty;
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
            _Defrost1Use = string.Empty;
            _Defrost2Use = string.Empty;
            _Defrost1Cycle = string.Empty;
            _Defrost2Cycle = string.Empty;
            _Defrost1Runtime = string.Empty;
            _Defrost2Runtime = string.Empty;
            _TankLoadCoolingTemp = string.Empty;
            _TankLoadCoolingTempDev = string.Empty;
            _TankLoadHeatingTemp = string.Empty;
            _TankLoadHeatingTempDev = string.Empty;
            _TankLoadStopDev = string.Empty;
            _3WAYValveUpper = string.Empty;
            _3WAYValveLower = string.Empty;
            _3WAYControlWay = string.Empty;
            _3WAYHP = string.Empty;
            _3WAYHPDev = string.Empty;
            _3WAYValveUpper2 = string.Empty;
            _3WAYValveLower2 = string.Empty;
            _3WAYHP2 = string.Empty;
            _3WAYHPDev2 = string.Empty;
            _LineVoltage1 = string.Empty;
            _LineVoltage2 = string.Empty;
            _LineVoltage3 = string.Empty;
            _FlowMeter_FlowRate = string.Empty;
            _FlowMeter_FlowSpeed = string.Empty;
            _FlowMeter_TotalRefiningOil = string.Empty;
            _FlowMeter_TotalReverseOil = string.Empty;
            _FlowMeter_TotalOil = string.Empty;
            _WattMeter_PhaseVoltageV1 = string.Empty;
            _WattMeter_PhaseVoltageV2 = string.Empty;
            _WattMeter_PhaseVoltageV3 = string.Empty;
            _WattMeter_CurrentcurrentA1 = string.Empty;
            _WattMeter_CurrentcurrentA2 = string.Empty;
            _WattMeter_CurrentcurrentA3 = string.Empty;
            _WattMeter_ActivePower = string.Empty;
            _WattMeter_CurrentFrequency = string.Empty;
            _WattMeter_TotalEffectivePower = string.Empty;

            // The same single bulk notification as at the end of Update.
            OnPropertyChanged("");

        }
    }
}
