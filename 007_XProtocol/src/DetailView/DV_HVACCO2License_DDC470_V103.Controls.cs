/*
 * Declares every WPF control of this detail view as a private field, each built by its own
 * initializer when the object is created, and wires the interactive ones in InitializeComponent.
 * Most setup entries come as a Button and a TextBlock with matching suffixes. In each pair the
 * Button takes input, since the Buttons and two Images are the only controls that get handlers
 * here. The other Images, Borders and TextBlocks get no events in this file. The chart fields are
 * types from the DynamicDataDisplay library.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XControls;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {
        /// <summary>
        /// Every field below is created by its initializer, and C# runs field initializers before
        /// any constructor body, so none of them is null by the time InitializeComponent or a
        /// handler reads it. Assigning a new object to one of these fields after PlaceControls has
        /// run leaves the old instance on screen and the new one detached, with no handler wired to
        /// it.
        /// </summary>
        private TextBlock txtDetailController = new TextBlock();
        /// <summary>
        /// This Image gets no MouseUp handler in InitializeComponent, so clicking it runs nothing
        /// from this file's wiring.
        /// </summary>
        private Image imgNightMode = new Image();
        /// <summary>
        /// None of these four Borders gets an event handler here. A Border holds at most one
        /// element through its Child property, so showing more than one thing inside one needs a
        /// panel in between.
        /// </summary>
        private Border bdCooing = new Border();
        private Border bdHeating = new Border();
        private Border bdHumid = new Border();
        private Border bdDehumid = new Border();
        /// <summary>
        /// MouseUp is raised for any mouse button when it is released over the image, not just the
        /// left one. The two handlers wired to it in InitializeComponent therefore also run on a
        /// right or middle click, unless they check ChangedButton.
        /// </summary>
        private Image imgForcedDefrost = new Image();
        private Image imgPower = new Image();
        /// <summary>
        /// Headers, axis titles and axes in DynamicDataDisplay are plotter elements. They join the
        /// chart by being added to the plotter's Children rather than to an ordinary WPF panel.
        /// </summary>
        private ChartPlotter realtimePlotter = new ChartPlotter();
        /// <summary>
        /// An x axis that labels its values as DateTime. Points drawn against it need their x
        /// coordinate converted from DateTime through the axis's own conversion. A raw number that
        /// was not converted this way is labelled as whatever date it maps to.
        /// </summary>
        private HorizontalDateTimeAxis dateAxis = new HorizontalDateTimeAxis();
        private Header plotterHeader1 = new Header();
        /// <summary>
        /// The axis titles are separate elements from the axes themselves, so changing a title's
        /// content does not touch the axis ticks or range.
        /// </summary>
        private VerticalAxisTitle plotterUnit1 = new VerticalAxisTitle();
        private HorizontalAxisTitle plotterXAxisTitle1 = new HorizontalAxisTitle();
        /// <summary>
        /// These three TextBlocks have no matching Button and no handler, so they only show text
        /// and give the user no way to change anything.
        /// </summary>
        private TextBlock txtHaronStop = new TextBlock();
        private TextBlock txtRemoteStop = new TextBlock();
        private TextBlock txtOutageRecovery = new TextBlock();
        /// <summary>
        /// From here on, fields come in Button and TextBlock pairs that share a suffix. Only the
        /// Button is reachable by the user, through its Click line in InitializeComponent. Adding
        /// or renaming a pair means keeping the field, its Click line and the handler name in step.
        /// A Button whose Click line is left out is still shown but does nothing.
        /// </summary>
        private Button btnSetupTemper = new Button();
        private TextBlock txtSetupTemper = new TextBlock();
        private Button btnSetupHumid = new Button();
        private TextBlock txtSetupHumid = new TextBlock();
        private Button btnSetupCO2 = new Button();
        private TextBlock txtSetupCO2 = new TextBlock();
        private Button btnNightSetupUse = new Button();
        private TextBlock txtNightSetupUse = new TextBlock();
        private Button btnNightSetupTemper = new Button();
        private TextBlock txtNightSetupTemper = new TextBlock();
        private Button btnNightSetupHumid = new Button();
        private TextBlock txtNightSetupHumid = new TextBlock();
        private Button btnNightSetupStartTime = new Button();
        private TextBlock txtNightSetupStartTime = new TextBlock();
        private Button btnNightSetupStopTime = new Button();
        private TextBlock txtNightSetupStopTime = new TextBlock();
        private Button btnFanPropSetupMode = new Button();
        private TextBlock txtFanPropSetupMode = new TextBlock();
        private Button btnFanPropSetupRunMin = new Button();
        private TextBlock txtFanPropSetupRunMin = new TextBlock();
        private Button btnFanPropSetupRunMax = new Button();
        private TextBlock txtFanPropSetupRunMax = new TextBlock();
        private Button btnFanPropSetupRunNightMin = new Button();
        private TextBlock txtFanPropSetupRunNightMin = new TextBlock();
        private Button btnFanPropSetupRunNightMax = new Button();
        private TextBlock txtFanPropSetupRunNightMax = new TextBlock();
        private Button btnSetupCoolingDeviation = new Button();
        private TextBlock txtSetupCoolingDeviation = new TextBlock();
        private Button btnSetupHeatingDeviation = new Button();
        private TextBlock txtSetupHeatingDeviation = new TextBlock();
        private Button btnSetupHumidifyDeviation = new Button();
        private TextBlock txtSetupHumidifyDeviation = new TextBlock();
        private Button btnSetupDehumidifyDeviation = new Button();
        private TextBlock txtSetupDehumidifyDeviation = new TextBlock();
        private Button btnSetupCO2Deviation = new Button();
        private TextBlock txtSetupCO2Deviation = new TextBlock();
        private Button btnSetupOADamper = new Button();
        private TextBlock txtSetupOADamper = new TextBlock();
        private Button btnSetupEADamper = new Button();
        private TextBlock txtSetupEADamper = new TextBlock();
        private Button btnSetupRADamper = new Button();
        private TextBlock txtSetupRADamper = new TextBlock();
        private Button btnSetupSADamper = new Button();
        private TextBlock txtSetupSADamper = new TextBlock();
        private Button btnDefrostSetupMode = new Button();
        private TextBlock txtDefrostSetupMode = new TextBlock();
        private Button btnDefrostSetupOperation = new Button();
        private TextBlock txtDefrostSetupOperation = new TextBlock();
        private Button btnDefrostSetupCycle = new Button();
        private TextBlock txtDefrostSetupCycle = new TextBlock();
        private Button btnDefrostSetupTime = new Button();
        private TextBlock txtDefrostSetupTime = new TextBlock();
        private Button btnDefrostSetupAirBlowDelay = new Button();
        private TextBlock txtDefrostSetupAirBlowDelay = new TextBlock();
        private Button btnDefrostSetupCoolingDelay = new Button();
        private TextBlock txtDefrostSetupCoolingDelay = new TextBlock();
        private Button btnDefrostSetupAlarmDelay = new Button();
        private TextBlock txtDefrostSetupAlarmDelay = new TextBlock();
        /// <summary>
        /// This pair breaks the shared-suffix pattern: the Button ends in DefrostStartTemper and
        /// its TextBlock in DefrostStart. A search by the full suffix finds only the Button.
        /// </summary>
        private Button btnDefrostSetupDefrostStartTemper = new Button();
        private TextBlock txtDefrostSetupDefrostStart = new TextBlock();
        private Button btnLampControl = new Button();
        private TextBlock txtLampControl = new TextBlock();
        private Button btnLampCycle = new Button();
        private TextBlock txtLampCycle = new TextBlock();
        private Button btnLampOn = new Button();
        private TextBlock txtLampOn = new TextBlock();
        private Button btnSetupPowerReturn = new Button();
        private TextBlock txtSetupPowerReturn = new TextBlock();
        private Button btnSetupStopDelay = new Button();
        private TextBlock txtSetupStopDelay = new TextBlock();
        private Button btnSetupCoolingDelay = new Button();
        private TextBlock txtSetupCoolingDelay = new TextBlock();
        private Button btnSetupHeatingDelay = new Button();
        private TextBlock txtSetupHeatingDelay = new TextBlock();
        private Button btnSetupHumidDelay = new Button();
        private TextBlock txtSetupHumidDelay = new TextBlock();
        private Button btnSetupPumpDown = new Button();
        private TextBlock txtSetupPumpDown = new TextBlock();
        private Button btnSetupDeHumidStopTemp = new Button();
        private TextBlock txtSetupDeHumidStopTemp = new TextBlock();
        private Button btnSetupCoolingStep = new Button();
        private TextBlock txtSetupCoolingStep = new TextBlock();
        private Button btnSetupHeatingStep = new Button();
        private TextBlock txtSetupHeatingStep = new TextBlock();
        private Button btnSetupCoolingAlternation = new Button();
        private TextBlock txtSetupCoolingAlternation = new TextBlock();
        private Button btnSetupHeatingAlternation = new Button();
        private TextBlock txtSetupHeatingAlternation = new TextBlock();
        private Button btnSetupDehumidAlternation = new Button();
        private TextBlock txtSetupDehumidAlternation = new TextBlock();
        private Button btnSetupDO18Output = new Button();
        private TextBlock txtSetupDO18Output = new TextBlock();
        private Button btnSetupAirBlowOPMode = new Button();
        private TextBlock txtSetupAirBlowOPMode = new TextBlock();
        private Button btnSetupHumidifierType = new Button();
        private TextBlock txtSetupHumidifierType = new TextBlock();
        private Button btnSetupHumidStep = new Button();
        private TextBlock txtSetupHumidStep = new TextBlock();
        private Button btnSetupHumidAlternation = new Button();
        private TextBlock txtSetupHumidAlternation = new TextBlock();
        private Button btnSetupCoolingHumid = new Button();
        private TextBlock txtSetupCoolingHumid = new TextBlock();
        private Button btnSetupElectrodeVolt = new Button();
        private TextBlock txtSetupElectrodeVolt = new TextBlock();
        private Button btnSetupElectrodeCapacity = new Button();
        private TextBlock txtSetupElectrodeCapacity = new TextBlock();
        private Button btnSetupElectrodeDranCount = new Button();
        private TextBlock txtSetupElectrodeDranCount = new TextBlock();
        private Button btnSetupSFAlarm = new Button();
        private TextBlock txtSetupSFAlarm = new TextBlock();
        private Button btnSetupRFAlarm = new Button();
        private TextBlock txtSetupRFAlarm = new TextBlock();
        private Button btnSetupCompAlarm = new Button();
        private TextBlock txtSetupCompAlarm = new TextBlock();
        private Button btnSetupComp2Alarm = new Button();
        private TextBlock txtSetupComp2Alarm = new TextBlock();
        private Button btnSetupComp3Alarm = new Button();
        private TextBlock txtSetupComp3Alarm = new TextBlock();
        private Button btnSetupLampAlarm = new Button();
        private TextBlock txtSetupLampAlarm = new TextBlock();
        private Button btnSetupHeatingAlarm = new Button();
        private TextBlock txtSetupHeatingAlarm = new TextBlock();
        private Button btnSetupHumidAlarm = new Button();
        private TextBlock txtSetupHumidAlarm = new TextBlock();
        private Button btnSetupLeakAlarm = new Button();
        private TextBlock txtSetupLeakAlarm = new TextBlock();
        private Button btnSetupDPAlarm = new Button();
        private TextBlock txtSetupDPAlarm = new TextBlock();
        private Button btnSetupHalonAlarm = new Button();
        private TextBlock txtSetupHalonAlarm = new TextBlock();
        private Button btnSetupWaterLevel1Alarm = new Button();
        private TextBlock txtSetupWaterLevel1Alarm = new TextBlock();
        private Button btnSetupWaterLevel2Alarm = new Button();
        private TextBlock txtSetupWaterLevel2Alarm = new TextBlock();
        private Button btnSetupRemoteAlarm = new Button();
        private TextBlock txtSetupRemoteAlarm = new TextBlock();
        private Button btnSetupLowTempAlarm = new Button();
        private TextBlock txtSetupLowTempAlarm = new TextBlock();
        private Button btnSetupHighTempAlarm = new Button();
        private TextBlock txtSetupHighTempAlarm = new TextBlock();
        /// <summary>
        /// The lowercase l in this pair's names is part of the identifier. C# names are
        /// case-sensitive, and the Click line in InitializeComponent uses the same casing, so any
        /// reference to these fields or their handler must match it exactly.
        /// </summary>
        private Button btnSetuplowHumidAlarm = new Button();
        private TextBlock txtSetuplowHumidAlarm = new TextBlock();
        private Button btnSetupHighHumidAlarm = new Button();
        private TextBlock txtSetupHighHumidAlarm = new TextBlock();
        private Button btnSetupRecordTempUpperLimit = new Button();
        private TextBlock txtSetupRecordTempUpperLimit = new TextBlock();
        private Button btnSetupRecordTempLowerLimit = new Button();
        private TextBlock txtSetupRecordTempLowerLimit = new TextBlock();
        private Button btnSetupRecordHumidUpperLimit = new Button();
        private TextBlock txtSetupRecordHumidUpperLimit = new TextBlock();
        private Button btnSetupRecordHumidLowerLimit = new Button();
        private TextBlock txtSetupRecordHumidLowerLimit = new TextBlock();
        private Button btnSetupTempCorrection = new Button();
        private TextBlock txtSetupTempCorrection = new TextBlock();
        private Button btnSetupHumidCorrection = new Button();
        private TextBlock txtSetupHumidCorrection = new TextBlock();
        private Button btnSetupOutdoorTempCorrection = new Button();
        private TextBlock txtSetupOutdoorTempCorrection = new TextBlock();
        private Button btnSetupOutdoorHumidCorrection = new Button();
        private TextBlock txtSetupOutdoorHumidCorrection = new TextBlock();
        private Button btnSetupExhaustTempCorrection = new Button();
        private TextBlock txtSetupExhaustTempCorrection = new TextBlock();
        private Button btnSetupExhaustHumidCorrection = new Button();
        private TextBlock txtSetupExhaustHumidCorrection = new TextBlock();
        private Button btnSetupMixTempCorrection = new Button();
        private TextBlock txtSetupMixTempCorrection = new TextBlock();
        private Button btnSetupMixHumidCorrection = new Button();
        private TextBlock txtSetupMixHumidCorrection = new TextBlock();
        private Button btnSetupCO2Correction = new Button();
        private TextBlock txtSetupCO2Correction = new TextBlock();
        private Button btnSetupDefrostTemperCorrection = new Button();
        private TextBlock txtSetupDefrostTemperCorrection = new TextBlock();
        private Button btnSetupMonitoring1Correction = new Button();
        private TextBlock txtSetupMonitoring1Correction = new TextBlock();
        private Button btnSetupMonitoring2Correction = new Button();
        private TextBlock txtSetupMonitoring2Correction = new TextBlock();
        private Button btnSetupMonitoring3Correction = new Button();
        private TextBlock txtSetupMonitoring3Correction = new TextBlock();
        private Button btnSetupOutdoorSensor = new Button();
        private TextBlock txtSetupOutdoorSensor = new TextBlock();
        private Button btnSetupExhaustSensor = new Button();
        private TextBlock txtSetupExhaustSensor = new TextBlock();
        private Button btnSetupMixSensor = new Button();
        private TextBlock txtSetupMixSensor = new TextBlock();
        private Button btnSetupAI4Sensor = new Button();
        private TextBlock txtSetupAI4Sensor = new TextBlock();
        private Button btnSetupMonitoring1Sensor = new Button();
        private TextBlock txtSetupMonitoring1Sensor = new TextBlock();
        private Button btnSetupMonitoring2Sensor = new Button();
        private TextBlock txtSetupMonitoring2Sensor = new TextBlock();
        private Button btnSetupMonitoring3Sensor = new Button();
        private TextBlock txtSetupMonitoring3Sensor = new TextBlock();
        private Button btnSetupAO1Output = new Button();
        private TextBlock txtSetupAO1Output = new TextBlock();
        private Button btnSetupAO2Output = new Button();
        private TextBlock txtSetupAO2Output = new TextBlock();
        private Button btnSetupAO3Output = new Button();
        private TextBlock txtSetupAO3Output = new TextBlock();
        private Button btnSetupAO4Output = new Button();
        private TextBlock txtSetupAO4Output = new TextBlock();
        private Button btnSetupAO1Correction = new Button();
        private TextBlock txtSetupAO1Correction = new TextBlock();
        private Button btnSetupAO2Correction = new Button();
        private TextBlock txtSetupAO2Correction = new TextBlock();
        private Button btnSetupAO3Correction = new Button();
        private TextBlock txtSetupAO3Correction = new TextBlock();
        private Button btnSetupAO4Correction = new Button();
        private TextBlock txtSetupAO4Correction = new TextBlock();
        private Button btnSetupCO2PropMin = new Button();
        private TextBlock txtSetupCO2PropMin = new TextBlock();
        private Button btnSetupCO2PropMax = new Button();
        private TextBlock txtSetupCO2PropMax = new TextBlock();
        /// <summary>
        /// These two pairs alone use the AIRangeSetup prefix instead of Setup, both in the field
        /// names and in their handler names.
        /// </summary>
        private Button btnAIRangeSetupCO2LowerLimit = new Button();
        private TextBlock txtAIRangeSetupCO2LowerLimit = new TextBlock();
        private Button btnAIRangeSetupCO2UpperLimit = new Button();
        private TextBlock txtAIRangeSetupCO2UpperLimit = new TextBlock();
        /// <summary>
        /// The RowDefinitions are kept as fields so their Height can be changed after layout. WPF
        /// lets one RowDefinition belong to the RowDefinitions of only a single Grid, and adding it
        /// to a second one throws. The first row uses the rde prefix, unlike the rdef rows after
        /// it.
        /// </summary>
        private RowDefinition rdeDefrostTemper = new RowDefinition();
        private RowDefinition rdefOA = new RowDefinition();
        private RowDefinition rdefEA = new RowDefinition();
        private RowDefinition rdefMA = new RowDefinition();
        /// <summary>
        /// These TextBlocks are display only, and nothing in InitializeComponent attaches to them.
        /// A value shows only once it is assigned to Text. WPF requires that assignment on the
        /// thread that created the control, otherwise it throws InvalidOperationException.
        /// </summary>
        private TextBlock curTemper = new TextBlock();
        private TextBlock curHumid = new TextBlock();
        private TextBlock curCO2 = new TextBlock();
        private TextBlock curDefrostTemper = new TextBlock();
        private TextBlock curOutdoorTemper = new TextBlock();
        private TextBlock curOutdoorHumi = new TextBlock();
        private TextBlock curExhaustTemper = new TextBlock();
        private TextBlock curExhaustHumi = new TextBlock();
        private TextBlock curMixedTemper = new TextBlock();
        private TextBlock curMixedHumi = new TextBlock();
        /// <summary>
        /// None of these twenty Images gets MouseUp or any other handler here. Only
        /// imgForcedDefrost and imgPower react to clicks.
        /// </summary>
        private Image imgOutputSupplyFan = new Image();
        private Image imgOutputReturnFan = new Image();
        private Image imgOutputSol1 = new Image();
        private Image imgOutputComp1 = new Image();
        private Image imgOutputSol2 = new Image();
        private Image imgOutputComp2 = new Image();
        private Image imgOutputSol3 = new Image();
        private Image imgOutputComp3 = new Image();
        private Image imgOutputLamp = new Image();
        private Image imgOutputDefrost = new Image();
        private Image imgOutputRH1 = new Image();
        private Image imgOutputRH2 = new Image();
        private Image imgOutputRH3 = new Image();
        private Image imgOutputRH4 = new Image();
        private Image imgOutputCO2Fan = new Image();
        private Image imgOutputHH1 = new Image();
        private Image imgOutputHH2 = new Image();
        private Image imgOutputWaterLeak = new Image();
        private Image imgOutputWaterSupply = new Image();
        private Image imgOutputAlarm = new Image();
        private TextBlock txtVariable = new TextBlock();
        /// <summary>
        /// These thirty-two Images likewise get no handlers. Each instance can sit in only one
        /// parent at a time, and WPF throws when an element that already has a logical parent is
        /// added to another. Showing the same image in two places therefore needs a second Image.
        /// </summary>
        private Image imgWarnSupplyFan = new Image();
        private Image imgWarnReturnFan = new Image();
        private Image imgWarnCO2Sensor = new Image();
        private Image imgWarnNeedWater = new Image();
        private Image imgWarnOverCurent = new Image();
        private Image imgWarnAI1 = new Image();
        private Image imgWarnAI2 = new Image();
        private Image imgWarnAI3 = new Image();
        private Image imgWarnAI4 = new Image();
        private Image imgWarnAI5 = new Image();
        private Image imgWarnAI6 = new Image();
        private Image imgWarnComp1 = new Image();
        private Image imgWarnComp2 = new Image();
        private Image imgWarnComp3 = new Image();
        private Image imgWarnLamp = new Image();
        private Image imgWarnHeating = new Image();
        private Image imgWarnHumidify = new Image();
        private Image imgWarnWaterLeak = new Image();
        private Image imgWarnWaterLevelSensor = new Image();
        private Image imgWarnDran = new Image();
        private Image imgWarnLowTemper = new Image();
        private Image imgWarnHighTemper = new Image();
        private Image imgWarnLowHumi = new Image();
        private Image imgWarnHighHumi = new Image();
        private Image imgWarnWaterSupply = new Image();
        private Image imgWarnDifferentailPressure = new Image();
        private Image imgWarnOutdoorTemperSensor = new Image();
        private Image imgWarnOutdoorHumiSensor = new Image();
        private Image imgWarnExhaustTemperSensor = new Image();
        private Image imgWarnExhaustHumiSensor = new Image();
        private Image imgWarnMixedTemperSensor = new Image();
        private Image imgWarnMixedHumiSensor = new Image();
        /// <summary>
        /// The AO and monitoring TextBlocks have no Button next to them. This differs from the
        /// txtSetupAO and txtSetupMonitoring fields above, which each pair with a wired setup
        /// Button.
        /// </summary>
        private TextBlock txtAO1 = new TextBlock();
        private TextBlock txtAO2 = new TextBlock();
        private TextBlock txtAO3 = new TextBlock();
        private TextBlock txtAO4 = new TextBlock();
        private TextBlock txtMonitoring1 = new TextBlock();
        private TextBlock txtMonitoring2 = new TextBlock();
        private TextBlock txtMonitoring3 = new TextBlock();
        /// <summary>
        /// The step and time TextBlocks are separate from the txtSetup fields with similar names.
        /// Changing the Text of one pair's TextBlock does not update these, or the other way round.
        /// </summary>
        private TextBlock txtDehumiStep = new TextBlock();
        private TextBlock txtCoolingStep = new TextBlock();
        private TextBlock txtHeatingStep = new TextBlock();
        private TextBlock txtHumiStep = new TextBlock();
        private TextBlock txtDefrostTime = new TextBlock();
        private TextBlock txtLampCycleTime = new TextBlock();
        private TextBlock txtLampOnTime = new TextBlock();
        /// <summary>
        /// These fourteen TextBlocks have no matching Button and no handler, so they are shown to
        /// the user but cannot be changed from this view's wiring.
        /// </summary>
        private TextBlock txtCPSF = new TextBlock();
        private TextBlock txtCPRF = new TextBlock();
        private TextBlock txtCPComp1 = new TextBlock();
        private TextBlock txtCPComp2 = new TextBlock();
        private TextBlock txtCPComp3 = new TextBlock();
        private TextBlock txtCPLamp = new TextBlock();
        private TextBlock txtCPRH = new TextBlock();
        private TextBlock txtCPHH = new TextBlock();
        private TextBlock txtCPWaterLeak = new TextBlock();
        private TextBlock txtCPDP = new TextBlock();
        private TextBlock txtCPHalon = new TextBlock();
        private TextBlock txtCPRemote = new TextBlock();
        private TextBlock txtCPWaterLevel1 = new TextBlock();
        private TextBlock txtCPWaterLevel2 = new TextBlock();
        /// <summary>
        /// These ten AccumTime TextBlocks close the field list. None of them is a Button, so none
        /// of them appears in InitializeComponent.
        /// </summary>
        private TextBlock txtComp1AccumTime = new TextBlock();
        private TextBlock txtComp2AccumTime = new TextBlock();
        private TextBlock txtComp3AccumTime = new TextBlock();
        private TextBlock txtCO2FanAccumTime = new TextBlock();
        private TextBlock txtHumi1AccumTime = new TextBlock();
        private TextBlock txtHumi2AccumTime = new TextBlock();
        private TextBlock txtHeating1AccumTime = new TextBlock();
        private TextBlock txtHeating2AccumTime = new TextBlock();
        private TextBlock txtHeating3AccumTime = new TextBlock();
        private TextBlock txtHeating4AccumTime = new TextBlock();

        /// <summary>
        /// Wires every setup button's Click and the two clickable images' MouseUp to their
        /// handlers. Image has no Click event, so forced defrost and power use MouseUp instead. A
        /// control added to the fields without a line here stays visible but does nothing when
        /// pressed. PlaceControls first places the fields in the view.
        /// </summary>
        private void InitializeComponent()
        {
            PlaceControls();
            imgForcedDefrost.MouseUp += imgForcedDefrost_MouseUp;
            imgPower.MouseUp += imgPower_MouseUp;
            btnSetupTemper.Click += btnSetupTemper_Click;
            btnSetupHumid.Click += btnSetupHumid_Click;
            btnSetupCO2.Click += btnSetupCO2_Click;
            btnNightSetupUse.Click += btnNightSetupUse_Click;
            btnNightSetupTemper.Click += btnNightSetupTemper_Click;
            btnNightSetupHumid.Click += btnNightSetupHumid_Click;
            btnNightSetupStartTime.Click += btnNightSetupStartTime_Click;
            btnNightSetupStopTime.Click += btnNightSetupStopTime_Click;
            btnFanPropSetupMode.Click += btnFanPropSetupMode_Click;
            btnFanPropSetupRunMin.Click += btnFanPropSetupRunMin_Click;
            btnFanPropSetupRunMax.Click += btnFanPropSetupRunMax_Click;
            btnFanPropSetupRunNightMin.Click += btnFanPropSetupRunNightMin_Click;
            btnFanPropSetupRunNightMax.Click += btnFanPropSetupRunNightMax_Click;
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
            btnSetupPowerReturn.Click += btnSetupPowerReturn_Click;
            btnSetupStopDelay.Click += btnSetupStopDelay_Click;
            btnSetupCoolingDelay.Click += btnSetupCoolingDelay_Click;
            btnSetupHeatingDelay.Click += btnSetupHeatingDelay_Click;
            btnSetupHumidDelay.Click += btnSetupHumidDelay_Click;
            btnSetupPumpDown.Click += btnSetupPumpDown_Click;
            btnSetupDeHumidStopTemp.Click += btnSetupDeHumidStopTemp_Click;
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
            btnSetupAO1Output.Click += btnSetupAO1Output_Click;
            btnSetupAO2Output.Click += btnSetupAO2Output_Click;
            btnSetupAO3Output.Click += btnSetupAO3Output_Click;
            btnSetupAO4Output.Click += btnSetupAO4Output_Click;
            btnSetupAO1Correction.Click += btnSetupAO1Correction_Click;
            btnSetupAO2Correction.Click += btnSetupAO2Correction_Click;
            btnSetupAO3Correction.Click += btnSetupAO3Correction_Click;
            btnSetupAO4Correction.Click += btnSetupAO4Correction_Click;
            btnSetupCO2PropMin.Click += btnSetupCO2PropMin_Click;
            btnSetupCO2PropMax.Click += btnSetupCO2PropMax_Click;
            btnAIRangeSetupCO2LowerLimit.Click += btnAIRangeSetupCO2LowerLimit_Click;
            btnAIRangeSetupCO2UpperLimit.Click += btnAIRangeSetupCO2UpperLimit_Click;
        }
    }
}
