/*
 * Decodes one byte buffer from a controller into display-ready values for a detail view. Update
 * reads each value through Util.CalAddress at fixed addresses and turns it into a property:
 * output, state and warning flags come from bit masks, readings are scaled by 0.1, and timers and
 * settings become text through Res2Str. The current-reading strings are built last because they
 * depend on sensor-selection flags decoded earlier in the same call, and one change notification
 * follows. Init puts most properties back to defaults (false, empty text, -999 for readings) and
 * also notifies once. Each property only wraps a public field, so these two methods are the only
 * places a bound view is told of changes.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds the latest decoded snapshot. Res2Str and OnPropertyChanged are called unqualified and
    /// are not declared here, so they come from DetailViewModelBase or its ancestors.
    /// </summary>
    class DV_UCDDC470DaldaRaV103Model : DetailViewModelBase
    {
        /// <summary>
        /// Relay and output flags, filled from single bits of the values at addresses 207 and 208.
        /// </summary>
        public bool _OutputFan;
        public bool _OutputLSV1;
        public bool _OutputComp1;
        public bool _OutputLSV2;
        public bool _OutputComp2;
        public bool _OutputRH1;
        public bool _OutputRH2;
        public bool _OutputDH;
        public bool _OutputHH;
        public bool _OutputDoor;
        /// <summary>
        /// Readings kept as numbers after multiplying the signed raw value by 0.1, so a raw 235 is
        /// stored as 23.5. Init sets them to -999 until real data arrives.
        /// </summary>
        public double _CurTemp;
        public double _CurHumi;
        public double _CurAI1Temp;
        public double _CurAI2DefrostTemp;
        /// <summary>
        /// Formatted current-reading texts. Update builds them only at its end, from the numeric
        /// readings and the UseSensorAI1 and UseSensorAI2 flags.
        /// </summary>
        public String _CurTempStr;
        public String _CurHumiStr;
        public String _CurDefrostTempStr;
        /// <summary>
        /// Analog output levels as percent text, taken from the signed values at addresses 215 to
        /// 218.
        /// </summary>
        public String _AO1Output;
        public String _AO2Output;
        public String _AO3Output;
        public String _AO4Output;
        /// <summary>
        /// Countdown texts, each paired with a ShowRemain flag below. Update sets a flag to true
        /// only when it writes a nonzero countdown into the matching text.
        /// </summary>
        public String _ReminaTimePumpDown;
        public String _ReminaTimeDefrost;
        public String _ReminaTimePower;
        public Boolean _ShowRemainPumpDown;
        public Boolean _ShowRemainDefrost;
        public Boolean _ShowRemainPowerDelay;
        /// <summary>
        /// Operating-state flags decoded from the bits at address 242 (remote stop) and address 244
        /// (the others).
        /// </summary>
        public Boolean _StateRemoteStop;
        public Boolean _StatePower;
        public Boolean _StateCooling;
        public Boolean _StateHeating;
        public Boolean _StateHumi;
        public Boolean _StateDeHumi;
        public Boolean _StateDefrost;
        /// <summary>
        /// Warning flags packed into two words: the first group comes from address 245, and the
        /// INT, thermal and limit warnings come from address 246.
        /// </summary>
        public Boolean _WarnFan;
        public Boolean _WarnRP;
        public Boolean _WarnTempSensor;
        public Boolean _WarnHumiSensor;
        public Boolean _WarnTempSensorAI1Input;
        public Boolean _WarnDefrostSensorAI2Input;
        public Boolean _WarnComp1;
        public Boolean _WarnComp2;
        public Boolean _WarnLP1;
        public Boolean _WarnHP1;
        public Boolean _WarnLP2;
        public Boolean _WarnHP2;
        public Boolean _WarnLP1Unstable;
        public Boolean _WarnLP2Unstable;
        public Boolean _WarnINT1;
        public Boolean _WarnINT2;
        public Boolean _WarnOverHeatTC;
        public Boolean _WarnOverCoolTC;
        public Boolean _WarnLowTemp;
        public Boolean _WarnHighTemp;
        public Boolean _WarnLowHumi;
        public Boolean _WarnHighHumi;
        /// <summary>
        /// Flags from the bit field at address 248, one bit each, in the same order as the fields
        /// are declared here.
        /// </summary>
        public Boolean _CPFANEOCR;
        public Boolean _CPCOMP1EOCR;
        public Boolean _CPLP1;
        public Boolean _CPHP1;
        public Boolean _CPINT1;
        public Boolean _CPCOMP2EOCR;
        public Boolean _CPLP2;
        public Boolean _CPHP2;
        public Boolean _CPINT2;
        public Boolean _CPOverHeatTC;
        public Boolean _CPOverCoolTC;
        public Boolean _CPRP;
        public Boolean _CPDoor;
        public Boolean _CPRemoteStop;
        /// <summary>
        /// Per-item time texts from addresses 250 to 263, one address per field in declaration
        /// order. A raw 0 is shown as the Res2Str "unused" text, and any other value as seconds.
        /// </summary>
        public String _CPTimeFANEOCR;
        public String _CPTimeCOMP1EOCR;
        public String _CPTimeLP1;
        public String _CPTimeHP1;
        public String _CPTimeINT1;
        public String _CPTimeCOMP2EOCR;
        public String _CPTimeLP2;
        public String _CPTimeHP2;
        public String _CPTimeINT2;
        public String _CPTimeOverHeatTC;
        public String _CPTimeOverCoolTC;
        public String _CPTimeRP;
        public String _CPTimeDoor;
        public String _CPTimeRemoteStop;
        /// <summary>
        /// Accumulated running times from addresses 268 to 274, always shown as a number of hours,
        /// including 0.
        /// </summary>
        public String _RunTimeFANEOCR;
        public String _RunTimeComp1;
        public String _RunTimeComp2;
        public String _RunTimeRH1;
        public String _RunTimeRH2;
        public String _RunTimeHH;
        public String _RunTimeDH;
        /// <summary>
        /// Sensor-selection flags from bit 0 of addresses 279 and 280. They decide which reading
        /// feeds CurTempStr, CurHumiStr and CurDefrostTempStr.
        /// </summary>
        public Boolean _UseSensorAI1;
        public Boolean _UseSensorAI2;
        /// <summary>
        /// Calibration and analog-output configuration texts decoded from addresses 283 to 305.
        /// </summary>
        public String _CalAi1;
        public String _CalAi2;
        public String _AOSet1;
        public String _AOSet2;
        public String _AOSet3;
        public String _AOSet4;
        public String _AOCal1;
        public String _AOCal2;
        public String _AOCal3;
        public String _AOCal4;
        public String _CalTemp;
        public String _CalHumi;
        /// <summary>
        /// Setpoint and configuration texts from addresses 313 to 351. Some use 0, -451 or -1 as
        /// the raw value that Update shows as "unused".
        /// </summary>
        public String _SetTemp;
        public String _SetHumi;
        public String _SetCoolDev;
        public String _SetHeatDev;
        public String _SetHumiDev;
        public String _SetDeHumiDev;
        public String _SetFanProp;
        public String _SetReStartTime;
        public String _SetStopDelay;
        public String _SetAirBlowType;
        public String _SetAirBlowShiftRunTime;
        public String _SetAirBlowShiftStopTime;
        public String _SetPumpDown;
        public String _SetCoolingDelay;
        public String _SetHeatingDelay;
        public String _SetCompDelay;
        public String _SetCoolingStep;
        public String _SetHeatingStep;
        public String _SetCoolingShift;
        public String _SetHeatingShift;
        public String _SetHumiStep;
        public String _SetDeHumiStep;
        public String _SetDefrostType;
        public String _SetDefrostCycle;
        public String _SetDefrostTime;
        public String _SetDefrostAfterFanDelay;
        public String _SetDefrostAfterCoolingDelay;
        public String _SetDefrostStopTemp;
        public String _SetDefrostSet;
        public String _SetDefrostCompRumTime;
        public String _SetLowTempAlram;
        public String _SetHighTempAlram;
        public String _SetLowHumiAlram;
        public String _SetHighHumiAlram;
        public String _SetLPUnstable;

        /// <summary>
        /// Every property below reads and writes its public field directly and raises no
        /// notification. Assigning one from outside therefore does not refresh a bound view until
        /// Update or Init calls OnPropertyChanged.
        /// </summary>
        public Boolean OutputFan
        {
            get { return _OutputFan; }
            set { _OutputFan = value; }
        }
        public Boolean OutputLSV1
        {
            get { return _OutputLSV1; }
            set { _OutputLSV1 = value; }
        }
        public Boolean OutputComp1
        {
            get { return _OutputComp1; }
            set { _OutputComp1 = value; }
        }
        public Boolean OutputLSV2
        {
            get { return _OutputLSV2; }
            set { _OutputLSV2 = value; }
        }
        public Boolean OutputComp2
        {
            get { return _OutputComp2; }
            set { _OutputComp2 = value; }
        }
        public Boolean OutputRH1
        {
            get { return _OutputRH1; }
            set { _OutputRH1 = value; }
        }
        public Boolean OutputRH2
        {
            get { return _OutputRH2; }
            set { _OutputRH2 = value; }
        }
        public Boolean OutputDH
        {
             get { return _OutputDH; }
            set { _OutputDH = value; }
        }
        public Boolean OutputHH
        {
             get { return _OutputHH; }
            set { _OutputHH = value; }
        }
        public Boolean OutputDoor
        {
             get { return _OutputDoor; }
            set { _OutputDoor = value; }
        }
        /// <summary>
        /// Scaled numeric readings. Views that want formatted text should use CurTempStr and
        /// CurHumiStr, which take the sensor selection into account.
        /// </summary>
        public double CurTemp
        {
             get { return _CurTemp; }
            set { _CurTemp = value; }
        }
        public double CurHumi
        {
             get { return _CurHumi; }
            set { _CurHumi = value; }
        }
        public double CurAI1Temp
        {
             get { return _CurAI1Temp; }
            set { _CurAI1Temp = value; }
        }
        public double CurAI2DefrostTemp
        {
             get { return _CurAI2DefrostTemp; }
            set { _CurAI2DefrostTemp = value; }
        }
        /// <summary>
        /// Set only at the end of Update. If UseSensorAI1 is on, CurTempStr reflects CurAI1Temp
        /// instead of CurTemp.
        /// </summary>
        public String CurTempStr
        {
             get { return _CurTempStr; }
            set { _CurTempStr = value; }
        }
        public String CurHumiStr
        {
             get { return _CurHumiStr; }
            set { _CurHumiStr = value; }
        }
        public String CurDefrostTempStr
        {
             get { return _CurDefrostTempStr; }
            set { _CurDefrostTempStr = value; }
        }
        /// <summary>
        /// Percent strings such as "40%". The raw value is signed, so a negative raw value shows
        /// with its sign.
        /// </summary>
        public String AO1Output
        {
             get { return _AO1Output; }
            set { _AO1Output = value; }
        }
        public String AO2Output
        {
             get { return _AO2Output; }
            set { _AO2Output = value; }
        }
        public String AO3Output
        {
             get { return _AO3Output; }
            set { _AO3Output = value; }
        }
        public String AO4Output
        {
             get { return _AO4Output; }
            set { _AO4Output = value; }
        }
        /// <summary>
        /// Countdown texts. A view should check the matching ShowRemain flag, since these are built
        /// only while a countdown is nonzero.
        /// </summary>
        public String ReminaTimePumpDown
        {
             get { return _ReminaTimePumpDown; }
            set { _ReminaTimePumpDown = value; }
        }
        public String ReminaTimeDefrost
        {
             get { return _ReminaTimeDefrost; }
            set { _ReminaTimeDefrost = value; }
        }
        public String ReminaTimePower
        {
             get { return _ReminaTimePower; }
            set { _ReminaTimePower = value; }
        }
        /// <summary>
        /// Visibility flags for the three countdown texts, set together with the text in Update.
        /// </summary>
        public Boolean ShowRemainPumpDown
        {
             get { return _ShowRemainPumpDown; }
            set { _ShowRemainPumpDown = value; }
        }
        public Boolean ShowRemainDefrost
        {
             get { return _ShowRemainDefrost; }
            set { _ShowRemainDefrost = value; }
        }
        public Boolean ShowRemainPowerDelay
        {
             get { return _ShowRemainPowerDelay; }
            set { _ShowRemainPowerDelay = value; }
        }
        /// <summary>
        /// State bits decoded from address 244, except StateRemoteStop, which comes from address
        /// 242.
        /// </summary>
        public Boolean StateRemoteStop
        {
             get { return _StateRemoteStop; }
            set { _StateRemoteStop = value; }
        }
        public Boolean StatePower
        {
             get { return _StatePower; }
            set { _StatePower = value; }
        }
        public Boolean StateCooling
        {
             get { return _StateCooling; }
            set { _StateCooling = value; }
        }
        public Boolean StateHeating
        {
             get { return _StateHeating; }
            set { _StateHeating = value; }
        }
        public Boolean StateHumi
        {
             get { return _StateHumi; }
            set { _StateHumi = value; }
        }
        public Boolean StateDeHumi
        {
             get { return _StateDeHumi; }
            set { _StateDeHumi = value; }
        }
        public Boolean StateDefrost
        {
             get { return _StateDefrost; }
            set { _StateDefrost = value; }
        }
        /// <summary>
        /// Warning flags. Each is true only while its bit is set in the last decoded word.
        /// </summary>
        public Boolean WarnFan
        {
             get { return _WarnFan; }
            set { _WarnFan = value; }
        }
        public Boolean WarnRP
        {
             get { return _WarnRP; }
            set { _WarnRP = value; }
        }
        public Boolean WarnTempSensor
        {
             get { return _WarnTempSensor; }
            set { _WarnTempSensor = value; }
        }
        public Boolean WarnHumiSensor
        {
             get { return _WarnHumiSensor; }
            set { _WarnHumiSensor = value; }
        }
        public Boolean WarnTempSensorAI1Input
        {
             get { return _WarnTempSensorAI1Input; }
            set { _WarnTempSensorAI1Input = value; }
        }
        public Boolean WarnDefrostSensorAI2Input
        {
             get { return _WarnDefrostSensorAI2Input; }
            set { _WarnDefrostSensorAI2Input = value; }
        }
        public Boolean WarnComp1
        {
             get { return _WarnComp1; }
            set { _WarnComp1 = value; }
        }
        public Boolean WarnComp2
        {
             get { return _WarnComp2; }
            set { _WarnComp2 = value; }
        }
        public Boolean WarnLP1
        {
             get { return _WarnLP1; }
            set { _WarnLP1 = value; }
        }
        public Boolean WarnHP1
        {
             get { return _WarnHP1; }
            set { _WarnHP1 = value; }
        }
        public Boolean WarnLP2
        {
             get { return _WarnLP2; }
            set { _WarnLP2 = value; }
        }
        public Boolean WarnHP2
        {
             get { return _WarnHP2; }
            set { _WarnHP2 = value; }
        }
        public Boolean WarnLP1Unstable
        {
             get { return _WarnLP1Unstable; }
            set { _WarnLP1Unstable = value; }
        }
        public Boolean WarnLP2Unstable
        {
             get { return _WarnLP2Unstable; }
            set { _WarnLP2Unstable = value; }
        }
        public Boolean WarnINT1
        {
             get { return _WarnINT1; }
            set { _WarnINT1 = value; }
        }
        public Boolean WarnINT2
        {
             get { return _WarnINT2; }
            set { _WarnINT2 = value; }
        }
        public Boolean WarnOverHeatTC
        {
             get { return _WarnOverHeatTC; }
            set { _WarnOverHeatTC = value; }
        }
        public Boolean WarnOverCoolTC
        {
             get { return _WarnOverCoolTC; }
            set { _WarnOverCoolTC = value; }
        }
        public Boolean WarnLowTemp
        {
             get { return _WarnLowTemp; }
            set { _WarnLowTemp = value; }
        }
        public Boolean WarnHighTemp
        {
             get { return _WarnHighTemp; }
            set { _WarnHighTemp = value; }
        }
        public Boolean WarnLowHumi
        {
             get { return _WarnLowHumi; }
            set { _WarnLowHumi = value; }
        }
        public Boolean WarnHighHumi
        {
             get { return _WarnHighHumi; }
            set { _WarnHighHumi = value; }
        }
        /// <summary>
        /// Flags decoded from the address 248 bit field.
        /// </summary>
        public Boolean CPFANEOCR
        {
             get { return _CPFANEOCR; }
            set { _CPFANEOCR = value; }
        }
        public Boolean CPCOMP1EOCR
        {
             get { return _CPCOMP1EOCR; }
            set { _CPCOMP1EOCR = value; }
        }
        public Boolean CPLP1
        {
             get { return _CPLP1; }
            set { _CPLP1 = value; }
        }
        public Boolean CPHP1
        {
             get { return _CPHP1; }
            set { _CPHP1 = value; }
        }
        public Boolean CPINT1
        {
             get { return _CPINT1; }
            set { _CPINT1 = value; }
        }
        public Boolean CPCOMP2EOCR
        {
             get { return _CPCOMP2EOCR; }
            set { _CPCOMP2EOCR = value; }
        }
        public Boolean CPLP2
        {
             get { return _CPLP2; }
            set { _CPLP2 = value; }
        }
        public Boolean CPHP2
        {
             get { return _CPHP2; }
            set { _CPHP2 = value; }
        }
        public Boolean CPINT2
        {
             get { return _CPINT2; }
            set { _CPINT2 = value; }
        }
        public Boolean CPOverHeatTC
        {
             get { return _CPOverHeatTC; }
            set { _CPOverHeatTC = value; }
        }
        public Boolean CPOverCoolTC
        {
             get { return _CPOverCoolTC; }
            set { _CPOverCoolTC = value; }
        }
        public Boolean CPRP
        {
             get { return _CPRP; }
            set { _CPRP = value; }
        }
        public Boolean CPDoor
        {
             get { return _CPDoor; }
            set { _CPDoor = value; }
        }
        public Boolean CPRemoteStop
        {
             get { return _CPRemoteStop; }
            set { _CPRemoteStop = value; }
        }
        /// <summary>
        /// Time texts: either "unused" or a count followed by the seconds label.
        /// </summary>
        public String CPTimeFANEOCR
        {
             get { return _CPTimeFANEOCR; }
            set { _CPTimeFANEOCR = value; }
        }
        public String CPTimeCOMP1EOCR
        {
             get { return _CPTimeCOMP1EOCR; }
            set { _CPTimeCOMP1EOCR = value; }
        }
        public String CPTimeLP1
        {
             get { return _CPTimeLP1; }
            set { _CPTimeLP1 = value; }
        }
        public String CPTimeHP1
        {
             get { return _CPTimeHP1; }
            set { _CPTimeHP1 = value; }
        }
        public String CPTimeINT1
        {
             get { return _CPTimeINT1; }
            set { _CPTimeINT1 = value; }
        }
        public String CPTimeCOMP2EOCR
        {
             get { return _CPTimeCOMP2EOCR; }
            set { _CPTimeCOMP2EOCR = value; }
        }
        public String CPTimeLP2
        {
             get { return _CPTimeLP2; }
            set { _CPTimeLP2 = value; }
        }
        public String CPTimeHP2
        {
             get { return _CPTimeHP2; }
            set { _CPTimeHP2 = value; }
        }
        public String CPTimeINT2
        {
             get { return _CPTimeINT2; }
            set { _CPTimeINT2 = value; }
        }
        public String CPTimeOverHeatTC
        {
             get { return _CPTimeOverHeatTC; }
            set { _CPTimeOverHeatTC = value; }
        }
        public String CPTimeOverCoolTC
        {
             get { return _CPTimeOverCoolTC; }
            set { _CPTimeOverCoolTC = value; }
        }
        public String CPTimeRP
        {
             get { return _CPTimeRP; }
            set { _CPTimeRP = value; }
        }
        public String CPTimeDoor
        {
             get { return _CPTimeDoor; }
            set { _CPTimeDoor = value; }
        }
        public String CPTimeRemoteStop
        {
             get { return _CPTimeRemoteStop; }
            set { _CPTimeRemoteStop = value; }
        }
        /// <summary>
        /// Hour counters formatted with the "hours" label.
        /// </summary>
        public String RunTimeFANEOCR
        {
             get { return _RunTimeFANEOCR; }
            set { _RunTimeFANEOCR = value; }
        }
        public String RunTimeComp1
        {
             get { return _RunTimeComp1; }
            set { _RunTimeComp1 = value; }
        }
        public String RunTimeComp2
        {
             get { return _RunTimeComp2; }
            set { _RunTimeComp2 = value; }
        }
        public String RunTimeRH1
        {
             get { return _RunTimeRH1; }
            set { _RunTimeRH1 = value; }
        }
        public String RunTimeRH2
        {
             get { return _RunTimeRH2; }
            set { _RunTimeRH2 = value; }
        }
        public String RunTimeHH
        {
             get { return _RunTimeHH; }
            set { _RunTimeHH = value; }
        }
        public String RunTimeDH
        {
             get { return _RunTimeDH; }
            set { _RunTimeDH = value; }
        }
        /// <summary>
        /// When these flags are true, Update switches the current-reading strings to the AI1 and
        /// AI2 inputs.
        /// </summary>
        public Boolean UseSensorAI1
        {
             get { return _UseSensorAI1; }
            set { _UseSensorAI1 = value; }
        }
        public Boolean UseSensorAI2
        {
             get { return _UseSensorAI2; }
            set { _UseSensorAI2 = value; }
        }
        public String CalAi1
        {
             get { return _CalAi1; }
            set { _CalAi1 = value; }
        }
        public String CalAi2
        {
             get { return _CalAi2; }
            set { _CalAi2 = value; }
        }
        /// <summary>
        /// Mode texts. Only a raw 0 gives "fan_rate"; any other value gives "heating_prop".
        /// </summary>
        public String AOSet1
        {
             get { return _AOSet1; }
            set { _AOSet1 = value; }
        }
        public String AOSet2
        {
             get { return _AOSet2; }
            set { _AOSet2 = value; }
        }
        public String AOSet3
        {
             get { return _AOSet3; }
            set { _AOSet3 = value; }
        }
        public String AOSet4
        {
             get { return _AOSet4; }
            set { _AOSet4 = value; }
        }
        public String AOCal1
        {
             get { return _AOCal1; }
            set { _AOCal1 = value; }
        }
        public String AOCal2
        {
             get { return _AOCal2; }
            set { _AOCal2 = value; }
        }
        public String AOCal3
        {
             get { return _AOCal3; }
            set { _AOCal3 = value; }
        }
        public String AOCal4
        {
             get { return _AOCal4; }
            set { _AOCal4 = value; }
        }
        public String CalTemp
        {
             get { return _CalTemp; }
            set { _CalTemp = value; }
        }
        public String CalHumi
        {
             get { return _CalHumi; }
            set { _CalHumi = value; }
        }
        /// <summary>
        /// Setpoints formatted with one decimal place and a unit sign, after scaling the raw value
        /// by 0.1.
        /// </summary>
        public String SetTemp
        {
             get { return _SetTemp; }
            set { _SetTemp = value; }
        }
        public String SetHumi
        {
             get { return _SetHumi; }
            set { _SetHumi = value; }
        }
        public String SetCoolDev
        {
             get { return _SetCoolDev; }
            set { _SetCoolDev = value; }
        }
        public String SetHeatDev
        {
             get { return _SetHeatDev; }
            set { _SetHeatDev = value; }
        }
        public String SetHumiDev
        {
             get { return _SetHumiDev; }
            set { _SetHumiDev = value; }
        }
        public String SetDeHumiDev
        {
             get { return _SetDeHumiDev; }
            set { _SetDeHumiDev = value; }
        }
        public String SetFanProp
        {
             get { return _SetFanProp; }
            set { _SetFanProp = value; }
        }
        public String SetReStartTime
        {
             get { return _SetReStartTime; }
            set { _SetReStartTime = value; }
        }
        public String SetStopDelay
        {
             get { return _SetStopDelay; }
            set { _SetStopDelay = value; }
        }
        public String SetAirBlowType
        {
             get { return _SetAirBlowType; }
            set { _SetAirBlowType = value; }
        }
        public String SetAirBlowShiftRunTime
        {
             get { return _SetAirBlowShiftRunTime; }
            set { _SetAirBlowShiftRunTime = value; }
        }
        public String SetAirBlowShiftStopTime
        {
             get { return _SetAirBlowShiftStopTime; }
            set { _SetAirBlowShiftStopTime = value; }
        }
        public String SetPumpDown
        {
             get { return _SetPumpDown; }
            set { _SetPumpDown = value; }
        }
        public String SetCoolingDelay
        {
             get { return _SetCoolingDelay; }
            set { _SetCoolingDelay = value; }
        }
        public String SetHeatingDelay
        {
             get { return _SetHeatingDelay; }
            set { _SetHeatingDelay = value; }
        }
        public String SetCompDelay
        {
             get { return _SetCompDelay; }
            set { _SetCompDelay = value; }
        }
        public String SetCoolingStep
        {
             get { return _SetCoolingStep; }
            set { _SetCoolingStep = value; }
        }
        public String SetHeatingStep
        {
             get { return _SetHeatingStep; }
            set { _SetHeatingStep = value; }
        }
        public String SetCoolingShift
        {
             get { return _SetCoolingShift; }
            set { _SetCoolingShift = value; }
        }
        public String SetHeatingShift
        {
             get { return _SetHeatingShift; }
            set { _SetHeatingShift = value; }
        }
        public String SetHumiStep
        {
             get { return _SetHumiStep; }
            set { _SetHumiStep = value; }
        }
        public String SetDeHumiStep
        {
             get { return _SetDeHumiStep; }
            set { _SetDeHumiStep = value; }
        }
        /// <summary>
        /// Defrost configuration texts. The stop temperature uses -451 as the raw "unused" value.
        /// </summary>
        public String SetDefrostType
        {
             get { return _SetDefrostType; }
            set { _SetDefrostType = value; }
        }
        public String SetDefrostCycle
        {
             get { return _SetDefrostCycle; }
            set { _SetDefrostCycle = value; }
        }
        public String SetDefrostTime
        {
             get { return _SetDefrostTime; }
            set { _SetDefrostTime = value; }
        }
        public String SetDefrostAfterFanDelay
        {
             get { return _SetDefrostAfterFanDelay; }
            set { _SetDefrostAfterFanDelay = value; }
        }
        public String SetDefrostAfterCoolingDelay
        {
             get { return _SetDefrostAfterCoolingDelay; }
            set { _SetDefrostAfterCoolingDelay = value; }
        }
        public String SetDefrostStopTemp
        {
             get { return _SetDefrostStopTemp; }
            set { _SetDefrostStopTemp = value; }
        }
        public String SetDefrostSet
        {
             get { return _SetDefrostSet; }
            set { _SetDefrostSet = value; }
        }
        public String SetDefrostCompRumTime
        {
             get { return _SetDefrostCompRumTime; }
            set { _SetDefrostCompRumTime = value; }
        }
        /// <summary>
        /// Alarm limit texts. Temperature limits treat raw -451 as unused, and humidity limits
        /// treat raw -1 as unused.
        /// </summary>
        public String SetLowTempAlram
        {
             get { return _SetLowTempAlram; }
            set { _SetLowTempAlram = value; }
        }
        public String SetHighTempAlram
        {
             get { return _SetHighTempAlram; }
            set { _SetHighTempAlram = value; }
        }
        public String SetLowHumiAlram
        {
             get { return _SetLowHumiAlram; }
            set { _SetLowHumiAlram = value; }
        }
        public String SetHighHumiAlram
        {
            get { return _SetHighHumiAlram; }
            set { _SetHighHumiAlram = value; }
        }
        /// <summary>
        /// Shows "unused" for a raw 0, otherwise the number followed by the "count" label.
        /// </summary>
        public String SetLPUnstable
        {
             get { return _SetLPUnstable; }
            set { _SetLPUnstable = value; }
        }
       
        /// <summary>
        /// Decodes a full buffer into every property, in the fixed order of the addresses below,
        /// and then raises one notification. Later steps read properties set earlier in the same
        /// call, so the order of the blocks matters.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty buffer returns at once. No property changes and no notification is
            // raised, so the view keeps showing the previous snapshot.
            if (data == null) return;
            if (data.Length == 0) return;
           

            // str is a scratch value reused by the settings blocks. sh is for values that can be
            // negative and us for unsigned ones. Signedness matters: the same bits 0xFFFF read as
            // the short -1 or as the ushort 65535.
            String str; short sh; ushort us;

           

            // Each bit of this word is one output. For example, us = 0x0005 sets OutputFan and
            // OutputComp1 and clears the other six flags.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            OutputFan = (us & 0x01) > 0;
            OutputLSV1 = (us & 0x02) > 0;
            OutputComp1 = (us & 0x04) > 0;
            OutputLSV2= (us & 0x08) > 0;
            OutputComp2 = (us & 0x10) > 0;
            OutputRH1 = (us & 0x20) > 0;
            OutputRH2 = (us & 0x40) > 0;
            OutputDH = (us & 0x80) > 0;
            // The second output word uses only its two lowest bits.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            OutputHH = (us & 0x01) > 0;
            OutputDoor = (us & 0x02) > 0;

            // Signed values scaled by 0.1: a raw 235 gives 23.5 and a raw -52 gives -5.2. Only the
            // numbers are stored here; the display strings are built at the end of Update.
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            CurTemp = sh * 0.1;
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            CurHumi = sh * 0.1;
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // The analog outputs are not scaled: a raw 40 is shown as "40%".
            AO1Output = string.Format("{0}%",sh);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            AO2Output = string.Format("{0}%", sh);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            AO3Output = string.Format("{0}%", sh);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            AO4Output = string.Format("{0}%", sh);
            // Addresses 220 and 221 hold the alternative AI1 and AI2 inputs, scaled the same way
            // as CurTemp.
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            CurAI1Temp =sh * 0.1;
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            CurAI2DefrostTemp = sh * 0.1;

            // A nonzero countdown shows label, count and seconds text, e.g. a raw 30 gives
            // "<label>: 30<sec>". A zero clears the text and hides it.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (us > 0)
            {
                ReminaTimePumpDown = string.Format("{0}: {1}{2}",Res2Str("remain_time_pump_down"),us,Res2Str("sec"));
                ShowRemainPumpDown = true;
            }
            else
            {
                ReminaTimePumpDown = string.Empty;
                ShowRemainPumpDown = false;
            }
            // Two countdowns share one display. The minutes value at address 238 takes precedence,
            // and address 239 (in seconds) is read only when 238 is zero.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (us > 0)
            {
                ReminaTimeDefrost = string.Format("{0}: {1}{2}",Res2Str("remain_time_to_defrost"), us, Res2Str("minute"));
                ShowRemainDefrost = true;
            }
            else
            {
                // Reached only when address 238 is zero. If 239 is also zero, the flag hides the
                // display and the text keeps whatever it held before.
                us = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
                if (us > 0)
                {
                    ReminaTimeDefrost = string.Format("{0}: {1}{2}",Res2Str("remain_time_stop_to_defrost"), us, Res2Str("sec"));
                    ShowRemainDefrost = true;
                }
                else
                {
                    ShowRemainDefrost = false;
                }
            }
            // Same precedence as the defrost pair: a nonzero stop-delay value at address 240 wins,
            // and address 241 is read only when 240 is zero.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            if (us > 0)
            {
                ReminaTimePower = string.Format("{0}: {1}{2}",Res2Str("remain_time_stop_delay"), us, Res2Str("sec"));
                ShowRemainPowerDelay = true;
            }
            else
            {
                us = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
                if (us > 0)
                {
                    ReminaTimePower = string.Format("{0}: {1}{2}",Res2Str("remain_time_outage_recovery"), us, Res2Str("sec"));
                    ShowRemainPowerDelay = true;
                }
                else
                {
                    ShowRemainPowerDelay = false;
                }
            }

            // Only bit 0 of this word is used.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            StateRemoteStop = (us & 0x01) > 0;

            // Six state bits in the low byte. For example, 0x0003 means StatePower and
            // StateCooling are set and the other four are clear.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            StatePower = (us & 0x01) > 0;
            StateCooling = (us & 0x02) > 0;
            StateHeating = (us & 0x04) > 0;
            StateHumi = (us & 0x08) > 0;
            StateDeHumi = (us & 0x10) > 0;
            StateDefrost = (us & 0x20) > 0;

            // Warnings use both bytes of this word. Bits 0x40 and 0x80 are not read, and 0x0100 to
            // 0x8000 map to the compressor and pressure warnings.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            WarnFan = (us & 0x01) > 0;
            WarnRP = (us & 0x02) > 0;
            WarnTempSensor = (us & 0x04) > 0;
            WarnHumiSensor = (us & 0x08) > 0;
            WarnTempSensorAI1Input = (us & 0x10) > 0;
            WarnDefrostSensorAI2Input = (us & 0x20) > 0;
            WarnComp1 = (us & 0x0100) > 0;
            WarnComp2 = (us & 0x0200) > 0;
            WarnLP1 = (us & 0x0400) > 0;
            WarnHP1 = (us & 0x0800) > 0;
            WarnLP2 = (us & 0x1000) > 0;
            WarnHP2 = (us & 0x2000) > 0;
            WarnLP1Unstable = (us & 0x4000) > 0;
            WarnLP2Unstable = (us & 0x8000) > 0;

            // The low byte of address 246 holds eight more warnings, one per bit from 0x01 to
            // 0x80.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            WarnINT1 = (us & 0x01) > 0;
            WarnINT2 = (us & 0x02) > 0;
            WarnOverHeatTC = (us & 0x04) > 0;
            WarnOverCoolTC = (us & 0x08) > 0;
            WarnLowTemp = (us & 0x10) > 0;
            WarnHighTemp = (us & 0x20) > 0;
            WarnLowHumi = (us & 0x40) > 0;
            WarnHighHumi = (us & 0x80) > 0;

            // Fourteen flags from bits 0x0001 to 0x2000. The 0x4000 and 0x8000 bits are not read.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            CPFANEOCR = (us & 0x01) > 0;
            CPCOMP1EOCR = (us & 0x02) > 0;
            CPLP1 = (us & 0x04) > 0;
            CPHP1 = (us & 0x08) > 0;
            CPINT1 = (us & 0x10) > 0;
            CPCOMP2EOCR = (us & 0x20) > 0;
            CPLP2 = (us & 0x40) > 0;
            CPHP2 = (us & 0x80) > 0;
            CPINT2 = (us & 0x0100) > 0;
            CPOverHeatTC = (us & 0x0200) > 0;
            CPOverCoolTC = (us & 0x0400) > 0;
            CPRP = (us & 0x0800) > 0;
            CPDoor = (us & 0x1000) > 0;
            CPRemoteStop = (us & 0x2000) > 0;

            // From here to address 263, each address gives one time text. A raw 0 shows as
            // "unused", and a raw 5 shows as "5" followed by the seconds label.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (us == 0) CPTimeFANEOCR = Res2Str("unused");
            else CPTimeFANEOCR = string.Format("{0}{1}",us,Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (us == 0) CPTimeCOMP1EOCR = Res2Str("unused");
            else CPTimeCOMP1EOCR = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (us == 0) CPTimeLP1 = Res2Str("unused");
            else CPTimeLP1 = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (us == 0) CPTimeHP1 = Res2Str("unused");
            else CPTimeHP1 = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (us == 0) CPTimeINT1 = Res2Str("unused");
            else CPTimeINT1 = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (us == 0) CPTimeCOMP2EOCR = Res2Str("unused");
            else CPTimeCOMP2EOCR = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (us == 0) CPTimeLP2 = Res2Str("unused");
            else CPTimeLP2 = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (us == 0) CPTimeHP2 = Res2Str("unused");
            else CPTimeHP2 = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            if (us == 0) CPTimeINT2 = Res2Str("unused");
            else CPTimeINT2 = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (us == 0) CPTimeOverHeatTC = Res2Str("unused");
            else CPTimeOverHeatTC = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (us == 0) CPTimeOverCoolTC = Res2Str("unused");
            else CPTimeOverCoolTC = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (us == 0) CPTimeRP = Res2Str("unused");
            else CPTimeRP = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (us == 0) CPTimeDoor = Res2Str("unused");
            else CPTimeDoor = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (us == 0) CPTimeRemoteStop = Res2Str("unused");
            else CPTimeRemoteStop = string.Format("{0}{1}", us, Res2Str("sec"));

            // Running hours are always formatted, so a raw 0 shows as "0" plus the hours text
            // rather than "unused".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            RunTimeFANEOCR = string.Format("{0}{1}", us, Res2Str("hours"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            RunTimeComp1 = string.Format("{0}{1}", us, Res2Str("hours"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            RunTimeComp2 = string.Format("{0}{1}", us, Res2Str("hours"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            RunTimeRH1 = string.Format("{0}{1}", us, Res2Str("hours"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            RunTimeRH2 = string.Format("{0}{1}", us, Res2Str("hours"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            RunTimeHH = string.Format("{0}{1}", us, Res2Str("hours"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            RunTimeDH = string.Format("{0}{1}", us, Res2Str("hours"));

            // These two flags must be decoded before the current-reading strings at the end of
            // Update, which branch on them.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            UseSensorAI1 = (us & 0x01) > 0;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            UseSensorAI2 = (us & 0x01) > 0;

            // Signed calibration offsets, scaled by 0.1 and shown with one decimal: a raw -15
            // gives "-1.5℃". The "F1" format uses the current culture's decimal separator.
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            CalAi1 = String.Format("{0:F1}℃", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            CalAi2 = String.Format("{0:F1}℃", sh * 0.1);

            // Each analog output has a mode word. A raw 0 selects the "fan_rate" text, and any
            // nonzero value selects "heating_prop".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            AOSet1 = us == 0 ? Res2Str("fan_rate") : Res2Str("heating_prop");
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            AOSet2 = us == 0 ? Res2Str("fan_rate") : Res2Str("heating_prop");
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            AOSet3 = us == 0 ? Res2Str("fan_rate") : Res2Str("heating_prop");
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            AOSet4 = us == 0 ? Res2Str("fan_rate") : Res2Str("heating_prop");
            // Output calibrations are signed, unscaled percentages, e.g. a raw -3 gives "-3%".
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            AOCal1 = String.Format("{0}%", sh);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            AOCal2 = String.Format("{0}%", sh);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            AOCal3 = String.Format("{0}%", sh);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            AOCal4 = String.Format("{0}%", sh);
            // The temperature and humidity calibrations are not at consecutive addresses (301 and
            // 305). Both are scaled by 0.1.
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            CalTemp = String.Format("{0:F1}℃", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            CalHumi = String.Format("{0:F1}%", sh * 0.1);

            // Setpoints and deviations are signed and scaled by 0.1. Temperatures get the ℃ sign
            // and humidity values get %, e.g. a raw 500 for SetHumi gives "50.0%".
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            SetTemp = String.Format("{0:F1}℃", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            SetHumi = String.Format("{0:F1}%", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            SetCoolDev = String.Format("{0:F1}℃", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            SetHeatDev = String.Format("{0:F1}℃", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            SetHumiDev = String.Format("{0:F1}%", sh * 0.1);
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            SetDeHumiDev = String.Format("{0:F1}%", sh * 0.1);
            // Read unsigned and unscaled, so a raw 80 gives "80%".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            SetFanProp = String.Format("{0}%", us);
            // Delay settings use 0 to mean "unused". Any other value is shown as that many
            // seconds.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            if (us == 0) SetReStartTime = Res2Str("unused");
            else SetReStartTime = string.Format("{0}{1}", us, Res2Str("sec"));
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            if (us == 0) SetStopDelay = Res2Str("unused");
            else SetStopDelay = string.Format("{0}{1}", us, Res2Str("sec"));
            // Three-way choice: 0 gives "manual", 1 gives "auto", and any other value gives
            // "mixing".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            if (us == 0) str = Res2Str("manual");
            else if (us == 1) str = Res2Str("auto");
            else str = Res2Str("mixing");
            SetAirBlowType = str;
            // The air-blow shift run and stop times are in minutes, unlike the seconds used by the
            // nearby delay settings. A raw 0 is "unused".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("minute"));
            SetAirBlowShiftRunTime = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("minute"));
            SetAirBlowShiftStopTime = str;
            // The pump-down and the following three delays are in seconds, with 0 shown as
            // "unused".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("sec"));
            SetPumpDown = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("sec"));
            SetCoolingDelay = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("sec"));
            SetHeatingDelay = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("sec"));
            SetCompDelay = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            if (us == 0) str = Res2Str("unused");
            else if (us == 1) str = Res2Str("step1_3");
            else if (us == 2) str = Res2Str("step2_3");
            SetCoolingStep = str;
            // 0, 1 and 2 select the "unused", "step1_3" and "step2_3" texts, and any larger value
            // gives "heating_prop".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            if (us == 0) str = Res2Str("unused");
            else if (us == 1) str = Res2Str("step1_3");
            else if (us == 2) str = Res2Str("step2_3");
            else str = Res2Str("heating_prop");
            SetHeatingStep = str;
            // The cooling shift has three choices (0, 1, anything else). The heating shift below
            // has only two: 0 gives "seq_shift" and any other value gives "integral_shift".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            if (us == 0) str = Res2Str("seq_shift");
            else if (us == 1) str = Res2Str("integral_shift");
            else str = Res2Str("simultaneous");
            SetCoolingShift = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            if (us == 0) str = Res2Str("seq_shift");
            else str = Res2Str("integral_shift");
            SetHeatingShift = str;
            // The humidification and dehumidification step settings act as on/off: 0 gives
            // "unused" and any nonzero value gives "used".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            if (us == 0) str = Res2Str("unused");
            else str = Res2Str("used");
            SetHumiStep = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            if (us == 0) str = Res2Str("unused");
            else str = Res2Str("used");
            SetDeHumiStep = str;
            // Defrost type: 0 gives "natural" and any other value gives "heater".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            if (us == 0) str = Res2Str("natural");
            else str = Res2Str("heater");
            SetDefrostType = str;
            // The defrost cycle (hours) and defrost time (minutes) have no "unused" case, so a raw
            // 0 shows as "0" with the unit text.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            str = string.Format("{0}{1}", us, Res2Str("hours"));
            SetDefrostCycle = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            str = string.Format("{0}{1}", us, Res2Str("minute"));
            SetDefrostTime = str;
            // The two post-defrost delays follow the seconds pattern, with 0 shown as "unused".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("sec"));
            SetDefrostAfterFanDelay = str;
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 341);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("sec"));
            SetDefrostAfterCoolingDelay = str;
            // Signed and scaled by 0.1. Exactly -451 shows as "unused"; any other value, even
            // -450, is formatted, which gives "-45.0℃".
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            if (sh == -451) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", sh * 0.1);
            SetDefrostStopTemp = str;
            // Defrost start mode: 0 gives "unused", 1 gives "cycle", and any other value gives
            // "comp_run_time".
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 343);
            if (us == 0) str = Res2Str("unused");
            else if (us == 1) str = Res2Str("cycle");
            else str = Res2Str("comp_run_time");
            SetDefrostSet = str;
            // Always formatted in hours, with no "unused" case.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            str = string.Format("{0}{1}", us, Res2Str("hours"));
            SetDefrostCompRumTime = str;
            // The two temperature alarm limits use the same -451 "unused" value as the defrost
            // stop temperature. Other values are scaled by 0.1, e.g. a raw 300 gives "30.0℃".
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            if (sh == -451) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", sh * 0.1);
            SetLowTempAlram = str;
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            if (sh == -451) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", sh * 0.1);
            SetHighTempAlram = str;
            // The humidity alarm limits treat -1 as "unused" instead of -451. Other values are
            // scaled by 0.1 and shown with %.
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            if (sh == -1) str = Res2Str("unused");
            else str = string.Format("{0:F1}%", sh * 0.1);
            SetLowHumiAlram = str;
            sh = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            if (sh == -1) str = Res2Str("unused");
            else str = string.Format("{0:F1}%", sh * 0.1);
            SetHighHumiAlram = str;
            // A raw 0 gives "unused". Any other value is shown with the "count" label, e.g. a raw
            // 3 gives "3" plus that text.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (us == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", us, Res2Str("count"));
            SetLPUnstable = str;


            // Must run after the reads at addresses 213 to 221 and 279 to 280, because it formats
            // values set earlier in this call. With AI1 selected, the temperature comes from
            // CurAI1Temp and humidity shows "unused".
            if (UseSensorAI1)
            {
                CurTempStr = string.Format("{0:F1}℃", CurAI1Temp);
                CurHumiStr = Res2Str("unused");
            }
            else
            {
                // Without AI1, the main temperature and humidity readings are shown with one
                // decimal, e.g. 23.5 gives "23.5℃".
                CurTempStr = string.Format("{0:F1}℃", CurTemp);
                CurHumiStr = string.Format("{0:F1}%", CurHumi);
            }
            // The defrost temperature is shown only when AI2 is selected; otherwise it shows the
            // "unused" text.
            CurDefrostTempStr = UseSensorAI2 ? string.Format("{0:F1}℃", CurAI2DefrostTemp) : Res2Str("unused");
            // A single notification after all writes. The setters raise none themselves, so
            // without this call a bound view would not pick up any of the new values.
            OnPropertyChanged("");
        }
        /// <summary>
        /// Resets the model before any buffer has been decoded and notifies the view once at the
        /// end.
        /// </summary>
        public void Init()
        {
            // All output flags are cleared, so the view shows every output as off.
            OutputFan = false;
            OutputLSV1 = false;
            OutputComp1 = false;
            OutputLSV2 = false;
            OutputComp2 = false;
            OutputRH1 = false;
            OutputRH2 = false;
            OutputDH = false;
            OutputHH = false;
            OutputDoor = false;
            // Numeric readings start at -999, not 0, so a real reading of 0.0 stays distinct from
            // the value set here.
            CurTemp = -999;
            CurHumi = -999;
            AO1Output = string.Empty;
            AO2Output = string.Empty;
            AO3Output = string.Empty;
            AO4Output = string.Empty;
            CurAI1Temp = -999;
            CurAI2DefrostTemp = -999;
            ReminaTimePumpDown = string.Empty;
            ReminaTimeDefrost = string.Empty;
            ReminaTimePower = string.Empty;
            StateRemoteStop = false;
            StatePower = false;
            StateCooling = false;
            StateHeating = false;
            StateHumi = false;
            StateDeHumi = false;
            StateDefrost = false;
            WarnFan = false;
            WarnRP = false;
            WarnTempSensor = false;
            WarnHumiSensor = false;
            WarnTempSensorAI1Input = false;
            WarnDefrostSensorAI2Input = false;
            WarnComp1 = false;
            WarnComp2 = false;
            WarnLP1 = false;
            WarnHP1 = false;
            WarnLP2 = false;
            WarnHP2 = false;
            WarnLP1Unstable = false;
            WarnLP2Unstable = false;
            WarnINT1 = false;
            WarnINT2 = false;
            WarnOverHeatTC = false;
            WarnOverCoolTC = false;
            WarnLowTemp = false;
            WarnHighTemp = false;
            WarnLowHumi = false;
            WarnHighHumi = false;
            CPFANEOCR = false;
            CPCOMP1EOCR = false;
            CPLP1 = false;
            CPHP1 = false;
            CPINT1 = false;
            CPCOMP2EOCR = false;
            CPLP2 = false;
            CPHP2 = false;
            CPINT2 = false;
            CPOverHeatTC = false;
            CPOverCoolTC = false;
            CPRP = false;
            CPDoor = false;
            CPRemoteStop = false;
            // Text properties are cleared to empty rather than to "unused", so nothing is shown
            // until Update fills them.
            CPTimeFANEOCR = string.Empty;
            CPTimeCOMP1EOCR = string.Empty;
            CPTimeLP1 = string.Empty;
            CPTimeHP1 = string.Empty;
            CPTimeINT1 = string.Empty;
            CPTimeCOMP2EOCR = string.Empty;
            CPTimeLP2 = string.Empty;
            CPTimeHP2 = string.Empty;
            CPTimeINT2 = string.Empty;
            CPTimeOverHeatTC = string.Empty;
            CPTimeOverCoolTC = string.Empty;
            CPTimeRP = string.Empty;
            CPTimeDoor = string.Empty;
            CPTimeRemoteStop = string.Empty;
            RunTimeFANEOCR = string.Empty;
            RunTimeComp1 = string.Empty;
            RunTimeComp2 = string.Empty;
            RunTimeRH1 = string.Empty;
            RunTimeRH2 = string.Empty;
            RunTimeHH = string.Empty;
            RunTimeDH = string.Empty;
            // Clearing both sensor-selection flags means the next Update uses the main temperature
            // and humidity readings unless the buffer selects AI1 or AI2.
            UseSensorAI1 = false;
            UseSensorAI2 = false;
            CalAi1 = string.Empty;
            CalAi2 = string.Empty;
            AOSet1 = string.Empty;
            AOSet2 = string.Empty;
            AOSet3 = string.Empty;
            AOSet4 = string.Empty;
            AOCal1 = string.Empty;
            AOCal2 = string.Empty;
            AOCal3 = string.Empty;
            AOCal4 = string.Empty;
            CalTemp = string.Empty;
            CalHumi = string.Empty;
            SetTemp = string.Empty;
            SetHumi = string.Empty;
            SetCoolDev = string.Empty;
            SetHeatDev = string.Empty;
            SetHumiDev = string.Empty;
            SetDeHumiDev = string.Empty;
            SetFanProp = string.Empty;
            SetReStartTime = string.Empty;
            SetStopDelay = string.Empty;
            SetAirBlowType = string.Empty;
            SetAirBlowShiftRunTime = string.Empty;
            SetAirBlowShiftStopTime = string.Empty;
            SetPumpDown = string.Empty;
            SetCoolingDelay = string.Empty;
            SetHeatingDelay = string.Empty;
            SetCompDelay = string.Empty;
            SetCoolingStep = string.Empty;
            SetHeatingStep = string.Empty;
            SetCoolingShift = string.Empty;
            SetHeatingShift = string.Empty;
            SetHumiStep = string.Empty;
            SetDeHumiStep = string.Empty;
            SetDefrostType = string.Empty;
            SetDefrostCycle = string.Empty;
            SetDefrostTime = string.Empty;
            SetDefrostAfterFanDelay = string.Empty;
            SetDefrostAfterCoolingDelay = string.Empty;
            SetDefrostStopTemp = string.Empty;
            SetDefrostSet = string.Empty;
            SetDefrostCompRumTime = string.Empty;
            SetLowTempAlram = string.Empty;
            SetHighTempAlram = string.Empty;
            SetLowHumiAlram = string.Empty;
            SetHighHumiAlram = string.Empty;
            SetLPUnstable = string.Empty;
            // Hides the pump-down countdown along with its cleared text.
            ShowRemainPumpDown = false;
            // One notification after all resets, for the same reason as at the end of Update.
            OnPropertyChanged("");
        }
    }
}
