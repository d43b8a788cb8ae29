/*
 * Creates every control of one detail view as a field-initialized instance and subscribes handlers
 * to the ones meant to be clicked. Instance field initializers run in textual order before the
 * BaseDetailView constructor body, so each control is non-null from the start of construction but
 * carries only default property values and no parent. ConnectLayoutEvents later hooks Click or
 * MouseUp handlers onto these exact instances. It must therefore run after any field has been
 * given its final control, and only once per view.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using XLanguage;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_V105.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        /// <summary>
        /// The fields are internal and not readonly, so any class in the assembly can read or
        /// replace a control. A replacement made after ConnectLayoutEvents has run gets none of the
        /// handlers attached there, because event subscriptions belong to the old instance.
        /// </summary>
        internal TextBlock txtDetailController = new TextBlock();
        /// <summary>
        /// This image gets no handler in ConnectLayoutEvents. Image raises no Click event, so any
        /// input on it would have to come from mouse events, as with imgForcedDefrost and imgPower.
        /// </summary>
        internal System.Windows.Controls.Image imgNightMode = new System.Windows.Controls.Image();
        /// <summary>
        /// The four Border fields run cooling, heating, humidify, dehumidify, with the cooling one
        /// under the spelling bdCooing. A Border holds at most one child, and none of these four is
        /// subscribed to any event here.
        /// </summary>
        internal Border bdCooing = new Border();
        internal Border bdHeating = new Border();
        internal Border bdHumid = new Border();
        internal Border bdDehumid = new Border();
        /// <summary>
        /// imgForcedDefrost and imgPower are the only controls other than Buttons that
        /// ConnectLayoutEvents wires, and both use MouseUp rather than Click.
        /// </summary>
        internal System.Windows.Controls.Image imgForcedDefrost = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgPower = new System.Windows.Controls.Image();
        /// <summary>
        /// realtimePlotter and the four objects after it come from DynamicDataDisplay. A
        /// HorizontalDateTimeAxis places DateTime values along the x axis, while Header,
        /// VerticalAxisTitle and HorizontalAxisTitle are plotter children for a title and two axis
        /// captions. Building them as separate fields does not by itself join them to
        /// realtimePlotter.
        /// </summary>
        internal ChartPlotter realtimePlotter = new ChartPlotter();
        internal HorizontalDateTimeAxis dateAxis = new HorizontalDateTimeAxis();
        internal Header plotterHeader1 = new Header();
        internal VerticalAxisTitle plotterUnit1 = new VerticalAxisTitle();
        internal HorizontalAxisTitle plotterXAxisTitle1 = new HorizontalAxisTitle();
        /// <summary>
        /// These three status TextBlocks have no paired Button and no handler. The name
        /// txtHaronStop is spelled differently from btnSetupHalonAlarm and txtSetupHalonAlarm, so a
        /// text search for one spelling will not find the other.
        /// </summary>
        internal TextBlock txtHaronStop = new TextBlock();
        internal TextBlock txtRemoteStop = new TextBlock();
        internal TextBlock txtOutageRecovery = new TextBlock();
        /// <summary>
        /// From here to the AI range pair near the end, almost every Button is followed by a
        /// TextBlock with the same suffix, such as btnSetupTemper with txtSetupTemper.
        /// ConnectLayoutEvents wires only the Button. A new pair therefore needs its Button
        /// subscribed there too, or clicking it does nothing.
        /// </summary>
        internal Button btnSetupTemper = new Button();
        internal TextBlock txtSetupTemper = new TextBlock();
        internal Button btnSetupHumid = new Button();
        internal TextBlock txtSetupHumid = new TextBlock();
        internal Button btnSetupCO2 = new Button();
        internal TextBlock txtSetupCO2 = new TextBlock();
        /// <summary>
        /// The three fan pairs share the FanPropSetup prefix, and their handlers reuse each button
        /// name plus _Click, so each name maps one to one onto its handler.
        /// </summary>
        internal Button btnFanPropSetupMode = new Button();
        internal TextBlock txtFanPropSetupMode = new TextBlock();
        internal Button btnFanPropSetupRunMin = new Button();
        internal TextBlock txtFanPropSetupRunMin = new TextBlock();
        internal Button btnFanPropSetupRunMax = new Button();
        internal TextBlock txtFanPropSetupRunMax = new TextBlock();
        /// <summary>
        /// These five deviation pairs cover cooling, heating, humidify, dehumidify and CO2. Each
        /// has its own handler, so changing one leaves the other four untouched.
        /// </summary>
        internal Button btnSetupCoolingDeviation = new Button();
        internal TextBlock txtSetupCoolingDeviation = new TextBlock();
        internal Button btnSetupHeatingDeviation = new Button();
        internal TextBlock txtSetupHeatingDeviation = new TextBlock();
        internal Button btnSetupHumidifyDeviation = new Button();
        internal TextBlock txtSetupHumidifyDeviation = new TextBlock();
        internal Button btnSetupDehumidifyDeviation = new Button();
        internal TextBlock txtSetupDehumidifyDeviation = new TextBlock();
        internal Button btnSetupCO2Deviation = new Button();
        internal TextBlock txtSetupCO2Deviation = new TextBlock();
        /// <summary>
        /// Four damper pairs, named OA, EA, RA and SA. Each is wired to a separate handler of the
        /// same stem.
        /// </summary>
        internal Button btnSetupOADamper = new Button();
        internal TextBlock txtSetupOADamper = new TextBlock();
        internal Button btnSetupEADamper = new Button();
        internal TextBlock txtSetupEADamper = new TextBlock();
        internal Button btnSetupRADamper = new Button();
        internal TextBlock txtSetupRADamper = new TextBlock();
        internal Button btnSetupSADamper = new Button();
        internal TextBlock txtSetupSADamper = new TextBlock();
        /// <summary>
        /// The defrost pairs all start with btnDefrostSetup or txtDefrostSetup. The last pair
        /// breaks the naming pattern, as the next note shows.
        /// </summary>
        internal Button btnDefrostSetupMode = new Button();
        internal TextBlock txtDefrostSetupMode = new TextBlock();
        internal Button btnDefrostSetupOperation = new Button();
        internal TextBlock txtDefrostSetupOperation = new TextBlock();
        internal Button btnDefrostSetupCycle = new Button();
        internal TextBlock txtDefrostSetupCycle = new TextBlock();
        internal Button btnDefrostSetupTime = new Button();
        internal TextBlock txtDefrostSetupTime = new TextBlock();
        internal Button btnDefrostSetupAirBlowDelay = new Button();
        internal TextBlock txtDefrostSetupAirBlowDelay = new TextBlock();
        internal Button btnDefrostSetupCoolingDelay = new Button();
        internal TextBlock txtDefrostSetupCoolingDelay = new TextBlock();
        internal Button btnDefrostSetupAlarmDelay = new Button();
        internal TextBlock txtDefrostSetupAlarmDelay = new TextBlock();
        /// <summary>
        /// This Button ends in DefrostStartTemper, but its TextBlock ends in DefrostStart. Code
        /// that pairs controls by matching suffixes would not link these two.
        /// </summary>
        internal Button btnDefrostSetupDefrostStartTemper = new Button();
        internal TextBlock txtDefrostSetupDefrostStart = new TextBlock();
        /// <summary>
        /// Three lamp pairs whose handlers keep the Button name plus _Click.
        /// </summary>
        internal Button btnLampControl = new Button();
        internal TextBlock txtLampControl = new TextBlock();
        internal Button btnLampCycle = new Button();
        internal TextBlock txtLampCycle = new TextBlock();
        internal Button btnLampOn = new Button();
        internal TextBlock txtLampOn = new TextBlock();
        /// <summary>
        /// Three humidifier-output pairs for type, time and cycle, each wired to a handler of the
        /// same stem.
        /// </summary>
        internal Button btnSetupHumidOutputType = new Button();
        internal TextBlock txtSetupHumidOutputType = new TextBlock();
        internal Button btnSetupHumidOutputTime = new Button();
        internal TextBlock txtSetupHumidOutputTime = new TextBlock();
        internal Button btnSetupHumidOutputCycle = new Button();
        internal TextBlock txtSetupHumidOutputCycle = new TextBlock();
        /// <summary>
        /// The schedule group does not follow the usual naming. btnScheduleUse is wired to
        /// btnScheduleSetupUse_Click, and btnScheduleSetup has no TextBlock partner and is wired to
        /// btnSetting_Schedule_Click. Searching for a handler by its Button's name will therefore
        /// miss both.
        /// </summary>
        internal Button btnScheduleUse = new Button();
        internal TextBlock txtScheduleUse = new TextBlock();
        internal Button btnScheduleStep = new Button();
        internal TextBlock txtScheduleStep = new TextBlock();
        internal Button btnScheduleSetup = new Button();
        /// <summary>
        /// Power-return and delay pairs follow. Each is wired to a handler named after its Button,
        /// except the compressor restart delay further down.
        /// </summary>
        internal Button btnSetupPowerReturn = new Button();
        internal TextBlock txtSetupPowerReturn = new TextBlock();
        internal Button btnSetupStopDelay = new Button();
        internal TextBlock txtSetupStopDelay = new TextBlock();
        internal Button btnSetupCoolingDelay = new Button();
        internal TextBlock txtSetupCoolingDelay = new TextBlock();
        internal Button btnSetupHeatingDelay = new Button();
        internal TextBlock txtSetupHeatingDelay = new TextBlock();
        internal Button btnSetupHumidDelay = new Button();
        internal TextBlock txtSetupHumidDelay = new TextBlock();
        internal Button btnSetupPumpDown = new Button();
        internal TextBlock txtSetupPumpDown = new TextBlock();
        internal Button btnSetupDeHumidStopTemp = new Button();
        internal TextBlock txtSetupDeHumidStopTemp = new TextBlock();
        /// <summary>
        /// btnSetupCompRestartDelay is wired to a handler spelled btnSetupCompRestartDealy_Click.
        /// Any rename must keep the field and that handler name in step with ConnectLayoutEvents,
        /// or the build fails.
        /// </summary>
        internal Button btnSetupCompRestartDelay = new Button();
        internal TextBlock txtSetupCompRestartDelay = new TextBlock();
        /// <summary>
        /// Step and alternation pairs for cooling, heating and dehumidify. The humidify step and
        /// alternation pairs come a few lines later, after the humidifier type.
        /// </summary>
        internal Button btnSetupCoolingStep = new Button();
        internal TextBlock txtSetupCoolingStep = new TextBlock();
        internal Button btnSetupHeatingStep = new Button();
        internal TextBlock txtSetupHeatingStep = new TextBlock();
        internal Button btnSetupCoolingAlternation = new Button();
        internal TextBlock txtSetupCoolingAlternation = new TextBlock();
        internal Button btnSetupHeatingAlternation = new Button();
        internal TextBlock txtSetupHeatingAlternation = new TextBlock();
        internal Button btnSetupDehumidAlternation = new Button();
        internal TextBlock txtSetupDehumidAlternation = new TextBlock();
        /// <summary>
        /// The DO18 output, air-blow mode and humidifier type pairs are ordinary Button–TextBlock
        /// pairs, each with its own handler.
        /// </summary>
        internal Button btnSetupDO18Output = new Button();
        internal TextBlock txtSetupDO18Output = new TextBlock();
        internal Button btnSetupAirBlowOPMode = new Button();
        internal TextBlock txtSetupAirBlowOPMode = new TextBlock();
        internal Button btnSetupHumidifierType = new Button();
        internal TextBlock txtSetupHumidifierType = new TextBlock();
        internal Button btnSetupHumidStep = new Button();
        internal TextBlock txtSetupHumidStep = new TextBlock();
        internal Button btnSetupHumidAlternation = new Button();
        internal TextBlock txtSetupHumidAlternation = new TextBlock();
        internal Button btnSetupCoolingHumid = new Button();
        internal TextBlock txtSetupCoolingHumid = new TextBlock();
        /// <summary>
        /// Three electrode pairs. DranCount is the spelling used by the Button, the TextBlock and
        /// the handler alike, so all three agree.
        /// </summary>
        internal Button btnSetupElectrodeVolt = new Button();
        internal TextBlock txtSetupElectrodeVolt = new TextBlock();
        internal Button btnSetupElectrodeCapacity = new Button();
        internal TextBlock txtSetupElectrodeCapacity = new TextBlock();
        internal Button btnSetupElectrodeDranCount = new Button();
        internal TextBlock txtSetupElectrodeDranCount = new TextBlock();
        /// <summary>
        /// The alarm pairs run from here to the high-humidity alarm. The first compressor alarm is
        /// named btnSetupCompAlarm with no digit, while the next two carry 2 and 3.
        /// </summary>
        internal Button btnSetupSFAlarm = new Button();
        internal TextBlock txtSetupSFAlarm = new TextBlock();
        internal Button btnSetupRFAlarm = new Button();
        internal TextBlock txtSetupRFAlarm = new TextBlock();
        internal Button btnSetupCompAlarm = new Button();
        internal TextBlock txtSetupCompAlarm = new TextBlock();
        internal Button btnSetupComp2Alarm = new Button();
        internal TextBlock txtSetupComp2Alarm = new TextBlock();
        internal Button btnSetupComp3Alarm = new Button();
        internal TextBlock txtSetupComp3Alarm = new TextBlock();
        internal Button btnSetupLampAlarm = new Button();
        internal TextBlock txtSetupLampAlarm = new TextBlock();
        internal Button btnSetupHeatingAlarm = new Button();
        internal TextBlock txtSetupHeatingAlarm = new TextBlock();
        internal Button btnSetupHumidAlarm = new Button();
        internal TextBlock txtSetupHumidAlarm = new TextBlock();
        internal Button btnSetupLeakAlarm = new Button();
        internal TextBlock txtSetupLeakAlarm = new TextBlock();
        internal Button btnSetupDPAlarm = new Button();
        internal TextBlock txtSetupDPAlarm = new TextBlock();
        internal Button btnSetupHalonAlarm = new Button();
        internal TextBlock txtSetupHalonAlarm = new TextBlock();
        internal Button btnSetupWaterLevel1Alarm = new Button();
        internal TextBlock txtSetupWaterLevel1Alarm = new TextBlock();
        internal Button btnSetupWaterLevel2Alarm = new Button();
        internal TextBlock txtSetupWaterLevel2Alarm = new TextBlock();
        internal Button btnSetupRemoteAlarm = new Button();
        internal TextBlock txtSetupRemoteAlarm = new TextBlock();
        internal Button btnSetupLowTempAlarm = new Button();
        internal TextBlock txtSetupLowTempAlarm = new TextBlock();
        internal Button btnSetupHighTempAlarm = new Button();
        internal TextBlock txtSetupHighTempAlarm = new TextBlock();
        /// <summary>
        /// This field starts with a lowercase l after Setup. C# identifiers are case-sensitive, so
        /// the field and its handler must be referred to exactly as btnSetuplowHumidAlarm and
        /// btnSetuplowHumidAlarm_Click.
        /// </summary>
        internal Button btnSetuplowHumidAlarm = new Button();
        internal TextBlock txtSetuplowHumidAlarm = new TextBlock();
        internal Button btnSetupHighHumidAlarm = new Button();
        internal TextBlock txtSetupHighHumidAlarm = new TextBlock();
        /// <summary>
        /// Four record-limit pairs, upper and lower, for temperature and humidity, each with its
        /// own handler.
        /// </summary>
        internal Button btnSetupRecordTempUpperLimit = new Button();
        internal TextBlock txtSetupRecordTempUpperLimit = new TextBlock();
        internal Button btnSetupRecordTempLowerLimit = new Button();
        internal TextBlock txtSetupRecordTempLowerLimit = new TextBlock();
        internal Button btnSetupRecordHumidUpperLimit = new Button();
        internal TextBlock txtSetupRecordHumidUpperLimit = new TextBlock();
        internal Button btnSetupRecordHumidLowerLimit = new Button();
        internal TextBlock txtSetupRecordHumidLowerLimit = new TextBlock();
        /// <summary>
        /// The correction pairs cover the main, outdoor, exhaust and mix temperature and humidity,
        /// then CO2, defrost temperature and three monitoring channels. That makes thirteen
        /// separate handlers.
        /// </summary>
        internal Button btnSetupTempCorrection = new Button();
        internal TextBlock txtSetupTempCorrection = new TextBlock();
        internal Button btnSetupHumidCorrection = new Button();
        internal TextBlock txtSetupHumidCorrection = new TextBlock();
        internal Button btnSetupOutdoorTempCorrection = new Button();
        internal TextBlock txtSetupOutdoorTempCorrection = new TextBlock();
        internal Button btnSetupOutdoorHumidCorrection = new Button();
        internal TextBlock txtSetupOutdoorHumidCorrection = new TextBlock();
        internal Button btnSetupExhaustTempCorrection = new Button();
        internal TextBlock txtSetupExhaustTempCorrection = new TextBlock();
        internal Button btnSetupExhaustHumidCorrection = new Button();
        internal TextBlock txtSetupExhaustHumidCorrection = new TextBlock();
        internal Button btnSetupMixTempCorrection = new Button();
        internal TextBlock txtSetupMixTempCorrection = new TextBlock();
        internal Button btnSetupMixHumidCorrection = new Button();
        internal TextBlock txtSetupMixHumidCorrection = new TextBlock();
        internal Button btnSetupCO2Correction = new Button();
        internal TextBlock txtSetupCO2Correction = new TextBlock();
        internal Button btnSetupDefrostTemperCorrection = new Button();
        internal TextBlock txtSetupDefrostTemperCorrection = new TextBlock();
        internal Button btnSetupMonitoring1Correction = new Button();
        internal TextBlock txtSetupMonitoring1Correction = new TextBlock();
        internal Button btnSetupMonitoring2Correction = new Button();
        internal TextBlock txtSetupMonitoring2Correction = new TextBlock();
        internal Button btnSetupMonitoring3Correction = new Button();
        internal TextBlock txtSetupMonitoring3Correction = new TextBlock();
        /// <summary>
        /// Sensor-selection pairs for outdoor, exhaust, mix, AI4, three monitoring channels and the
        /// control sensor, each with its own handler.
        /// </summary>
        internal Button btnSetupOutdoorSensor = new Button();
        internal TextBlock txtSetupOutdoorSensor = new TextBlock();
        internal Button btnSetupExhaustSensor = new Button();
        internal TextBlock txtSetupExhaustSensor = new TextBlock();
        internal Button btnSetupMixSensor = new Button();
        internal TextBlock txtSetupMixSensor = new TextBlock();
        internal Button btnSetupAI4Sensor = new Button();
        internal TextBlock txtSetupAI4Sensor = new TextBlock();
        internal Button btnSetupMonitoring1Sensor = new Button();
        internal TextBlock txtSetupMonitoring1Sensor = new TextBlock();
        internal Button btnSetupMonitoring2Sensor = new Button();
        internal TextBlock txtSetupMonitoring2Sensor = new TextBlock();
        internal Button btnSetupMonitoring3Sensor = new Button();
        internal TextBlock txtSetupMonitoring3Sensor = new TextBlock();
        internal Button btnSetupControlsensor = new Button();
        internal TextBlock txtSetupControlsensor = new TextBlock();
        /// <summary>
        /// Output pairs for AO1 to AO4, followed by correction pairs for the same four. These are
        /// separate from the plain txtAO1–txtAO4 readouts further down, which have no button.
        /// </summary>
        internal Button btnSetupAO1Output = new Button();
        internal TextBlock txtSetupAO1Output = new TextBlock();
        internal Button btnSetupAO2Output = new Button();
        internal TextBlock txtSetupAO2Output = new TextBlock();
        internal Button btnSetupAO3Output = new Button();
        internal TextBlock txtSetupAO3Output = new TextBlock();
        internal Button btnSetupAO4Output = new Button();
        internal TextBlock txtSetupAO4Output = new TextBlock();
        internal Button btnSetupAO1Correction = new Button();
        internal TextBlock txtSetupAO1Correction = new TextBlock();
        internal Button btnSetupAO2Correction = new Button();
        internal TextBlock txtSetupAO2Correction = new TextBlock();
        internal Button btnSetupAO3Correction = new Button();
        internal TextBlock txtSetupAO3Correction = new TextBlock();
        internal Button btnSetupAO4Correction = new Button();
        internal TextBlock txtSetupAO4Correction = new TextBlock();
        /// <summary>
        /// The CO2 proportional minimum and maximum pairs and the two AI range CO2 limit pairs
        /// close the run of wired Buttons.
        /// </summary>
        internal Button btnSetupCO2PropMin = new Button();
        internal TextBlock txtSetupCO2PropMin = new TextBlock();
        internal Button btnSetupCO2PropMax = new Button();
        internal TextBlock txtSetupCO2PropMax = new TextBlock();
        internal Button btnAIRangeSetupCO2LowerLimit = new Button();
        internal TextBlock txtAIRangeSetupCO2LowerLimit = new TextBlock();
        internal Button btnAIRangeSetupCO2UpperLimit = new Button();
        internal TextBlock txtAIRangeSetupCO2UpperLimit = new TextBlock();
        /// <summary>
        /// Each RowDefinition sizes one row of a Grid, and WPF allows it in only one Grid's
        /// RowDefinitions collection at a time. These four hold no content of their own and are not
        /// linked to the readouts below by anything in this class.
        /// </summary>
        internal RowDefinition rdeDefrostTemper = new RowDefinition();
        internal RowDefinition rdefOA = new RowDefinition();
        internal RowDefinition rdefEA = new RowDefinition();
        internal RowDefinition rdefMA = new RowDefinition();
        /// <summary>
        /// The readout TextBlocks from here on have no paired Button and no handler. They come
        /// mostly as reading and setpoint pairs, or temperature and humidity pairs, for the indoor,
        /// defrost, outdoor, exhaust and mixed points.
        /// </summary>
        internal TextBlock curTemper = new TextBlock();
        internal TextBlock curSetTemper = new TextBlock();
        internal TextBlock curHumid = new TextBlock();
        internal TextBlock curSetHumid = new TextBlock();
        internal TextBlock curCO2 = new TextBlock();
        internal TextBlock curSetCO2 = new TextBlock();
        internal TextBlock curDefrostTemper = new TextBlock();
        internal TextBlock curDefrostTemperSet = new TextBlock();
        internal TextBlock curOutdoorTemper = new TextBlock();
        internal TextBlock curOutdoorHumi = new TextBlock();
        internal TextBlock curExhaustTemper = new TextBlock();
        internal TextBlock curExhaustHumi = new TextBlock();
        internal TextBlock curMixedTemper = new TextBlock();
        internal TextBlock curMixedHumi = new TextBlock();
        /// <summary>
        /// Twenty output images and one TextBlock, none wired in ConnectLayoutEvents. They only
        /// display something, unless handlers are attached to them somewhere else.
        /// </summary>
        internal System.Windows.Controls.Image imgOutputSupplyFan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputReturnFan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputSol1 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputComp1 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputSol2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputComp2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputSol3 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputComp3 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputLamp = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputDefrost = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputRH1 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputRH2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputRH3 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputRH4 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputCO2Fan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputHH1 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputHH2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputWaterLeak = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputWaterSupply = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgOutputAlarm = new System.Windows.Controls.Image();
        internal TextBlock txtVariable = new TextBlock();
        /// <summary>
        /// The warning images parallel several output images by name, such as imgWarnComp1 and
        /// imgOutputComp1, but they are distinct instances. Changing one does not affect the other.
        /// None of them gets a handler here.
        /// </summary>
        internal System.Windows.Controls.Image imgWarnSupplyFan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnReturnFan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnCO2Sensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnNeedWater = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnOverCurent = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI1 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI3 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI4 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI5 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI6 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnComp1 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnComp2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnComp3 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnLamp = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnHeating = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnHumidify = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnWaterLeak = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnWaterLevelSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnDran = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnLowTemper = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnHighTemper = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnLowHumi = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnHighHumi = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnWaterSupply = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnDifferentailPressure = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnOutdoorTemperSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnOutdoorHumiSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnExhaustTemperSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnExhaustHumiSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMixedTemperSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMixedHumiSensor = new System.Windows.Controls.Image();
        /// <summary>
        /// Four AO readouts and three monitoring readouts. They are plain TextBlocks, apart from
        /// the AO output and correction Buttons above.
        /// </summary>
        internal TextBlock txtAO1 = new TextBlock();
        internal TextBlock txtAO2 = new TextBlock();
        internal TextBlock txtAO3 = new TextBlock();
        internal TextBlock txtAO4 = new TextBlock();
        internal TextBlock txtMonitoring1 = new TextBlock();
        internal TextBlock txtMonitoring2 = new TextBlock();
        internal TextBlock txtMonitoring3 = new TextBlock();
        /// <summary>
        /// Defrost time and three schedule readouts. None of them gets a handler here.
        /// </summary>
        internal TextBlock txtDefrostTime = new TextBlock();
        internal TextBlock txtScheduleCurrentStep = new TextBlock();
        internal TextBlock txtScheduleSetTime = new TextBlock();
        internal TextBlock txtScheduleRemainTime = new TextBlock();
        /// <summary>
        /// These fourteen TextBlocks share the CP prefix and cover most of the alarm subjects from
        /// the Button list above. They are not wired to anything here.
        /// </summary>
        internal TextBlock txtCPSF = new TextBlock();
        internal TextBlock txtCPRF = new TextBlock();
        internal TextBlock txtCPComp1 = new TextBlock();
        internal TextBlock txtCPComp2 = new TextBlock();
        internal TextBlock txtCPComp3 = new TextBlock();
        internal TextBlock txtCPLamp = new TextBlock();
        internal TextBlock txtCPRH = new TextBlock();
        internal TextBlock txtCPHH = new TextBlock();
        internal TextBlock txtCPWaterLeak = new TextBlock();
        internal TextBlock txtCPDP = new TextBlock();
        internal TextBlock txtCPHalon = new TextBlock();
        internal TextBlock txtCPRemote = new TextBlock();
        internal TextBlock txtCPWaterLevel1 = new TextBlock();
        internal TextBlock txtCPWaterLevel2 = new TextBlock();
        /// <summary>
        /// The accumulated-time readouts cover three compressors, a CO2 fan, two humidifiers and
        /// four heaters, and none is wired to any handler.
        /// </summary>
        internal TextBlock txtComp1AccumTime = new TextBlock();
        internal TextBlock txtComp2AccumTime = new TextBlock();
        internal TextBlock txtComp3AccumTime = new TextBlock();
        internal TextBlock txtCO2FanAccumTime = new TextBlock();
        internal TextBlock txtHumi1AccumTime = new TextBlock();
        internal TextBlock txtHumi2AccumTime = new TextBlock();
        internal TextBlock txtHeating1AccumTime = new TextBlock();
        internal TextBlock txtHeating2AccumTime = new TextBlock();
        internal TextBlock txtHeating3AccumTime = new TextBlock();
        internal TextBlock txtHeating4AccumTime = new TextBlock();

        /// <summary>
        /// Subscribes one handler to each control meant for input: Click on every Button field
        /// declared above and MouseUp on the two images. The += operator adds a handler without
        /// checking for an earlier subscription, so a second call attaches every handler twice and
        /// each click then runs its handler twice. Any field replaced after this call keeps none of
        /// these subscriptions.
        /// </summary>
        private void ConnectLayoutEvents()
        {
            // Image has no Click event, so MouseUp stands in for it. UIElement.MouseUp fires for
            // any mouse button released over the element, including a release after pressing
            // elsewhere. Any narrowing to one button would have to happen inside the handler.
            imgForcedDefrost.MouseUp += imgForcedDefrost_MouseUp;
            imgPower.MouseUp += imgPower_MouseUp;
            // The Button subscriptions follow the order in which the fields are declared. Most
            // pass a handler named after the Button plus _Click, which makes a missing or misnamed
            // handler a compile error rather than a silent failure.
            btnSetupTemper.Click += btnSetupTemper_Click;
            btnSetupHumid.Click += btnSetupHumid_Click;
            btnSetupCO2.Click += btnSetupCO2_Click;
            btnFanPropSetupMode.Click += btnFanPropSetupMode_Click;
            btnFanPropSetupRunMin.Click += btnFanPropSetupRunMin_Click;
            btnFanPropSetupRunMax.Click += btnFanPropSetupRunMax_Click;
            btnSetupCoolingDeviation.Click += btnSetupCoolingDeviation_Click;
            btnSetupHeatingDeviation.Click += btnSetupHeatingDeviation_Click;
            btnSetupHumidifyDeviation.Click += btnSetupHumidifyDeviation_Click;
            btnSetupDehumidifyDeviation.Click += btnSetupDehumidifyDeviation_Click;
            btnSetupCO2Deviation.Click += btnSetupCO2Deviation_Click;
            btnSetupOADamper.Click += btnSetupOADamper_Click;
            btnSetupEADamper.Click += btnSetupEADamper_Click;
            btnSetupRADamper.Click += btnSetupRADamper_Click;
            btnSetupSADamper.Click += btnSetupSADamper_Click;
            btnDefrostSetupMode.Click += btnDefrostSetupMode_Click;
            btnDefrostSetupOperation.Click += btnDefrostSetupOperation_Click;
            btnDefrostSetupCycle.Click += btnDefrostSetupCycle_Click;
            btnDefrostSetupTime.Click += btnDefrostSetupTime_Click;
            btnDefrostSetupAirBlowDelay.Click += btnDefrostSetupAirBlowDelay_Click;
            btnDefrostSetupCoolingDelay.Click += btnDefrostSetupCoolingDelay_Click;
            btnDefrostSetupAlarmDelay.Click += btnDefrostSetupAlarmDelay_Click;
            btnDefrostSetupDefrostStartTemper.Click += btnDefrostSetupDefrostStartTemper_Click;
            btnLampControl.Click += btnLampControl_Click;
            btnLampCycle.Click += btnLampCycle_Click;
            btnLampOn.Click += btnLampOn_Click;
            btnSetupHumidOutputType.Click += btnSetupHumidOutputType_Click;
            btnSetupHumidOutputTime.Click += btnSetupHumidOutputTime_Click;
            btnSetupHumidOutputCycle.Click += btnSetupHumidOutputCycle_Click;
            // Two of the subscriptions that break the Button-name pattern: btnScheduleUse goes to
            // btnScheduleSetupUse_Click, and btnScheduleSetup goes to btnSetting_Schedule_Click.
            btnScheduleUse.Click += btnScheduleSetupUse_Click;
            btnScheduleStep.Click += btnScheduleStep_Click;
            btnScheduleSetup.Click += btnSetting_Schedule_Click;
            btnSetupPowerReturn.Click += btnSetupPowerReturn_Click;
            btnSetupStopDelay.Click += btnSetupStopDelay_Click;
            btnSetupCoolingDelay.Click += btnSetupCoolingDelay_Click;
            btnSetupHeatingDelay.Click += btnSetupHeatingDelay_Click;
            btnSetupHumidDelay.Click += btnSetupHumidDelay_Click;
            btnSetupPumpDown.Click += btnSetupPumpDown_Click;
            btnSetupDeHumidStopTemp.Click += btnSetupDeHumidStopTemp_Click;
            // The handler is spelled Dealy here, unlike its Button, so a rename of either must be
            // matched by hand on this line.
            btnSetupCompRestartDelay.Click += btnSetupCompRestartDealy_Click;
            btnSetupCoolingStep.Click += btnSetupCoolingStep_Click;
            btnSetupHeatingStep.Click += btnSetupHeatingStep_Click;
            btnSetupCoolingAlternation.Click += btnSetupCoolingAlternation_Click;
            btnSetupHeatingAlternation.Click += btnSetupHeatingAlternation_Click;
            btnSetupDehumidAlternation.Click += btnSetupDehumidAlternation_Click;
            btnSetupDO18Output.Click += btnSetupDO18Output_Click;
            btnSetupAirBlowOPMode.Click += btnSetupAirBlowOPMode_Click;
            btnSetupHumidifierType.Click += btnSetupHumidifierType_Click;
            btnSetupHumidStep.Click += btnSetupHumidStep_Click;
            btnSetupHumidAlternation.Click += btnSetupHumidAlternation_Click;
            btnSetupCoolingHumid.Click += btnSetupCoolingHumid_Click;
            btnSetupElectrodeVolt.Click += btnSetupElectrodeVolt_Click;
            btnSetupElectrodeCapacity.Click += btnSetupElectrodeCapacity_Click;
            btnSetupElectrodeDranCount.Click += btnSetupElectrodeDranCount_Click;
            // The alarm Buttons are wired in their declaration order, with btnSetuplowHumidAlarm
            // keeping its lowercase spelling in both the field and the handler.
            btnSetupSFAlarm.Click += btnSetupSFAlarm_Click;
            btnSetupRFAlarm.Click += btnSetupRFAlarm_Click;
            btnSetupCompAlarm.Click += btnSetupCompAlarm_Click;
            btnSetupComp2Alarm.Click += btnSetupComp2Alarm_Click;
            btnSetupComp3Alarm.Click += btnSetupComp3Alarm_Click;
            btnSetupLampAlarm.Click += btnSetupLampAlarm_Click;
            btnSetupHeatingAlarm.Click += btnSetupHeatingAlarm_Click;
            btnSetupHumidAlarm.Click += btnSetupHumidAlarm_Click;
            btnSetupLeakAlarm.Click += btnSetupLeakAlarm_Click;
            btnSetupDPAlarm.Click += btnSetupDPAlarm_Click;
            btnSetupHalonAlarm.Click += btnSetupHalonAlarm_Click;
            btnSetupWaterLevel1Alarm.Click += btnSetupWaterLevel1Alarm_Click;
            btnSetupWaterLevel2Alarm.Click += btnSetupWaterLevel2Alarm_Click;
            btnSetupRemoteAlarm.Click += btnSetupRemoteAlarm_Click;
            btnSetupLowTempAlarm.Click += btnSetupLowTempAlarm_Click;
            btnSetupHighTempAlarm.Click += btnSetupHighTempAlarm_Click;
            btnSetuplowHumidAlarm.Click += btnSetuplowHumidAlarm_Click;
            btnSetupHighHumidAlarm.Click += btnSetupHighHumidAlarm_Click;
            btnSetupRecordTempUpperLimit.Click += btnSetupRecordTempUpperLimit_Click;
            btnSetupRecordTempLowerLimit.Click += btnSetupRecordTempLowerLimit_Click;
            btnSetupRecordHumidUpperLimit.Click += btnSetupRecordHumidUpperLimit_Click;
            btnSetupRecordHumidLowerLimit.Click += btnSetupRecordHumidLowerLimit_Click;
            btnSetupTempCorrection.Click += btnSetupTempCorrection_Click;
            btnSetupHumidCorrection.Click += btnSetupHumidCorrection_Click;
            btnSetupOutdoorTempCorrection.Click += btnSetupOutdoorTempCorrection_Click;
            btnSetupOutdoorHumidCorrection.Click += btnSetupOutdoorHumidCorrection_Click;
            btnSetupExhaustTempCorrection.Click += btnSetupExhaustTempCorrection_Click;
            btnSetupExhaustHumidCorrection.Click += btnSetupExhaustHumidCorrection_Click;
            btnSetupMixTempCorrection.Click += btnSetupMixTempCorrection_Click;
            btnSetupMixHumidCorrection.Click += btnSetupMixHumidCorrection_Click;
            btnSetupCO2Correction.Click += btnSetupCO2Correction_Click;
            btnSetupDefrostTemperCorrection.Click += btnSetupDefrostTemperCorrection_Click;
            btnSetupMonitoring1Correction.Click += btnSetupMonitoring1Correction_Click;
            btnSetupMonitoring2Correction.Click += btnSetupMonitoring2Correction_Click;
            btnSetupMonitoring3Correction.Click += btnSetupMonitoring3Correction_Click;
            btnSetupOutdoorSensor.Click += btnSetupOutdoorSensor_Click;
            btnSetupExhaustSensor.Click += btnSetupExhaustSensor_Click;
            btnSetupMixSensor.Click += btnSetupMixSensor_Click;
            btnSetupAI4Sensor.Click += btnSetupAI4Sensor_Click;
            btnSetupMonitoring1Sensor.Click += btnSetupMonitoring1Sensor_Click;
            btnSetupMonitoring2Sensor.Click += btnSetupMonitoring2Sensor_Click;
            btnSetupMonitoring3Sensor.Click += btnSetupMonitoring3Sensor_Click;
            btnSetupControlsensor.Click += btnSetupControlsensor_Click;
            btnSetupAO1Output.Click += btnSetupAO1Output_Click;
            btnSetupAO2Output.Click += btnSetupAO2Output_Click;
            btnSetupAO3Output.Click += btnSetupAO3Output_Click;
            btnSetupAO4Output.Click += btnSetupAO4Output_Click;
            btnSetupAO1Correction.Click += btnSetupAO1Correction_Click;
            btnSetupAO2Correction.Click += btnSetupAO2Correction_Click;
            btnSetupAO3Correction.Click += btnSetupAO3Correction_Click;
            btnSetupAO4Correction.Click += btnSetupAO4Correction_Click;
            // The last four subscriptions cover the CO2 proportional and AI range limit Buttons.
            // After them, no declared Button is left without a Click handler.
            btnSetupCO2PropMin.Click += btnSetupCO2PropMin_Click;
            btnSetupCO2PropMax.Click += btnSetupCO2PropMax_Click;
            btnAIRangeSetupCO2LowerLimit.Click += btnAIRangeSetupCO2LowerLimit_Click;
            btnAIRangeSetupCO2UpperLimit.Click += btnAIRangeSetupCO2UpperLimit_Click;
        }
    }
}
