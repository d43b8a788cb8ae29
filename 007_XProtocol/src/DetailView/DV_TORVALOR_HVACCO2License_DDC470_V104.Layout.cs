/*
 * Declares the WPF elements of a controller detail view and builds them in code instead of markup.
 * InitializeLayout fills every field with a new element. Buttons go through CreateButton, which
 * subscribes each one to its own click handler, and two images get MouseUp handlers. Text blocks,
 * borders, the other images, grid rows and chart parts are created bare: this code sets no
 * content, style, size or parent on any of them. Reference fields start as null, so
 * InitializeLayout has to run before any code reads these fields. It has to run on the UI thread,
 * because WPF elements stay bound to the thread that creates them.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
	public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
	{

		#region [화면 요소]

		/// <summary>
		/// Created empty in InitializeLayout. Like every field in this region, it is null until
		/// that method has run.
		/// </summary>
		private TextBlock txtDetailController;
		/// <summary>
		/// Created without a Source, so it draws nothing until code assigns an image to it.
		/// </summary>
		private Image imgNightMode;
		/// <summary>
		/// These are Borders rather than TextBlocks, so each can wrap one child and carry its own
		/// background and border brush. InitializeLayout creates all four with no child and default
		/// brushes. The first is referenced as bdCooing wherever it is used.
		/// </summary>
		private Border bdCooing, bdHeating, bdHumid, bdDehumid;
		/// <summary>
		/// These are the only two images that InitializeLayout wires to mouse input. Image has no
		/// Click event, so both rely on MouseUp.
		/// </summary>
		private Image imgForcedDefrost, imgPower;

		/// <summary>
		/// Chart parts from DynamicDataDisplay: a plotter, a date-time horizontal axis, a header
		/// and two axis titles. InitializeLayout builds each as a separate object and does not put
		/// the axis, header or titles into the plotter. They stay unconnected to it until code adds
		/// them.
		/// </summary>
		private ChartPlotter realtimePlotter;
		private HorizontalDateTimeAxis dateAxis;
		private Header plotterHeader1;
		private VerticalAxisTitle plotterUnit1;
		private HorizontalAxisTitle plotterXAxisTitle1;

		/// <summary>
		/// Three TextBlocks that are declared and created together, all left with empty text by
		/// InitializeLayout.
		/// </summary>
		private TextBlock txtHaronStop, txtRemoteStop, txtOutageRecovery;

		/// <summary>
		/// One button per setting. InitializeLayout creates each through CreateButton with a
		/// handler of its own, so a click goes straight to the code for that one setting. The order
		/// of this list matches the TextBlock list below, so the two can be read side by side.
		/// btnScheduleSetup is the only button with no TextBlock partner.
		/// </summary>
		private Button btnSetupTemper, btnSetupHumid, btnSetupCO2,
			btnFanPropSetupMode, btnFanPropSetupRunMin, btnFanPropSetupRunMax,
			btnSetupCoolingDeviation, btnSetupHeatingDeviation, btnSetupHumidifyDeviation, btnSetupDehumidifyDeviation, btnSetupCO2Deviation,
			btnSetupOADamper, btnSetupEADamper, btnSetupRADamper, btnSetupSADamper,
			btnDefrostSetupMode, btnDefrostSetupOperation, btnDefrostSetupCycle, btnDefrostSetupTime,
			btnDefrostSetupAirBlowDelay, btnDefrostSetupCoolingDelay, btnDefrostSetupAlarmDelay, btnDefrostSetupDefrostStartTemper,
			btnLampControl, btnLampCycle, btnLampOn,
			btnSetupHumidOutputType, btnSetupHumidOutputTime, btnSetupHumidOutputCycle,
			btnScheduleUse, btnScheduleStep, btnScheduleSetup,
			btnSetupPowerReturn, btnSetupStopDelay, btnSetupCoolingDelay, btnSetupHeatingDelay, btnSetupHumidDelay,
			btnSetupPumpDown, btnSetupDeHumidStopTemp, btnSetupCompRestartDelay,
			btnSetupCoolingStep, btnSetupHeatingStep, btnSetupCoolingAlternation, btnSetupHeatingAlternation, btnSetupDehumidAlternation,
			btnSetupDO18Output, btnSetupAirBlowOPMode, btnSetupHumidifierType, btnSetupHumidStep, btnSetupHumidAlternation, btnSetupCoolingHumid,
			btnSetupElectrodeVolt, btnSetupElectrodeCapacity, btnSetupElectrodeDranCount,
			btnSetupSFAlarm, btnSetupRFAlarm, btnSetupCompAlarm, btnSetupComp2Alarm, btnSetupComp3Alarm, btnSetupLampAlarm,
			btnSetupHeatingAlarm, btnSetupHumidAlarm, btnSetupLeakAlarm, btnSetupDPAlarm, btnSetupHalonAlarm,
			btnSetupWaterLevel1Alarm, btnSetupWaterLevel2Alarm, btnSetupRemoteAlarm,
			btnSetupLowTempAlarm, btnSetupHighTempAlarm, btnSetuplowHumidAlarm, btnSetupHighHumidAlarm,
			btnSetupRecordTempUpperLimit, btnSetupRecordTempLowerLimit, btnSetupRecordHumidUpperLimit, btnSetupRecordHumidLowerLimit,
			btnSetupTempCorrection, btnSetupHumidCorrection, btnSetupOutdoorTempCorrection, btnSetupOutdoorHumidCorrection,
			btnSetupExhaustTempCorrection, btnSetupExhaustHumidCorrection, btnSetupMixTempCorrection, btnSetupMixHumidCorrection,
			btnSetupCO2Correction, btnSetupDefrostTemperCorrection,
			btnSetupMonitoring1Correction, btnSetupMonitoring2Correction, btnSetupMonitoring3Correction,
			btnSetupOutdoorSensor, btnSetupExhaustSensor, btnSetupMixSensor, btnSetupAI4Sensor,
			btnSetupMonitoring1Sensor, btnSetupMonitoring2Sensor, btnSetupMonitoring3Sensor,
			btnSetupAO1Output, btnSetupAO2Output, btnSetupAO3Output, btnSetupAO4Output,
			btnSetupAO1Correction, btnSetupAO2Correction, btnSetupAO3Correction, btnSetupAO4Correction,
			btnSetupCO2PropMin, btnSetupCO2PropMax,
			btnAIRangeSetupCO2LowerLimit, btnAIRangeSetupCO2UpperLimit;

		/// <summary>
		/// Each TextBlock here is created on the same line as its button in InitializeLayout, which
		/// makes the pairs easy to find. txtDefrostSetupDefrostStart pairs with
		/// btnDefrostSetupDefrostStartTemper even though its name is shorter.
		/// </summary>
		private TextBlock txtSetupTemper, txtSetupHumid, txtSetupCO2,
			txtFanPropSetupMode, txtFanPropSetupRunMin, txtFanPropSetupRunMax,
			txtSetupCoolingDeviation, txtSetupHeatingDeviation, txtSetupHumidifyDeviation, txtSetupDehumidifyDeviation, txtSetupCO2Deviation,
			txtSetupOADamper, txtSetupEADamper, txtSetupRADamper, txtSetupSADamper,
			txtDefrostSetupMode, txtDefrostSetupOperation, txtDefrostSetupCycle, txtDefrostSetupTime,
			txtDefrostSetupAirBlowDelay, txtDefrostSetupCoolingDelay, txtDefrostSetupAlarmDelay, txtDefrostSetupDefrostStart,
			txtLampControl, txtLampCycle, txtLampOn,
			txtSetupHumidOutputType, txtSetupHumidOutputTime, txtSetupHumidOutputCycle,
			txtScheduleUse, txtScheduleStep,
			txtSetupPowerReturn, txtSetupStopDelay, txtSetupCoolingDelay, txtSetupHeatingDelay, txtSetupHumidDelay,
			txtSetupPumpDown, txtSetupDeHumidStopTemp, txtSetupCompRestartDelay,
			txtSetupCoolingStep, txtSetupHeatingStep, txtSetupCoolingAlternation, txtSetupHeatingAlternation, txtSetupDehumidAlternation,
			txtSetupDO18Output, txtSetupAirBlowOPMode, txtSetupHumidifierType, txtSetupHumidStep, txtSetupHumidAlternation, txtSetupCoolingHumid,
			txtSetupElectrodeVolt, txtSetupElectrodeCapacity, txtSetupElectrodeDranCount,
			txtSetupSFAlarm, txtSetupRFAlarm, txtSetupCompAlarm, txtSetupComp2Alarm, txtSetupComp3Alarm, txtSetupLampAlarm,
			txtSetupHeatingAlarm, txtSetupHumidAlarm, txtSetupLeakAlarm, txtSetupDPAlarm, txtSetupHalonAlarm,
			txtSetupWaterLevel1Alarm, txtSetupWaterLevel2Alarm, txtSetupRemoteAlarm,
			txtSetupLowTempAlarm, txtSetupHighTempAlarm, txtSetuplowHumidAlarm, txtSetupHighHumidAlarm,
			txtSetupRecordTempUpperLimit, txtSetupRecordTempLowerLimit, txtSetupRecordHumidUpperLimit, txtSetupRecordHumidLowerLimit,
			txtSetupTempCorrection, txtSetupHumidCorrection, txtSetupOutdoorTempCorrection, txtSetupOutdoorHumidCorrection,
			txtSetupExhaustTempCorrection, txtSetupExhaustHumidCorrection, txtSetupMixTempCorrection, txtSetupMixHumidCorrection,
			txtSetupCO2Correction, txtSetupDefrostTemperCorrection,
			txtSetupMonitoring1Correction, txtSetupMonitoring2Correction, txtSetupMonitoring3Correction,
			txtSetupOutdoorSensor, txtSetupExhaustSensor, txtSetupMixSensor, txtSetupAI4Sensor,
			txtSetupMonitoring1Sensor, txtSetupMonitoring2Sensor, txtSetupMonitoring3Sensor,
			txtSetupAO1Output, txtSetupAO2Output, txtSetupAO3Output, txtSetupAO4Output,
			txtSetupAO1Correction, txtSetupAO2Correction, txtSetupAO3Correction, txtSetupAO4Correction,
			txtSetupCO2PropMin, txtSetupCO2PropMax,
			txtAIRangeSetupCO2LowerLimit, txtAIRangeSetupCO2UpperLimit;

		/// <summary>
		/// Grid rows kept as fields so that code can reach these particular rows by reference. A
		/// new RowDefinition has the default star height until its Height is changed. Note the
		/// prefixes differ: rdeDefrostTemper versus rdefOA, rdefEA and rdefMA.
		/// </summary>
		private RowDefinition rdeDefrostTemper, rdefOA, rdefEA, rdefMA;

		/// <summary>
		/// The first six come in pairs, each plain name followed by a name with Set in it
		/// (curTemper then curSetTemper). curDefrostTemper pairs with curDefrostTemperSet. The last
		/// six pair a Temper block with a Humi block.
		/// </summary>
		private TextBlock curTemper, curSetTemper, curHumid, curSetHumid, curCO2, curSetCO2,
			curDefrostTemper, curDefrostTemperSet,
			curOutdoorTemper, curOutdoorHumi, curExhaustTemper, curExhaustHumi, curMixedTemper, curMixedHumi;

		/// <summary>
		/// Created without a Source. An Image with no Source and no explicit Width or Height
		/// measures to zero size, so none of these shows until code gives it a picture.
		/// </summary>
		private Image imgOutputSupplyFan, imgOutputReturnFan,
			imgOutputSol1, imgOutputComp1, imgOutputSol2, imgOutputComp2, imgOutputSol3, imgOutputComp3,
			imgOutputLamp, imgOutputDefrost,
			imgOutputRH1, imgOutputRH2, imgOutputRH3, imgOutputRH4,
			imgOutputCO2Fan, imgOutputHH1, imgOutputHH2,
			imgOutputWaterLeak, imgOutputWaterSupply, imgOutputAlarm;

		/// <summary>
		/// A single TextBlock, created empty alongside the output images.
		/// </summary>
		private TextBlock txtVariable;

		/// <summary>
		/// Built the same way as the output images: no Source at creation. The names must be used
		/// exactly as written, including imgWarnOverCurent, imgWarnDran and
		/// imgWarnDifferentailPressure.
		/// </summary>
		private Image imgWarnSupplyFan, imgWarnReturnFan, imgWarnCO2Sensor, imgWarnNeedWater, imgWarnOverCurent,
			imgWarnAI1, imgWarnAI2, imgWarnAI3, imgWarnAI4, imgWarnAI5, imgWarnAI6,
			imgWarnComp1, imgWarnComp2, imgWarnComp3, imgWarnLamp, imgWarnHeating, imgWarnHumidify,
			imgWarnWaterLeak, imgWarnWaterLevelSensor, imgWarnDran,
			imgWarnLowTemper, imgWarnHighTemper, imgWarnLowHumi, imgWarnHighHumi,
			imgWarnWaterSupply, imgWarnDifferentailPressure,
			imgWarnOutdoorTemperSensor, imgWarnOutdoorHumiSensor, imgWarnExhaustTemperSensor, imgWarnExhaustHumiSensor,
			imgWarnMixedTemperSensor, imgWarnMixedHumiSensor;

		/// <summary>
		/// Plain TextBlocks created in the last block of InitializeLayout, each with empty text.
		/// WPF lets an element have only one parent, so each one can appear in only one place in
		/// the view.
		/// </summary>
		private TextBlock txtAO1, txtAO2, txtAO3, txtAO4,
			txtMonitoring1, txtMonitoring2, txtMonitoring3,
			txtDefrostTime, txtScheduleCurrentStep, txtScheduleSetTime, txtScheduleRemainTime,
			txtCPSF, txtCPRF, txtCPComp1, txtCPComp2, txtCPComp3, txtCPLamp, txtCPRH, txtCPHH,
			txtCPWaterLeak, txtCPDP, txtCPHalon, txtCPRemote, txtCPWaterLevel1, txtCPWaterLevel2,
			txtComp1AccumTime, txtComp2AccumTime, txtComp3AccumTime, txtCO2FanAccumTime,
			txtHumi1AccumTime, txtHumi2AccumTime,
			txtHeating1AccumTime, txtHeating2AccumTime, txtHeating3AccumTime, txtHeating4AccumTime;

		#endregion

		#region [화면 요소 구성]

		/// <summary>
		/// Creates a Button, subscribes the given handler to its Click event and returns the
		/// button, so each call fits inside a field assignment. The method is static and touches no
		/// instance state. Callers pass instance methods as method groups, and the resulting
		/// delegate keeps this view as its target, so clicks still reach the view's own handlers.
		/// </summary>
		private static Button CreateButton(RoutedEventHandler handler)
		{
			var button = new Button();
			// ButtonBase raises Click when the mouse is released over the button (the default
			// click mode) and also from the keyboard, so one handler covers both kinds of
			// activation.
			button.Click += handler;
			return button;
		}

		/// <summary>
		/// Assigns a new element to every field declared above and wires the handlers for buttons
		/// and the two interactive images. Each call makes fresh instances and overwrites the
		/// fields. Elements from an earlier call keep their own subscriptions, but the fields no
		/// longer point to them. Calling this again after the first set is placed would leave the
		/// displayed controls cut off from the code that updates them.
		/// </summary>
		private void InitializeLayout()
		{
			// These header elements are created with no handlers. Only imgForcedDefrost and
			// imgPower below get input wiring in this part.
			txtDetailController = new TextBlock();
			imgNightMode = new Image();
			bdCooing = new Border();
			bdHeating = new Border();
			bdHumid = new Border();
			bdDehumid = new Border();

			imgForcedDefrost = new Image();
			// MouseUp fires when any mouse button, left or right, is released over the image. The
			// image can only be hit once it has a Source or an explicit size, because until then
			// it is zero-sized.
			imgForcedDefrost.MouseUp += imgForcedDefrost_MouseUp;
			imgPower = new Image();
			imgPower.MouseUp += imgPower_MouseUp;

			// The plotter and its four helper parts are created one after another as independent
			// objects. Connecting them is left to the code that places the chart.
			realtimePlotter = new ChartPlotter();
			dateAxis = new HorizontalDateTimeAxis();
			plotterHeader1 = new Header();
			plotterUnit1 = new VerticalAxisTitle();
			plotterXAxisTitle1 = new HorizontalAxisTitle();

			// Created together to match their shared declaration, each with empty text.
			txtHaronStop = new TextBlock();
			txtRemoteStop = new TextBlock();
			txtOutageRecovery = new TextBlock();

			// Each setting is built on one line: CreateButton wires the button to a handler, and
			// the display TextBlock is created right after. For example, btnSetupTemper is wired
			// to btnSetupTemper_Click and txtSetupTemper gets a new empty TextBlock. Most handlers
			// share the field's base name, but not all, so check the argument when tracing a
			// button.
			btnSetupTemper = CreateButton(btnSetupTemper_Click); txtSetupTemper = new TextBlock();
			btnSetupHumid = CreateButton(btnSetupHumid_Click); txtSetupHumid = new TextBlock();
			btnSetupCO2 = CreateButton(btnSetupCO2_Click); txtSetupCO2 = new TextBlock();
			btnFanPropSetupMode = CreateButton(btnFanPropSetupMode_Click); txtFanPropSetupMode = new TextBlock();
			btnFanPropSetupRunMin = CreateButton(btnFanPropSetupRunMin_Click); txtFanPropSetupRunMin = new TextBlock();
			btnFanPropSetupRunMax = CreateButton(btnFanPropSetupRunMax_Click); txtFanPropSetupRunMax = new TextBlock();
			btnSetupCoolingDeviation = CreateButton(btnSetupCoolingDeviation_Click); txtSetupCoolingDeviation = new TextBlock();
			btnSetupHeatingDeviation = CreateButton(btnSetupHeatingDeviation_Click); txtSetupHeatingDeviation = new TextBlock();
			btnSetupHumidifyDeviation = CreateButton(btnSetupHumidifyDeviation_Click); txtSetupHumidifyDeviation = new TextBlock();
			btnSetupDehumidifyDeviation = CreateButton(btnSetupDehumidifyDeviation_Click); txtSetupDehumidifyDeviation = new TextBlock();
			btnSetupCO2Deviation = CreateButton(btnSetupCO2Deviation_Click); txtSetupCO2Deviation = new TextBlock();
			btnSetupOADamper = CreateButton(btnSetupOADamper_Click); txtSetupOADamper = new TextBlock();
			btnSetupEADamper = CreateButton(btnSetupEADamper_Click); txtSetupEADamper = new TextBlock();
			btnSetupRADamper = CreateButton(btnSetupRADamper_Click); txtSetupRADamper = new TextBlock();
			btnSetupSADamper = CreateButton(btnSetupSADamper_Click); txtSetupSADamper = new TextBlock();
			btnDefrostSetupMode = CreateButton(btnDefrostSetupMode_Click); txtDefrostSetupMode = new TextBlock();
			btnDefrostSetupOperation = CreateButton(btnDefrostSetupOperation_Click); txtDefrostSetupOperation = new TextBlock();
			btnDefrostSetupCycle = CreateButton(btnDefrostSetupCycle_Click); txtDefrostSetupCycle = new TextBlock();
			btnDefrostSetupTime = CreateButton(btnDefrostSetupTime_Click); txtDefrostSetupTime = new TextBlock();
			btnDefrostSetupAirBlowDelay = CreateButton(btnDefrostSetupAirBlowDelay_Click); txtDefrostSetupAirBlowDelay = new TextBlock();
			btnDefrostSetupCoolingDelay = CreateButton(btnDefrostSetupCoolingDelay_Click); txtDefrostSetupCoolingDelay = new TextBlock();
			btnDefrostSetupAlarmDelay = CreateButton(btnDefrostSetupAlarmDelay_Click); txtDefrostSetupAlarmDelay = new TextBlock();
			// The button's name ends in StartTemper and its handler matches that name. The
			// TextBlock that goes with it is txtDefrostSetupDefrostStart.
			btnDefrostSetupDefrostStartTemper = CreateButton(btnDefrostSetupDefrostStartTemper_Click); txtDefrostSetupDefrostStart = new TextBlock();
			btnLampControl = CreateButton(btnLampControl_Click); txtLampControl = new TextBlock();
			btnLampCycle = CreateButton(btnLampCycle_Click); txtLampCycle = new TextBlock();
			btnLampOn = CreateButton(btnLampOn_Click); txtLampOn = new TextBlock();
			btnSetupHumidOutputType = CreateButton(btnSetupHumidOutputType_Click); txtSetupHumidOutputType = new TextBlock();
			btnSetupHumidOutputTime = CreateButton(btnSetupHumidOutputTime_Click); txtSetupHumidOutputTime = new TextBlock();
			btnSetupHumidOutputCycle = CreateButton(btnSetupHumidOutputCycle_Click); txtSetupHumidOutputCycle = new TextBlock();
			// The handler name differs from the field name here: btnScheduleUse is wired to
			// btnScheduleSetupUse_Click. Search by handler name when tracing what this button
			// does.
			btnScheduleUse = CreateButton(btnScheduleSetupUse_Click); txtScheduleUse = new TextBlock();
			btnScheduleStep = CreateButton(btnScheduleStep_Click); txtScheduleStep = new TextBlock();
			// This button gets btnSetting_Schedule_Click and no TextBlock, which matches its lone
			// entry in the button list.
			btnScheduleSetup = CreateButton(btnSetting_Schedule_Click);
			btnSetupPowerReturn = CreateButton(btnSetupPowerReturn_Click); txtSetupPowerReturn = new TextBlock();
			btnSetupStopDelay = CreateButton(btnSetupStopDelay_Click); txtSetupStopDelay = new TextBlock();
			btnSetupCoolingDelay = CreateButton(btnSetupCoolingDelay_Click); txtSetupCoolingDelay = new TextBlock();
			btnSetupHeatingDelay = CreateButton(btnSetupHeatingDelay_Click); txtSetupHeatingDelay = new TextBlock();
			btnSetupHumidDelay = CreateButton(btnSetupHumidDelay_Click); txtSetupHumidDelay = new TextBlock();
			btnSetupPumpDown = CreateButton(btnSetupPumpDown_Click); txtSetupPumpDown = new TextBlock();
			btnSetupDeHumidStopTemp = CreateButton(btnSetupDeHumidStopTemp_Click); txtSetupDeHumidStopTemp = new TextBlock();
			// The field btnSetupCompRestartDelay is wired to the handler spelled
			// btnSetupCompRestartDealy_Click. Renaming either one means updating this line to keep
			// them connected.
			btnSetupCompRestartDelay = CreateButton(btnSetupCompRestartDealy_Click); txtSetupCompRestartDelay = new TextBlock();
			btnSetupCoolingStep = CreateButton(btnSetupCoolingStep_Click); txtSetupCoolingStep = new TextBlock();
			btnSetupHeatingStep = CreateButton(btnSetupHeatingStep_Click); txtSetupHeatingStep = new TextBlock();
			btnSetupCoolingAlternation = CreateButton(btnSetupCoolingAlternation_Click); txtSetupCoolingAlternation = new TextBlock();
			btnSetupHeatingAlternation = CreateButton(btnSetupHeatingAlternation_Click); txtSetupHeatingAlternation = new TextBlock();
			btnSetupDehumidAlternation = CreateButton(btnSetupDehumidAlternation_Click); txtSetupDehumidAlternation = new TextBlock();
			btnSetupDO18Output = CreateButton(btnSetupDO18Output_Click); txtSetupDO18Output = new TextBlock();
			btnSetupAirBlowOPMode = CreateButton(btnSetupAirBlowOPMode_Click); txtSetupAirBlowOPMode = new TextBlock();
			btnSetupHumidifierType = CreateButton(btnSetupHumidifierType_Click); txtSetupHumidifierType = new TextBlock();
			btnSetupHumidStep = CreateButton(btnSetupHumidStep_Click); txtSetupHumidStep = new TextBlock();
			btnSetupHumidAlternation = CreateButton(btnSetupHumidAlternation_Click); txtSetupHumidAlternation = new TextBlock();
			btnSetupCoolingHumid = CreateButton(btnSetupCoolingHumid_Click); txtSetupCoolingHumid = new TextBlock();
			btnSetupElectrodeVolt = CreateButton(btnSetupElectrodeVolt_Click); txtSetupElectrodeVolt = new TextBlock();
			btnSetupElectrodeCapacity = CreateButton(btnSetupElectrodeCapacity_Click); txtSetupElectrodeCapacity = new TextBlock();
			btnSetupElectrodeDranCount = CreateButton(btnSetupElectrodeDranCount_Click); txtSetupElectrodeDranCount = new TextBlock();
			btnSetupSFAlarm = CreateButton(btnSetupSFAlarm_Click); txtSetupSFAlarm = new TextBlock();
			btnSetupRFAlarm = CreateButton(btnSetupRFAlarm_Click); txtSetupRFAlarm = new TextBlock();
			btnSetupCompAlarm = CreateButton(btnSetupCompAlarm_Click); txtSetupCompAlarm = new TextBlock();
			btnSetupComp2Alarm = CreateButton(btnSetupComp2Alarm_Click); txtSetupComp2Alarm = new TextBlock();
			btnSetupComp3Alarm = CreateButton(btnSetupComp3Alarm_Click); txtSetupComp3Alarm = new TextBlock();
			btnSetupLampAlarm = CreateButton(btnSetupLampAlarm_Click); txtSetupLampAlarm = new TextBlock();
			btnSetupHeatingAlarm = CreateButton(btnSetupHeatingAlarm_Click); txtSetupHeatingAlarm = new TextBlock();
			btnSetupHumidAlarm = CreateButton(btnSetupHumidAlarm_Click); txtSetupHumidAlarm = new TextBlock();
			btnSetupLeakAlarm = CreateButton(btnSetupLeakAlarm_Click); txtSetupLeakAlarm = new TextBlock();
			btnSetupDPAlarm = CreateButton(btnSetupDPAlarm_Click); txtSetupDPAlarm = new TextBlock();
			btnSetupHalonAlarm = CreateButton(btnSetupHalonAlarm_Click); txtSetupHalonAlarm = new TextBlock();
			btnSetupWaterLevel1Alarm = CreateButton(btnSetupWaterLevel1Alarm_Click); txtSetupWaterLevel1Alarm = new TextBlock();
			btnSetupWaterLevel2Alarm = CreateButton(btnSetupWaterLevel2Alarm_Click); txtSetupWaterLevel2Alarm = new TextBlock();
			btnSetupRemoteAlarm = CreateButton(btnSetupRemoteAlarm_Click); txtSetupRemoteAlarm = new TextBlock();
			btnSetupLowTempAlarm = CreateButton(btnSetupLowTempAlarm_Click); txtSetupLowTempAlarm = new TextBlock();
			btnSetupHighTempAlarm = CreateButton(btnSetupHighTempAlarm_Click); txtSetupHighTempAlarm = new TextBlock();
			btnSetuplowHumidAlarm = CreateButton(btnSetuplowHumidAlarm_Click); txtSetuplowHumidAlarm = new TextBlock();
			btnSetupHighHumidAlarm = CreateButton(btnSetupHighHumidAlarm_Click); txtSetupHighHumidAlarm = new TextBlock();
			btnSetupRecordTempUpperLimit = CreateButton(btnSetupRecordTempUpperLimit_Click); txtSetupRecordTempUpperLimit = new TextBlock();
			btnSetupRecordTempLowerLimit = CreateButton(btnSetupRecordTempLowerLimit_Click); txtSetupRecordTempLowerLimit = new TextBlock();
			btnSetupRecordHumidUpperLimit = CreateButton(btnSetupRecordHumidUpperLimit_Click); txtSetupRecordHumidUpperLimit = new TextBlock();
			btnSetupRecordHumidLowerLimit = CreateButton(btnSetupRecordHumidLowerLimit_Click); txtSetupRecordHumidLowerLimit = new TextBlock();
			btnSetupTempCorrection = CreateButton(btnSetupTempCorrection_Click); txtSetupTempCorrection = new TextBlock();
			btnSetupHumidCorrection = CreateButton(btnSetupHumidCorrection_Click); txtSetupHumidCorrection = new TextBlock();
			btnSetupOutdoorTempCorrection = CreateButton(btnSetupOutdoorTempCorrection_Click); txtSetupOutdoorTempCorrection = new TextBlock();
			btnSetupOutdoorHumidCorrection = CreateButton(btnSetupOutdoorHumidCorrection_Click); txtSetupOutdoorHumidCorrection = new TextBlock();
			btnSetupExhaustTempCorrection = CreateButton(btnSetupExhaustTempCorrection_Click); txtSetupExhaustTempCorrection = new TextBlock();
			btnSetupExhaustHumidCorrection = CreateButton(btnSetupExhaustHumidCorrection_Click); txtSetupExhaustHumidCorrection = new TextBlock();
			btnSetupMixTempCorrection = CreateButton(btnSetupMixTempCorrection_Click); txtSetupMixTempCorrection = new TextBlock();
			btnSetupMixHumidCorrection = CreateButton(btnSetupMixHumidCorrection_Click); txtSetupMixHumidCorrection = new TextBlock();
			btnSetupCO2Correction = CreateButton(btnSetupCO2Correction_Click); txtSetupCO2Correction = new TextBlock();
			btnSetupDefrostTemperCorrection = CreateButton(btnSetupDefrostTemperCorrection_Click); txtSetupDefrostTemperCorrection = new TextBlock();
			btnSetupMonitoring1Correction = CreateButton(btnSetupMonitoring1Correction_Click); txtSetupMonitoring1Correction = new TextBlock();
			btnSetupMonitoring2Correction = CreateButton(btnSetupMonitoring2Correction_Click); txtSetupMonitoring2Correction = new TextBlock();
			btnSetupMonitoring3Correction = CreateButton(btnSetupMonitoring3Correction_Click); txtSetupMonitoring3Correction = new TextBlock();
			btnSetupOutdoorSensor = CreateButton(btnSetupOutdoorSensor_Click); txtSetupOutdoorSensor = new TextBlock();
			btnSetupExhaustSensor = CreateButton(btnSetupExhaustSensor_Click); txtSetupExhaustSensor = new TextBlock();
			btnSetupMixSensor = CreateButton(btnSetupMixSensor_Click); txtSetupMixSensor = new TextBlock();
			btnSetupAI4Sensor = CreateButton(btnSetupAI4Sensor_Click); txtSetupAI4Sensor = new TextBlock();
			btnSetupMonitoring1Sensor = CreateButton(btnSetupMonitoring1Sensor_Click); txtSetupMonitoring1Sensor = new TextBlock();
			btnSetupMonitoring2Sensor = CreateButton(btnSetupMonitoring2Sensor_Click); txtSetupMonitoring2Sensor = new TextBlock();
			btnSetupMonitoring3Sensor = CreateButton(btnSetupMonitoring3Sensor_Click); txtSetupMonitoring3Sensor = new TextBlock();
			btnSetupAO1Output = CreateButton(btnSetupAO1Output_Click); txtSetupAO1Output = new TextBlock();
			btnSetupAO2Output = CreateButton(btnSetupAO2Output_Click); txtSetupAO2Output = new TextBlock();
			btnSetupAO3Output = CreateButton(btnSetupAO3Output_Click); txtSetupAO3Output = new TextBlock();
			btnSetupAO4Output = CreateButton(btnSetupAO4Output_Click); txtSetupAO4Output = new TextBlock();
			btnSetupAO1Correction = CreateButton(btnSetupAO1Correction_Click); txtSetupAO1Correction = new TextBlock();
			btnSetupAO2Correction = CreateButton(btnSetupAO2Correction_Click); txtSetupAO2Correction = new TextBlock();
			btnSetupAO3Correction = CreateButton(btnSetupAO3Correction_Click); txtSetupAO3Correction = new TextBlock();
			btnSetupAO4Correction = CreateButton(btnSetupAO4Correction_Click); txtSetupAO4Correction = new TextBlock();
			btnSetupCO2PropMin = CreateButton(btnSetupCO2PropMin_Click); txtSetupCO2PropMin = new TextBlock();
			btnSetupCO2PropMax = CreateButton(btnSetupCO2PropMax_Click); txtSetupCO2PropMax = new TextBlock();
			btnAIRangeSetupCO2LowerLimit = CreateButton(btnAIRangeSetupCO2LowerLimit_Click); txtAIRangeSetupCO2LowerLimit = new TextBlock();
			btnAIRangeSetupCO2UpperLimit = CreateButton(btnAIRangeSetupCO2UpperLimit_Click); txtAIRangeSetupCO2UpperLimit = new TextBlock();

			// New rows with default star height. A RowDefinition can belong to only one Grid's row
			// collection at a time.
			rdeDefrostTemper = new RowDefinition();
			rdefOA = new RowDefinition();
			rdefEA = new RowDefinition();
			rdefMA = new RowDefinition();

			// Created with no Text, so they show nothing until code assigns values. Because they
			// are fields, the same instances can be updated again and again without rebuilding the
			// view.
			curTemper = new TextBlock();
			curSetTemper = new TextBlock();
			curHumid = new TextBlock();
			curSetHumid = new TextBlock();
			curCO2 = new TextBlock();
			curSetCO2 = new TextBlock();
			curDefrostTemper = new TextBlock();
			curDefrostTemperSet = new TextBlock();
			curOutdoorTemper = new TextBlock();
			curOutdoorHumi = new TextBlock();
			curExhaustTemper = new TextBlock();
			curExhaustHumi = new TextBlock();
			curMixedTemper = new TextBlock();
			curMixedHumi = new TextBlock();

			// Output images, created in the same order as their declaration, none of them with a
			// Source yet.
			imgOutputSupplyFan = new Image();
			imgOutputReturnFan = new Image();
			imgOutputSol1 = new Image();
			imgOutputComp1 = new Image();
			imgOutputSol2 = new Image();
			imgOutputComp2 = new Image();
			imgOutputSol3 = new Image();
			imgOutputComp3 = new Image();
			imgOutputLamp = new Image();
			imgOutputDefrost = new Image();
			imgOutputRH1 = new Image();
			imgOutputRH2 = new Image();
			imgOutputRH3 = new Image();
			imgOutputRH4 = new Image();
			imgOutputCO2Fan = new Image();
			imgOutputHH1 = new Image();
			imgOutputHH2 = new Image();
			imgOutputWaterLeak = new Image();
			imgOutputWaterSupply = new Image();
			imgOutputAlarm = new Image();

			// Created on its own between the output and warning images.
			txtVariable = new TextBlock();

			// Warning images, created bare like the output images. Being visible depends entirely
			// on code assigning a Source later.
			imgWarnSupplyFan = new Image();
			imgWarnReturnFan = new Image();
			imgWarnCO2Sensor = new Image();
			imgWarnNeedWater = new Image();
			imgWarnOverCurent = new Image();
			imgWarnAI1 = new Image();
			imgWarnAI2 = new Image();
			imgWarnAI3 = new Image();
			imgWarnAI4 = new Image();
			imgWarnAI5 = new Image();
			imgWarnAI6 = new Image();
			imgWarnComp1 = new Image();
			imgWarnComp2 = new Image();
			imgWarnComp3 = new Image();
			imgWarnLamp = new Image();
			imgWarnHeating = new Image();
			imgWarnHumidify = new Image();
			imgWarnWaterLeak = new Image();
			imgWarnWaterLevelSensor = new Image();
			imgWarnDran = new Image();
			imgWarnLowTemper = new Image();
			imgWarnHighTemper = new Image();
			imgWarnLowHumi = new Image();
			imgWarnHighHumi = new Image();
			imgWarnWaterSupply = new Image();
			imgWarnDifferentailPressure = new Image();
			imgWarnOutdoorTemperSensor = new Image();
			imgWarnOutdoorHumiSensor = new Image();
			imgWarnExhaustTemperSensor = new Image();
			imgWarnExhaustHumiSensor = new Image();
			imgWarnMixedTemperSensor = new Image();
			imgWarnMixedHumiSensor = new Image();

			// The remaining TextBlocks, created in declaration order. Every field in the class is
			// non-null only from the end of this method onward.
			txtAO1 = new TextBlock();
			txtAO2 = new TextBlock();
			txtAO3 = new TextBlock();
			txtAO4 = new TextBlock();
			txtMonitoring1 = new TextBlock();
			txtMonitoring2 = new TextBlock();
			txtMonitoring3 = new TextBlock();
			txtDefrostTime = new TextBlock();
			txtScheduleCurrentStep = new TextBlock();
			txtScheduleSetTime = new TextBlock();
			txtScheduleRemainTime = new TextBlock();
			// The txtCP group is created here, in the same order as its declaration.
			txtCPSF = new TextBlock();
			txtCPRF = new TextBlock();
			txtCPComp1 = new TextBlock();
			txtCPComp2 = new TextBlock();
			txtCPComp3 = new TextBlock();
			txtCPLamp = new TextBlock();
			txtCPRH = new TextBlock();
			txtCPHH = new TextBlock();
			txtCPWaterLeak = new TextBlock();
			txtCPDP = new TextBlock();
			txtCPHalon = new TextBlock();
			txtCPRemote = new TextBlock();
			txtCPWaterLevel1 = new TextBlock();
			txtCPWaterLevel2 = new TextBlock();
			// The AccumTime blocks close the method. After this line, every field declared in this
			// file holds a new element.
			txtComp1AccumTime = new TextBlock();
			txtComp2AccumTime = new TextBlock();
			txtComp3AccumTime = new TextBlock();
			txtCO2FanAccumTime = new TextBlock();
			txtHumi1AccumTime = new TextBlock();
			txtHumi2AccumTime = new TextBlock();
			txtHeating1AccumTime = new TextBlock();
			txtHeating2AccumTime = new TextBlock();
			txtHeating3AccumTime = new TextBlock();
			txtHeating4AccumTime = new TextBlock();
		}

		#endregion
	}
}
