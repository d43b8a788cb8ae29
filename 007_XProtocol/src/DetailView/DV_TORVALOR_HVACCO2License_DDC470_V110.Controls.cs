/*
 * Holds the controls of one detail view as fields and wires up their user events. Every field is
 * created by its initializer, and C# runs field initializers before any constructor body, so all
 * instances exist by the time InitializeComponent runs and subscribes to them. InitializeComponent
 * first calls PlaceControls, then attaches a MouseUp handler to two images and one Click handler
 * to every Button field, in the order the fields are declared. The borders, text blocks, row
 * definitions, chart parts and remaining images get no handler here, so they serve only as display
 * targets for code that writes to them.
 */
namespace XProtocol.DetailView
{
    using Common;
    using Facilities;
    using System.Windows;
    using System.Windows.Controls;
    using Util;
    using XLanguage;
    using System.Windows.Media.Animation;
    using Microsoft.Research.DynamicDataDisplay.DataSources;
    using Microsoft.Research.DynamicDataDisplay.Charts;
    using System.IO.Ports;
    using System.Drawing;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {
        /// <summary>
        /// InitializeComponent attaches nothing to this text block. A WPF element can have only one
        /// parent panel, and adding it to a second throws InvalidOperationException, so each
        /// control field here can be placed in the layout once.
        /// </summary>
        internal TextBlock txtDetailController = new TextBlock();
        /// <summary>
        /// Four borders, one per mode name, with the first spelled bdCooing. No handler is attached
        /// to any of them, so they react to no input and only display.
        /// </summary>
        internal Border bdCooing = new Border();
        internal Border bdHeating = new Border();
        internal Border bdHumid = new Border();
        internal Border bdDehumid = new Border();
        /// <summary>
        /// Image has no Click event, so input comes through MouseUp, routed to
        /// imgForcedDefrost_MouseUp. MouseUp fires when any mouse button is released over the
        /// image, so the handler also runs on a right-button release unless it checks which button
        /// was used.
        /// </summary>
        internal System.Windows.Controls.Image imgForcedDefrost = new System.Windows.Controls.Image();
        /// <summary>
        /// The second of only two images that take input. Its MouseUp goes to imgPower_MouseUp and
        /// behaves the same way for every mouse button as imgForcedDefrost.
        /// </summary>
        internal System.Windows.Controls.Image imgPower = new System.Windows.Controls.Image();
        /// <summary>
        /// Chart from the DynamicDataDisplay library. It is created at declaration, so it already
        /// exists when PlaceControls runs and can be put into the layout without a null check.
        /// </summary>
        internal Microsoft.Research.DynamicDataDisplay.ChartPlotter realtimePlotter = new Microsoft.Research.DynamicDataDisplay.ChartPlotter();
        /// <summary>
        /// HorizontalDateTimeAxis converts DateTime values to the doubles the plotter works with,
        /// so data drawn along it needs time-based x values.
        /// </summary>
        internal HorizontalDateTimeAxis dateAxis = new HorizontalDateTimeAxis();
        /// <summary>
        /// Header, VerticalAxisTitle and HorizontalAxisTitle are DynamicDataDisplay plotter
        /// decorations. Each one shows its Content above the chart, beside the vertical axis or
        /// under the horizontal axis once it is among the plotter's children.
        /// </summary>
        internal Microsoft.Research.DynamicDataDisplay.Header plotterHeader1 = new Microsoft.Research.DynamicDataDisplay.Header();
        internal Microsoft.Research.DynamicDataDisplay.VerticalAxisTitle plotterUnit1 = new Microsoft.Research.DynamicDataDisplay.VerticalAxisTitle();
        internal Microsoft.Research.DynamicDataDisplay.HorizontalAxisTitle plotterXAxisTitle1 = new Microsoft.Research.DynamicDataDisplay.HorizontalAxisTitle();
        /// <summary>
        /// Three status text blocks with no handler. The first is spelled txtHaronStop, while the
        /// matching alarm button further down is btnSetupHalonAlarm, so a search for one name will
        /// not find the other.
        /// </summary>
        internal TextBlock txtHaronStop = new TextBlock();
        internal TextBlock txtRemoteStop = new TextBlock();
        internal TextBlock txtOutageRecovery = new TextBlock();

        /// <summary>
        /// From here down to the defrost temperature correction pair, each setting is a Button
        /// followed by a TextBlock with the same stem. InitializeComponent gives every Button
        /// exactly one Click handler, subscribed in declaration order, so adding a setting means
        /// adding both fields and one subscription line there.
        /// </summary>
        internal Button btnSetupTemper = new Button();
        internal TextBlock txtSetupTemper = new TextBlock();
        internal Button btnSetupHumid = new Button();
        internal TextBlock txtSetupHumid = new TextBlock();
        /// <summary>
        /// This is the CO2 setpoint pair. CO2 also has a deviation pair, range limits, Prop min and
        /// max, and a correction further down, each with its own button and handler.
        /// </summary>
        internal Button btnSetupCO2 = new Button();
        internal TextBlock txtSetupCO2 = new TextBlock();
        internal Button btnFanPropSetupMode = new Button();
        internal TextBlock txtFanPropSetupMode = new TextBlock();
        internal Button btnFanPropSetupRunMin = new Button();
        internal TextBlock txtFanPropSetupRunMin = new TextBlock();
        internal Button btnFanPropSetupRunMax = new Button();
        internal TextBlock txtFanPropSetupRunMax = new TextBlock();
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
        /// Four damper pairs named OA, EA, RA and SA, each wired to a separate handler, so changing
        /// one leaves the other three untouched.
        /// </summary>
        internal Button btnSetupOADamper = new Button();
        internal TextBlock txtSetupOADamper = new TextBlock();
        internal Button btnSetupEADamper = new Button();
        internal TextBlock txtSetupEADamper = new TextBlock();
        internal Button btnSetupRADamper = new Button();
        internal TextBlock txtSetupRADamper = new TextBlock();
        internal Button btnSetupSADamper = new Button();
        internal TextBlock txtSetupSADamper = new TextBlock();
        internal Button btnDefrostSetupMode = new Button();
        internal TextBlock txtDefrostSetupMode = new TextBlock();
        internal Button btnDefrostSetupOperation = new Button();
        internal TextBlock txtDefrostSetupOperation = new TextBlock();
        internal Button btnDefrostSetupCycle = new Button();
        internal TextBlock txtDefrostSetupCycle = new TextBlock();
        /// <summary>
        /// The text block in this pair has the shorter name txtDefrostSetupDefrostStart, without
        /// Temper, so searching by the button's full stem misses it.
        /// </summary>
        internal Button btnDefrostSetupDefrostStartTemper = new Button();
        internal TextBlock txtDefrostSetupDefrostStart = new TextBlock();
        internal Button btnDefrostSetupTime = new Button();
        internal TextBlock txtDefrostSetupTime = new TextBlock();
        internal Button btnDefrostSetupAirBlowDelay = new Button();
        internal TextBlock txtDefrostSetupAirBlowDelay = new TextBlock();
        internal Button btnDefrostSetupCoolingDelay = new Button();
        internal TextBlock txtDefrostSetupCoolingDelay = new TextBlock();
        internal Button btnDefrostSetupAlarmDelay = new Button();
        internal TextBlock txtDefrostSetupAlarmDelay = new TextBlock();
        /// <summary>
        /// Three Lamp pairs whose names have no Setup part, unlike most setup buttons. Their
        /// handlers follow the same shape: btnLampControl_Click, btnLampCycle_Click and
        /// btnLampOn_Click.
        /// </summary>
        internal Button btnLampControl = new Button();
        internal TextBlock txtLampControl = new TextBlock();
        internal Button btnLampCycle = new Button();
        internal TextBlock txtLampCycle = new TextBlock();
        internal Button btnLampOn = new Button();
        internal TextBlock txtLampOn = new TextBlock();
        /// <summary>
        /// Three HumidOutput pairs covering type, time and cycle, each subscribed to its own
        /// handler in that order.
        /// </summary>
        internal Button btnSetupHumidOutputType = new Button();
        internal TextBlock txtSetupHumidOutputType = new TextBlock();
        internal Button btnSetupHumidOutputTime = new Button();
        internal TextBlock txtSetupHumidOutputTime = new TextBlock();
        internal Button btnSetupHumidOutputCycle = new Button();
        internal TextBlock txtSetupHumidOutputCycle = new TextBlock();
        /// <summary>
        /// The Click handler for this button is btnScheduleSetupUse_Click, not
        /// btnScheduleUse_Click. Trace it by the handler name.
        /// </summary>
        internal Button btnScheduleUse = new Button();
        internal TextBlock txtScheduleUse = new TextBlock();
        internal Button btnScheduleStep = new Button();
        internal TextBlock txtScheduleStep = new TextBlock();
        /// <summary>
        /// This is the only Button here with no matching TextBlock. Its Click goes to
        /// btnSetting_Schedule_Click, a name outside the pattern most handlers follow.
        /// </summary>
        internal Button btnScheduleSetup = new Button();
        internal Button btnSetupPowerReturn = new Button();
        internal TextBlock txtSetupPowerReturn = new TextBlock();
        internal Button btnSetupStopDelay = new Button();
        internal TextBlock txtSetupStopDelay = new TextBlock();
        internal Button btnSetupPumpDown = new Button();
        internal TextBlock txtSetupPumpDown = new TextBlock();
        internal Button btnSetupCoolingDelay = new Button();
        internal TextBlock txtSetupCoolingDelay = new TextBlock();
        internal Button btnSetupHeatingDelay = new Button();
        internal TextBlock txtSetupHeatingDelay = new TextBlock();
        internal Button btnSetupHumidDelay = new Button();
        internal TextBlock txtSetupHumidDelay = new TextBlock();
        internal Button btnSetupDeHumidStopTemp = new Button();
        internal TextBlock txtSetupDeHumidStopTemp = new TextBlock();
        /// <summary>
        /// This button is subscribed to btnSetupCompRestartDealy_Click, spelled Dealy. Renaming
        /// that handler means changing the subscription line too, or the build fails.
        /// </summary>
        internal Button btnSetupCompRestartDelay = new Button();
        internal TextBlock txtSetupCompRestartDelay = new TextBlock();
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
        internal Button btnSetupAirBlowOPMode = new Button();
        internal TextBlock txtSetupAirBlowOPMode = new TextBlock();
        internal Button btnSetupDO18Output = new Button();
        internal TextBlock txtSetupDO18Output = new TextBlock();
        /// <summary>
        /// The humidifier pairs run from type through step, alternation and CoolingHumid to the
        /// three Electrode pairs. Each one is wired individually.
        /// </summary>
        internal Button btnSetupHumidifierType = new Button();
        internal TextBlock txtSetupHumidifierType = new TextBlock();
        internal Button btnSetupHumidStep = new Button();
        internal TextBlock txtSetupHumidStep = new TextBlock();
        internal Button btnSetupHumidAlternation = new Button();
        internal TextBlock txtSetupHumidAlternation = new TextBlock();
        internal Button btnSetupCoolingHumid = new Button();
        internal TextBlock txtSetupCoolingHumid = new TextBlock();
        internal Button btnSetupElectrodeVolt = new Button();
        internal TextBlock txtSetupElectrodeVolt = new TextBlock();
        internal Button btnSetupElectrodeCapacity = new Button();
        internal TextBlock txtSetupElectrodeCapacity = new TextBlock();
        /// <summary>
        /// Dran is spelled the same way in the button, the text block and the handler,
        /// btnSetupElectrodeDranCount_Click, so all three names must change together.
        /// </summary>
        internal Button btnSetupElectrodeDranCount = new Button();
        internal TextBlock txtSetupElectrodeDranCount = new TextBlock();
        /// <summary>
        /// The alarm setting pairs run from here through btnSetupHighHumidAlarm in the same pair
        /// pattern. btnSetuplowHumidAlarm and its text block start with a lowercase l, which
        /// matters in case-sensitive searches.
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
        internal Button btnSetuplowHumidAlarm = new Button();
        internal TextBlock txtSetuplowHumidAlarm = new TextBlock();
        internal Button btnSetupHighHumidAlarm = new Button();
        internal TextBlock txtSetupHighHumidAlarm = new TextBlock();
        /// <summary>
        /// Four Output buttons followed by four Correction buttons, numbered 1 to 4. Every channel
        /// has its own handler, so changing one channel's behaviour does not affect the others.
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
        /// Four Record limit pairs, listing the upper limit before the lower one, first for
        /// temperature and then for humidity.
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
        /// The CO2 range pairs list the lower limit first, unlike the Record pairs above. The
        /// subscription lines follow the same order.
        /// </summary>
        internal Button btnAIRangeSetupCO2LowerLimit = new Button();
        internal TextBlock txtAIRangeSetupCO2LowerLimit = new TextBlock();
        internal Button btnAIRangeSetupCO2UpperLimit = new Button();
        internal TextBlock txtAIRangeSetupCO2UpperLimit = new TextBlock();
        internal Button btnSetupCO2PropMin = new Button();
        internal TextBlock txtSetupCO2PropMin = new TextBlock();
        internal Button btnSetupCO2PropMax = new Button();
        internal TextBlock txtSetupCO2PropMax = new TextBlock();
        /// <summary>
        /// The AI4 sensor pair is declared before the AI1 to AI3 pairs. Nothing in the wiring
        /// depends on that order, because each button has its own handler.
        /// </summary>
        internal Button btnSetupAI4Sensor = new Button();
        internal TextBlock txtSetupAI4Sensor = new TextBlock();
        internal Button btnSetupAI1 = new Button();
        internal TextBlock txtSetupAI1 = new TextBlock();
        internal Button btnSetupAI2 = new Button();
        internal TextBlock txtSetupAI2 = new TextBlock();
        internal Button btnSetupAI3 = new Button();
        internal TextBlock txtSetupAI3 = new TextBlock();
        /// <summary>
        /// Each SensorUse button is paired with a text block named only txtSetupMonitoring1, 2 or
        /// 3, without SensorUse.
        /// </summary>
        internal Button btnSetupMonitoring1SensorUse = new Button();
        internal TextBlock txtSetupMonitoring1 = new TextBlock();
        internal Button btnSetupMonitoring2SensorUse = new Button();
        internal TextBlock txtSetupMonitoring2 = new TextBlock();
        internal Button btnSetupMonitoring3SensorUse = new Button();
        internal TextBlock txtSetupMonitoring3 = new TextBlock();
        /// <summary>
        /// The correction pairs cover main temperature and humidity first, then a temperature and a
        /// humidity correction for each of the three monitoring channels, then CO2.
        /// </summary>
        internal Button btnSetupTempCorrection = new Button();
        internal TextBlock txtSetupTempCorrection = new TextBlock();
        internal Button btnSetupHumidCorrection = new Button();
        internal TextBlock txtSetupHumidCorrection = new TextBlock();
        internal Button btnSetupMonitoring1TempCor = new Button();
        internal TextBlock txtSetupMonitoring1TempCor = new TextBlock();
        internal Button btnSetupMonitoring1HumidCor = new Button();
        internal TextBlock txtSetupMonitoring1HumidCor = new TextBlock();
        internal Button btnSetupMonitoring2TempCor = new Button();
        internal TextBlock txtSetupMonitoring2TempCor = new TextBlock();
        internal Button btnSetupMonitoring2HumidCor = new Button();
        internal TextBlock txtSetupMonitoring2HumidCor = new TextBlock();
        internal Button btnSetupMonitoring3TempCor = new Button();
        internal TextBlock txtSetupMonitoring3TempCor = new TextBlock();
        internal Button btnSetupMonitoring3HumidCor = new Button();
        internal TextBlock txtSetupMonitoring3HumidCor = new TextBlock();
        internal Button btnSetupCO2Correction = new Button();
        internal TextBlock txtSetupCO2Correction = new TextBlock();
        /// <summary>
        /// This is the last button pair, and its subscription is the final line of
        /// InitializeComponent.
        /// </summary>
        internal Button btnSetupDefrostTemperCorrection = new Button();
        internal TextBlock txtSetupDefrostTemperCorrection = new TextBlock();

        /// <summary>
        /// These row definitions affect layout only after they are added to a Grid's
        /// RowDefinitions, and a row definition can belong to only one Grid at a time. They are
        /// kept as fields so other members can reach them after placement.
        /// </summary>
        internal RowDefinition rdeDefrostTemper = new RowDefinition();
        internal RowDefinition rMonitoring1 = new RowDefinition();
        internal RowDefinition rMonitoring2 = new RowDefinition();
        internal RowDefinition rMonitoring3 = new RowDefinition();

        /// <summary>
        /// Value text blocks, each cur name followed by its curSet counterpart: temperature,
        /// humidity, CO2 and defrost temperature.
        /// </summary>
        internal TextBlock curTemper = new TextBlock();
        internal TextBlock curSetTemper = new TextBlock();
        internal TextBlock curHumid = new TextBlock();
        internal TextBlock curSetHumid = new TextBlock();
        internal TextBlock curCO2 = new TextBlock();
        internal TextBlock curSetCO2 = new TextBlock();
        /// <summary>
        /// The defrost temperature pair matches rdeDefrostTemper above and the
        /// btnSetupDefrostTemperCorrection pair by name.
        /// </summary>
        internal TextBlock curDefrostTemper = new TextBlock();
        internal TextBlock curDefrostTemperSet = new TextBlock();
        /// <summary>
        /// Temperature and humidity text for monitoring channels 1 to 3. They match rMonitoring1 to
        /// rMonitoring3 and the monitoring warning images by number.
        /// </summary>
        internal TextBlock curMonitoringTemp1 = new TextBlock();
        internal TextBlock curMonitoringHumi1 = new TextBlock();
        internal TextBlock curMonitoringTemp2 = new TextBlock();
        internal TextBlock curMonitoringHumi2 = new TextBlock();
        internal TextBlock curMonitoringTemp3 = new TextBlock();
        internal TextBlock curMonitoringHumi3 = new TextBlock();

        /// <summary>
        /// Twenty output images, none of which gets a handler, so they only show state. Sol, Comp,
        /// RH and HH names are numbered per unit.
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

        /// <summary>
        /// A single text block between the output and warning images, with no handler attached.
        /// </summary>
        internal TextBlock txtVariable = new TextBlock();

        /// <summary>
        /// Thirty-two warning images, none with a handler. Several names keep unusual spellings,
        /// such as imgWarnOverCurent, imgWarnDran and imgWarnDifferentailPressure, and searches
        /// must match them exactly.
        /// </summary>
        internal System.Windows.Controls.Image imgWarnSupplyFan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnReturnFan = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnSTHC250comm = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnNeedWater = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnOverCurent = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnControlTemp = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnControlHumi = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnControlCo2 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI4 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnAI5 = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnSTHC250Sensor = new System.Windows.Controls.Image();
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
        /// <summary>
        /// The six monitoring warning images go temperature first, then humidity, for each channel.
        /// This is the same order as curMonitoringTemp and curMonitoringHumi above.
        /// </summary>
        internal System.Windows.Controls.Image imgWarnMonitoring1TempSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMonitoring1HumiSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMonitoring2TempSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMonitoring2HumiSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMonitoring3TempSensor = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Image imgWarnMonitoring3HumiSensor = new System.Windows.Controls.Image();

        /// <summary>
        /// Readout text blocks for AO1 to AO4 and AI1 to AI3. The AI set stops at 3, even though
        /// imgWarnAI4, imgWarnAI5 and an AI4 sensor button exist.
        /// </summary>
        internal TextBlock txtAO1 = new TextBlock();
        internal TextBlock txtAO2 = new TextBlock();
        internal TextBlock txtAO3 = new TextBlock();
        internal TextBlock txtAO4 = new TextBlock();
        internal TextBlock txtAI1 = new TextBlock();
        internal TextBlock txtAI2 = new TextBlock();
        internal TextBlock txtAI3 = new TextBlock();
        /// <summary>
        /// Defrost and schedule readouts with no handlers attached. Their text changes only when
        /// code assigns it.
        /// </summary>
        internal TextBlock txtDefrostTime = new TextBlock();
        internal TextBlock txtScheduleCurrentStep = new TextBlock();
        internal TextBlock txtScheduleSetTime = new TextBlock();
        internal TextBlock txtScheduleRemainTime = new TextBlock();
        /// <summary>
        /// Fourteen CP text blocks whose stems resemble the alarm setting buttons. Some differ,
        /// such as Heater for Heating, Humi for Humid and WaterLeak for Leak.
        /// </summary>
        internal TextBlock txtCPSF = new TextBlock();
        internal TextBlock txtCPRF = new TextBlock();
        internal TextBlock txtCPComp1 = new TextBlock();
        internal TextBlock txtCPComp2 = new TextBlock();
        internal TextBlock txtCPComp3 = new TextBlock();
        internal TextBlock txtCPLamp = new TextBlock();
        internal TextBlock txtCPHeater = new TextBlock();
        internal TextBlock txtCPHumi = new TextBlock();
        internal TextBlock txtCPWaterLeak = new TextBlock();
        internal TextBlock txtCPDP = new TextBlock();
        internal TextBlock txtCPHalon = new TextBlock();
        internal TextBlock txtCPRemote = new TextBlock();
        internal TextBlock txtCPWaterLevel1 = new TextBlock();
        internal TextBlock txtCPWaterLevel2 = new TextBlock();
        /// <summary>
        /// Accumulated-time text blocks: Comp1 to Comp3, CO2Fan, Humi1 and Humi2, and Heating1 to
        /// Heating4, ten in all.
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
        /// <summary>
        /// The last field. All these controls are internal, so any code in the same assembly can
        /// reach them, and renaming one can break callers outside this class.
        /// </summary>
        internal TextBlock txtHeating4AccumTime = new TextBlock();


        /// <summary>
        /// Attaches every button and image handler. The constructor calls it once. A second call
        /// would subscribe each handler again, so a single click would run its handler twice.
        /// PlaceControls first places the controls in the view.
        /// </summary>
        private void InitializeComponent()
        {
            PlaceControls();
            imgForcedDefrost.MouseUp += imgForcedDefrost_MouseUp;
            imgPower.MouseUp += imgPower_MouseUp;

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
            btnDefrostSetupDefrostStartTemper.Click += btnDefrostSetupDefrostStartTemper_Click;
            btnDefrostSetupTime.Click += btnDefrostSetupTime_Click;
            btnDefrostSetupAirBlowDelay.Click += btnDefrostSetupAirBlowDelay_Click;
            btnDefrostSetupCoolingDelay.Click += btnDefrostSetupCoolingDelay_Click;
            btnDefrostSetupAlarmDelay.Click += btnDefrostSetupAlarmDelay_Click;
            btnLampControl.Click += btnLampControl_Click;
            btnLampCycle.Click += btnLampCycle_Click;
            btnLampOn.Click += btnLampOn_Click;
            btnSetupHumidOutputType.Click += btnSetupHumidOutputType_Click;
            btnSetupHumidOutputTime.Click += btnSetupHumidOutputTime_Click;
            btnSetupHumidOutputCycle.Click += btnSetupHumidOutputCycle_Click;
            btnScheduleUse.Click += btnScheduleSetupUse_Click;
            btnScheduleStep.Click += btnScheduleStep_Click;
            btnScheduleSetup.Click += btnSetting_Schedule_Click;
            btnSetupPowerReturn.Click += btnSetupPowerReturn_Click;
            btnSetupStopDelay.Click += btnSetupStopDelay_Click;
            btnSetupPumpDown.Click += btnSetupPumpDown_Click;
            btnSetupCoolingDelay.Click += btnSetupCoolingDelay_Click;
            btnSetupHeatingDelay.Click += btnSetupHeatingDelay_Click;
            btnSetupHumidDelay.Click += btnSetupHumidDelay_Click;
            btnSetupDeHumidStopTemp.Click += btnSetupDeHumidStopTemp_Click;
            btnSetupCompRestartDelay.Click += btnSetupCompRestartDealy_Click;
            btnSetupCoolingStep.Click += btnSetupCoolingStep_Click;
            btnSetupHeatingStep.Click += btnSetupHeatingStep_Click;
            btnSetupCoolingAlternation.Click += btnSetupCoolingAlternation_Click;
            btnSetupHeatingAlternation.Click += btnSetupHeatingAlternation_Click;
            btnSetupDehumidAlternation.Click += btnSetupDehumidAlternation_Click;
            btnSetupAirBlowOPMode.Click += btnSetupAirBlowOPMode_Click;
            btnSetupDO18Output.Click += btnSetupDO18Output_Click;
            btnSetupHumidifierType.Click += btnSetupHumidifierType_Click;
            btnSetupHumidStep.Click += btnSetupHumidStep_Click;
            btnSetupHumidAlternation.Click += btnSetupHumidAlternation_Click;
            btnSetupCoolingHumid.Click += btnSetupCoolingHumid_Click;
            btnSetupElectrodeVolt.Click += btnSetupElectrodeVolt_Click;
            btnSetupElectrodeCapacity.Click += btnSetupElectrodeCapacity_Click;
            btnSetupElectrodeDranCount.Click += btnSetupElectrodeDranCount_Click;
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
            btnSetupAO1Output.Click += btnSetupAO1Output_Click;
            btnSetupAO2Output.Click += btnSetupAO2Output_Click;
            btnSetupAO3Output.Click += btnSetupAO3Output_Click;
            btnSetupAO4Output.Click += btnSetupAO4Output_Click;
            btnSetupAO1Correction.Click += btnSetupAO1Correction_Click;
            btnSetupAO2Correction.Click += btnSetupAO2Correction_Click;
            btnSetupAO3Correction.Click += btnSetupAO3Correction_Click;
            btnSetupAO4Correction.Click += btnSetupAO4Correction_Click;
            btnSetupRecordTempUpperLimit.Click += btnSetupRecordTempUpperLimit_Click;
            btnSetupRecordTempLowerLimit.Click += btnSetupRecordTempLowerLimit_Click;
            btnSetupRecordHumidUpperLimit.Click += btnSetupRecordHumidUpperLimit_Click;
            btnSetupRecordHumidLowerLimit.Click += btnSetupRecordHumidLowerLimit_Click;
            btnAIRangeSetupCO2LowerLimit.Click += btnAIRangeSetupCO2LowerLimit_Click;
            btnAIRangeSetupCO2UpperLimit.Click += btnAIRangeSetupCO2UpperLimit_Click;
            btnSetupCO2PropMin.Click += btnSetupCO2PropMin_Click;
            btnSetupCO2PropMax.Click += btnSetupCO2PropMax_Click;
            btnSetupAI4Sensor.Click += btnSetupAI4Sensor_Click;
            btnSetupAI1.Click += btnSetupAI1_Click;
            btnSetupAI2.Click += btnSetupAI2_Click;
            btnSetupAI3.Click += btnSetupAI3_Click;
            btnSetupMonitoring1SensorUse.Click += btnSetupMonitoring1SensorUse_Click;
            btnSetupMonitoring2SensorUse.Click += btnSetupMonitoring2SensorUse_Click;
            btnSetupMonitoring3SensorUse.Click += btnSetupMonitoring3SensorUse_Click;
            btnSetupTempCorrection.Click += btnSetupTempCorrection_Click;
            btnSetupHumidCorrection.Click += btnSetupHumidCorrection_Click;
            btnSetupMonitoring1TempCor.Click += btnSetupMonitoring1TempCor_Click;
            btnSetupMonitoring1HumidCor.Click += btnSetupMonitoring1HumidCor_Click;
            btnSetupMonitoring2TempCor.Click += btnSetupMonitoring2TempCor_Click;
            btnSetupMonitoring2HumidCor.Click += btnSetupMonitoring2HumidCor_Click;
            btnSetupMonitoring3TempCor.Click += btnSetupMonitoring3TempCor_Click;
            btnSetupMonitoring3HumidCor.Click += btnSetupMonitoring3HumidCor_Click;
            btnSetupCO2Correction.Click += btnSetupCO2Correction_Click;
            btnSetupDefrostTemperCorrection.Click += btnSetupDefrostTemperCorrection_Click;
        }
    }
}
