/*
 * Creates the detail view's controls in code and wires their input events. Each control is a field
 * with an inline initializer, so all exist as empty, parentless objects once construction starts,
 * before ConnectEvents or any layout step runs. ConnectEvents then subscribes exactly one handler
 * per interactive control: MouseUp on the images imgForcedDefrost and imgPower, and Click on every
 * Button field. The remaining fields (text blocks, borders, other images, row definitions and the
 * chart objects) get no handlers here and are simply held as instance state of the class.
 */
using System.Windows.Controls;

using System.Windows.Media.Effects;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V151.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView  
    {
        /// <summary>
        /// Field initializers like this one run before the BaseDetailView constructor body, so
        /// these controls are already non-null if the base constructor calls back into this class.
        /// A WPF control is tied to the thread that creates it, so the view must be constructed on
        /// the UI thread, and later updates to these fields must go through that thread's
        /// Dispatcher or WPF throws InvalidOperationException.
        /// </summary>
        private TextBlock txtDetailController = new TextBlock();
        /// <summary>
        /// A new Image shows nothing until its Source is set and it is added to a visible panel; an
        /// empty, detached Image takes no space in any layout.
        /// </summary>
        private Image imgNightMode = new Image();
        /// <summary>
        /// The field name is spelled bdCooing, without an "l"; any reference to it must use that
        /// exact spelling or the code will not compile.
        /// </summary>
        private Border bdCooing = new Border();
        private Border bdHeating = new Border();
        private Border bdHumid = new Border();
        private Border bdDehumid = new Border();
        /// <summary>
        /// ConnectEvents gives this image a MouseUp handler rather than Click because Image has no
        /// Click event. MouseUp fires on release of any mouse button, left, right or middle, so the
        /// handler receives all three unless it checks e.ChangedButton.
        /// </summary>
        private Image imgForcedDefrost = new Image();
        /// <summary>
        /// Like imgForcedDefrost, this image is wired through MouseUp in ConnectEvents, so a
        /// right-button or middle-button release also reaches imgPower_MouseUp unless the handler
        /// filters the button.
        /// </summary>
        private Image imgPower = new Image();
        /// <summary>
        /// A DynamicDataDisplay ChartPlotter, created here with its default axes and children; the
        /// header, axis titles and date axis declared after it are separate objects, and nothing in
        /// this code adds them to this plotter.
        /// </summary>
        private ChartPlotter realtimePlotter = new ChartPlotter();
        /// <summary>
        /// HorizontalDateTimeAxis labels the horizontal axis with DateTime values; it affects
        /// realtimePlotter only after it is placed into that plotter, since the two are constructed
        /// independently here.
        /// </summary>
        private HorizontalDateTimeAxis dateAxis = new HorizontalDateTimeAxis();
        /// <summary>
        /// Header, VerticalAxisTitle and HorizontalAxisTitle are DynamicDataDisplay plotter
        /// children; each one shows up only after being added to a plotter's Children, and an
        /// instance can sit in only one plotter at a time.
        /// </summary>
        private Header plotterHeader1 = new Header();
        private VerticalAxisTitle plotterUnit1 = new VerticalAxisTitle();
        private HorizontalAxisTitle plotterXAxisTitle1 = new HorizontalAxisTitle();
        private TextBlock txtHaronStop = new TextBlock();
        private TextBlock txtRemoteStop = new TextBlock();
        private TextBlock txtOutageRecovery = new TextBlock();

        /// <summary>
        /// From here each setting is a Button paired by name with a TextBlock that shares its
        /// suffix (btnSetupX with txtSetupX). ConnectEvents attaches a Click handler only to the
        /// Button of each pair; the TextBlock gets no event here. To add a setting, declare both
        /// fields and add one matching Click line in ConnectEvents.
        /// </summary>
        private Button btnSetupTemper = new Button();
        private TextBlock txtSetupTemper = new TextBlock();
        private Button btnSetupHumid = new Button();
        private TextBlock txtSetupHumid = new TextBlock();
        private Button btnSetupCO2 = new Button();
        private TextBlock txtSetupCO2 = new TextBlock();
        private Button btnSetupLamp = new Button();
        private TextBlock txtSetupLamp = new TextBlock();
        /// <summary>
        /// btnSchedule is the one Button in this group without a txt partner field; it still gets
        /// its own Click handler in ConnectEvents.
        /// </summary>
        private Button btnSchedule = new Button();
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
        /// <summary>
        /// The night minimum and maximum buttons mirror btnFanPropSetupRunMin and
        /// btnFanPropSetupRunMax one-for-one, each with its own handler, so changing one of the
        /// four Click wirings does not affect the others.
        /// </summary>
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
        /// The matching text block is named txtDefrostSetupDefrostStart, without the trailing
        /// "Temper" of this button's name, so a search for the button's full suffix will not find
        /// its partner.
        /// </summary>
        private Button btnDefrostSetupDefrostStartTemper = new Button();
        private TextBlock txtDefrostSetupDefrostStart = new TextBlock();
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
        private Button btnSetupHumidStep = new Button();
        private TextBlock txtSetupHumidStep = new TextBlock();
        private Button btnSetupCoolingAlternation = new Button();
        private TextBlock txtSetupCoolingAlternation = new TextBlock();
        private Button btnSetupHeatingAlternation = new Button();
        private TextBlock txtSetupHeatingAlternation = new TextBlock();
        private Button btnSetupHumidAlternation = new Button();
        private TextBlock txtSetupHumidAlternation = new TextBlock();
        private Button btnSetupDehumidAlternation = new Button();
        private TextBlock txtSetupDehumidAlternation = new TextBlock();
        private Button btnSetupCoolingHumid = new Button();
        private TextBlock txtSetupCoolingHumid = new TextBlock();
        private Button btnSetupDO18Output = new Button();
        private TextBlock txtSetupDO18Output = new TextBlock();
        private Button btnSetupAirBlowOPMode = new Button();
        private TextBlock txtSetupAirBlowOPMode = new TextBlock();
        private Button btnSetupSFAlarm = new Button();
        private TextBlock txtSetupSFAlarm = new TextBlock();
        private Button btnSetupRFAlarm = new Button();
        private TextBlock txtSetupRFAlarm = new TextBlock();
        /// <summary>
        /// The first compressor alarm pair uses plain "Comp" with no digit, while the next two use
        /// Comp2 and Comp3; keep this naming when matching fields to their Click handlers.
        /// </summary>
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
        private Button btnSetupRemoteAlarm = new Button();
        private TextBlock txtSetupRemoteAlarm = new TextBlock();
        private Button btnSetupLowTempAlarm = new Button();
        private TextBlock txtSetupLowTempAlarm = new TextBlock();
        private Button btnSetupHighTempAlarm = new Button();
        private TextBlock txtSetupHighTempAlarm = new TextBlock();
        /// <summary>
        /// This field is named btnSetuplowHumidAlarm with a lowercase "l", unlike
        /// btnSetupHighHumidAlarm below; its handler btnSetuplowHumidAlarm_Click uses the same
        /// casing, and C# names are case-sensitive.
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
        private Button btnAIRangeSetupCO2LowerLimit = new Button();
        private TextBlock txtAIRangeSetupCO2LowerLimit = new TextBlock();
        private Button btnAIRangeSetupCO2UpperLimit = new Button();
        private TextBlock txtAIRangeSetupCO2UpperLimit = new TextBlock();

        /// <summary>
        /// RowDefinition objects are created here unattached; a single RowDefinition instance can
        /// belong to only one Grid's RowDefinitions collection, and adding it to a second one
        /// raises an exception.
        /// </summary>
        private RowDefinition rdeDefrostTemper = new RowDefinition();
        private RowDefinition rdefOA = new RowDefinition();
        private RowDefinition rdefEA = new RowDefinition();
        private RowDefinition rdefMA = new RowDefinition();

        /// <summary>
        /// Text blocks whose names follow the cur prefix; ConnectEvents wires no events for them,
        /// and each starts with empty Text until assigned.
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
        /// Images named imgOutput followed by an equipment label; none of them get an event handler
        /// in ConnectEvents, so they react to no input unless a handler is attached elsewhere in
        /// the class.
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
        /// <summary>
        /// txtVariable is a lone TextBlock placed after the output images, with no Button partner
        /// and no event wiring.
        /// </summary>
        private TextBlock txtVariable = new TextBlock();

        /// <summary>
        /// Images named imgWarn followed by a label; like the output images they get no handlers
        /// here. The pressure entry is spelled imgWarnDifferentailPressure, and references must
        /// match that spelling exactly.
        /// </summary>
        private Image imgWarnSupplyFan = new Image();
        private Image imgWarnReturnFan = new Image();
        private Image imgWarnCO2Sensor = new Image();
        private Image imgWarnTemperSensor = new Image();
        private Image imgWarnHumiSensor = new Image();
        private Image imgWarnComp1 = new Image();
        private Image imgWarnComp2 = new Image();
        private Image imgWarnComp3 = new Image();
        private Image imgWarnLamp = new Image();
        private Image imgWarnHeating = new Image();
        private Image imgWarnHumidify = new Image();
        private Image imgWarnWaterLeak = new Image();
        private Image imgWarnWaterLevelSensor = new Image();
        private Image imgWarnLowWaterLevel = new Image();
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
        private Image imgWarnDefrostTemperSensor = new Image();

        /// <summary>
        /// Display-only text blocks for the AO1 to AO4, Monitoring1 to Monitoring3, step and
        /// defrost-time names; none of them has a Button partner or an event subscription.
        /// </summary>
        private TextBlock txtAO1 = new TextBlock();
        private TextBlock txtAO2 = new TextBlock();
        private TextBlock txtAO3 = new TextBlock();
        private TextBlock txtAO4 = new TextBlock();
        private TextBlock txtMonitoring1 = new TextBlock();
        private TextBlock txtMonitoring2 = new TextBlock();
        private TextBlock txtMonitoring3 = new TextBlock();
        private TextBlock txtDehumiStep = new TextBlock();
        private TextBlock txtCoolingStep = new TextBlock();
        private TextBlock txtHeatingStep = new TextBlock();
        private TextBlock txtHumiStep = new TextBlock();
        private TextBlock txtDefrostTime = new TextBlock();

        /// <summary>
        /// Text blocks with the txtCP prefix, one per listed device name; ConnectEvents wires
        /// nothing on them.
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

        /// <summary>
        /// Text blocks whose names end in AccumTime; they carry no handlers and start with empty
        /// Text until assigned.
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
        /// Subscribes each interactive control to its handler with +=, so it must run once per
        /// instance: a second call adds a second subscription, and then one click on btnSetupTemper
        /// runs btnSetupTemper_Click twice (two handlers attached, two invocations). The controls
        /// are non-null here because every field is created by its initializer before any
        /// constructor body runs.
        /// </summary>
        private void ConnectEvents()
        {
            // These two images are the only controls wired through MouseUp; every other
            // subscription in this method is a Button Click.
            imgForcedDefrost.MouseUp += imgForcedDefrost_MouseUp;
            imgPower.MouseUp += imgPower_MouseUp;

            // Each line below attaches one Click handler named after its button plus "_Click", in
            // the same order as the Button fields are declared. A Button omitted from this list
            // would stay visible and clickable yet do nothing.
            btnSetupTemper.Click += btnSetupTemper_Click;
            btnSetupHumid.Click += btnSetupHumid_Click;
            btnSetupCO2.Click += btnSetupCO2_Click;
            btnSetupLamp.Click += btnSetupLamp_Click;
            // btnSchedule is wired like the setup buttons even though it has no text block
            // partner.
            btnSchedule.Click += btnSchedule_Click;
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
            // The button name ends in DefrostStartTemper while its text block field is
            // txtDefrostSetupDefrostStart; this subscription pairs by the button's name only.
            btnDefrostSetupDefrostStartTemper.Click += btnDefrostSetupDefrostStartTemper_Click;
            btnSetupPowerReturn.Click += btnSetupPowerReturn_Click;
            btnSetupStopDelay.Click += btnSetupStopDelay_Click;
            btnSetupCoolingDelay.Click += btnSetupCoolingDelay_Click;
            btnSetupHeatingDelay.Click += btnSetupHeatingDelay_Click;
            btnSetupHumidDelay.Click += btnSetupHumidDelay_Click;
            btnSetupPumpDown.Click += btnSetupPumpDown_Click;
            btnSetupDeHumidStopTemp.Click += btnSetupDeHumidStopTemp_Click;
            btnSetupCoolingStep.Click += btnSetupCoolingStep_Click;
            btnSetupHeatingStep.Click += btnSetupHeatingStep_Click;
            btnSetupHumidStep.Click += btnSetupHumidStep_Click;
            btnSetupCoolingAlternation.Click += btnSetupCoolingAlternation_Click;
            btnSetupHeatingAlternation.Click += btnSetupHeatingAlternation_Click;
            btnSetupHumidAlternation.Click += btnSetupHumidAlternation_Click;
            btnSetupDehumidAlternation.Click += btnSetupDehumidAlternation_Click;
            btnSetupCoolingHumid.Click += btnSetupCoolingHumid_Click;
            btnSetupDO18Output.Click += btnSetupDO18Output_Click;
            btnSetupAirBlowOPMode.Click += btnSetupAirBlowOPMode_Click;
            btnSetupSFAlarm.Click += btnSetupSFAlarm_Click;
            btnSetupRFAlarm.Click += btnSetupRFAlarm_Click;
            // btnSetupCompAlarm has no digit, unlike btnSetupComp2Alarm and btnSetupComp3Alarm on
            // the next two lines; each of the three has its own distinct handler.
            btnSetupCompAlarm.Click += btnSetupCompAlarm_Click;
            btnSetupComp2Alarm.Click += btnSetupComp2Alarm_Click;
            btnSetupComp3Alarm.Click += btnSetupComp3Alarm_Click;
            btnSetupLampAlarm.Click += btnSetupLampAlarm_Click;
            btnSetupHeatingAlarm.Click += btnSetupHeatingAlarm_Click;
            btnSetupHumidAlarm.Click += btnSetupHumidAlarm_Click;
            btnSetupLeakAlarm.Click += btnSetupLeakAlarm_Click;
            btnSetupDPAlarm.Click += btnSetupDPAlarm_Click;
            btnSetupHalonAlarm.Click += btnSetupHalonAlarm_Click;
            btnSetupRemoteAlarm.Click += btnSetupRemoteAlarm_Click;
            btnSetupLowTempAlarm.Click += btnSetupLowTempAlarm_Click;
            btnSetupHighTempAlarm.Click += btnSetupHighTempAlarm_Click;
            // The lowercase "l" in btnSetuplowHumidAlarm and btnSetuplowHumidAlarm_Click must stay
            // identical on both sides, or the build fails because neither name resolves.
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
            // The AO1 to AO4 output buttons and the AO1 to AO4 correction buttons that follow each
            // get their own handler, so the four outputs and four corrections are handled
            // independently.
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
            // These last two subscriptions finish the list; every Button field declared in the
            // class now has exactly one Click handler, and the view responds to button input only
            // after this method has run.
            btnAIRangeSetupCO2LowerLimit.Click += btnAIRangeSetupCO2LowerLimit_Click;
            btnAIRangeSetupCO2UpperLimit.Click += btnAIRangeSetupCO2UpperLimit_Click;
        }
    }
}
