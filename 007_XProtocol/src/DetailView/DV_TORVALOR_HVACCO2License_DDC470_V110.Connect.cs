/*
 * Builds the whole visual tree of a climate controller's detail view (cooling, heating, humidity,
 * CO₂, defrost, lamp and schedule) in code. It builds it from the class's control fields, which
 * must already exist when it runs because each one is handed straight to a layout helper. The
 * statically imported DetailViewLayout helpers wrap those fields in titled rows, groups, LED items
 * and a plot. PlaceControls stacks the results in one StackPanel, which becomes the view's Content
 * inside a ScrollViewer. The fields keep their names, so code elsewhere in the class reaches the
 * same controls and RowDefinitions directly after layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static XProtocol.DetailView.DetailViewLayout;

namespace XProtocol.DetailView
{
    // This view has no XAML: its controls are the fields created in DV_TORVALOR_HVACCO2License_DDC470_V110.Controls.cs.
    // PlaceControls puts them into the view, as a XAML file would: each setup button carries the
    // title and value TextBlocks BaseDetailView's sender-taking helpers read, and the view's
    // Resources get the HVACStateON/HVACStateOFF styles Init reads.
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110
    {
        /// <summary>
        /// Call it once per view instance: each call puts the same field controls into new
        /// containers, and WPF gives an element only one parent, so a second call would try to
        /// re-parent controls the first panel still holds. The order of the Add calls is the order
        /// on screen: header row, realtime plot, current-value grid, setting groups, then output
        /// and warning LEDs and the read-only counters.
        /// </summary>
        private void PlaceControls()
        {
            // Both styles come from StateStyle and differ only in brush, LimeGreen under the ON
            // key and LightGray under the OFF key; the key strings are the names Init looks up, so
            // renaming one here means renaming it there as well.
            Resources["HVACStateON"] = StateStyle(Brushes.LimeGreen);
            Resources["HVACStateOFF"] = StateStyle(Brushes.LightGray);

            // The two stop indicators get fixed captions here because they go into the header row
            // as bare TextBlocks with no title wrapper, so their own Text is all they show;
            // txtDetailController and txtOutageRecovery, placed the same way, get no text from
            // this method.
            txtHaronStop.Text = "Halon stop";
            txtRemoteStop.Text = "Remote stop";
            StackPanel root = new StackPanel();
            // Header row, left to right: controller name, the power and forced-defrost images
            // sized to 32 by SizedImage, four captioned state borders in the order cooling,
            // heating, humidify, dehumidify, then the stop and outage-recovery texts.
            root.Children.Add(ItemsRow(txtDetailController, SizedImage(imgPower, 32), SizedImage(imgForcedDefrost, 32),
                StateBorder("Cooling", bdCooing), StateBorder("Heating", bdHeating), StateBorder("Humidify", bdHumid), StateBorder("Dehumidify", bdDehumid),
                txtHaronStop, txtRemoteStop, txtOutageRecovery));

            // A vertical StackPanel, like the ScrollViewer around it, measures its children with
            // unlimited height, so the chart would get no definite height from its container; the
            // explicit 250 gives it one.
            realtimePlotter.Height = 250;
            // Plotter ties the chart to its date axis and to the header, unit and x-axis title
            // TextBlocks; "Realtime" and the unit caption are passed as plain text, so editing
            // them changes labels only.
            root.Children.Add(Plotter(realtimePlotter, dateAxis, plotterHeader1, "Realtime", plotterUnit1, "℃ / % / ppm", plotterXAxisTitle1));

            // The rows ShowTHCurrentInCurValuesPanel opens (45) and closes (0) for the optional sensors.
            Grid current = new Grid();
            // The first row holds the six main readings, each measured value beside its setpoint;
            // it gets a fresh RowDefinition that no field holds, so it is not among the named rows
            // other code opens and closes.
            AddValuesRow(current, new RowDefinition(), ValueText("Temperature", curTemper), ValueText("Set temperature", curSetTemper),
                ValueText("Humidity", curHumid), ValueText("Set humidity", curSetHumid), ValueText("CO₂", curCO2), ValueText("Set CO₂", curSetCO2));
            // The defrost row and the three monitoring rows use named RowDefinitions, so a
            // sensor's pair of values shows or hides together when its row height changes; a value
            // added to one of these calls falls under the same toggle.
            AddValuesRow(current, rdeDefrostTemper, ValueText("Defrost temperature", curDefrostTemper), ValueText("Defrost setpoint", curDefrostTemperSet));
            AddValuesRow(current, rMonitoring1, ValueText("Monitoring 1 temperature", curMonitoringTemp1), ValueText("Monitoring 1 humidity", curMonitoringHumi1));
            AddValuesRow(current, rMonitoring2, ValueText("Monitoring 2 temperature", curMonitoringTemp2), ValueText("Monitoring 2 humidity", curMonitoringHumi2));
            AddValuesRow(current, rMonitoring3, ValueText("Monitoring 3 temperature", curMonitoringTemp3), ValueText("Monitoring 3 humidity", curMonitoringHumi3));
            root.Children.Add(current);

            // Every SetupButton call binds a caption, a Button field and the TextBlock that shows
            // that setting; the TextBlock given with a button is the one the sender-taking helpers
            // reach from it, so swapping two value TextBlocks here would put a value under the
            // wrong caption.
            root.Children.Add(GroupOf("Setpoints",
                SetupButton("Temperature", btnSetupTemper, txtSetupTemper),
                SetupButton("Humidity", btnSetupHumid, txtSetupHumid),
                SetupButton("CO₂", btnSetupCO2, txtSetupCO2)));
            root.Children.Add(GroupOf("Fan output",
                SetupButton("Fan output mode", btnFanPropSetupMode, txtFanPropSetupMode),
                SetupButton("Fan output min", btnFanPropSetupRunMin, txtFanPropSetupRunMin),
                SetupButton("Fan output max", btnFanPropSetupRunMax, txtFanPropSetupRunMax)));
            // One deviation setting per controlled quantity: cooling and heating for temperature,
            // humidify and dehumidify for humidity, and one for CO₂, matching the three setpoints
            // above.
            root.Children.Add(GroupOf("Deviations",
                SetupButton("Cooling deviation", btnSetupCoolingDeviation, txtSetupCoolingDeviation),
                SetupButton("Heating deviation", btnSetupHeatingDeviation, txtSetupHeatingDeviation),
                SetupButton("Humidify deviation", btnSetupHumidifyDeviation, txtSetupHumidifyDeviation),
                SetupButton("Dehumidify deviation", btnSetupDehumidifyDeviation, txtSetupDehumidifyDeviation),
                SetupButton("CO₂ deviation", btnSetupCO2Deviation, txtSetupCO2Deviation)));
            root.Children.Add(GroupOf("Dampers",
                SetupButton("OA damper", btnSetupOADamper, txtSetupOADamper),
                SetupButton("EA damper", btnSetupEADamper, txtSetupEADamper),
                SetupButton("RA damper", btnSetupRADamper, txtSetupRADamper),
                SetupButton("SA damper", btnSetupSADamper, txtSetupSADamper)));
            // The last Defrost entry pairs btnDefrostSetupDefrostStartTemper with
            // txtDefrostSetupDefrostStart; the two names do not share a suffix, so search for both
            // when tracing this setting.
            root.Children.Add(GroupOf("Defrost",
                SetupButton("Defrost mode", btnDefrostSetupMode, txtDefrostSetupMode),
                SetupButton("Defrost method", btnDefrostSetupOperation, txtDefrostSetupOperation),
                SetupButton("Defrost cycle", btnDefrostSetupCycle, txtDefrostSetupCycle),
                SetupButton("Defrost time", btnDefrostSetupTime, txtDefrostSetupTime),
                SetupButton("Air blow delay", btnDefrostSetupAirBlowDelay, txtDefrostSetupAirBlowDelay),
                SetupButton("Cooling delay", btnDefrostSetupCoolingDelay, txtDefrostSetupCoolingDelay),
                SetupButton("Alarm delay", btnDefrostSetupAlarmDelay, txtDefrostSetupAlarmDelay),
                SetupButton("Defrost start temperature", btnDefrostSetupDefrostStartTemper, txtDefrostSetupDefrostStart)));
            root.Children.Add(GroupOf("Lamp",
                SetupButton("Lamp control", btnLampControl, txtLampControl),
                SetupButton("Lamp off cycle", btnLampCycle, txtLampCycle),
                SetupButton("Lamp on time", btnLampOn, txtLampOn)));
            // Operation settings holds eighteen entries; its caption "Cooling delay" also appears
            // in the Defrost group, but there it belongs to btnDefrostSetupCoolingDelay, a
            // different field, so only the group title tells the two apart on screen.
            root.Children.Add(GroupOf("Operation settings",
                SetupButton("Power return", btnSetupPowerReturn, txtSetupPowerReturn),
                SetupButton("Stop delay", btnSetupStopDelay, txtSetupStopDelay),
                SetupButton("Cooling delay", btnSetupCoolingDelay, txtSetupCoolingDelay),
                SetupButton("Heating delay", btnSetupHeatingDelay, txtSetupHeatingDelay),
                SetupButton("Humidify delay", btnSetupHumidDelay, txtSetupHumidDelay),
                SetupButton("Compressor restart delay", btnSetupCompRestartDelay, txtSetupCompRestartDelay),
                SetupButton("Pump down", btnSetupPumpDown, txtSetupPumpDown),
                SetupButton("Dehumidify stop temperature", btnSetupDeHumidStopTemp, txtSetupDeHumidStopTemp),
                SetupButton("Cooling steps", btnSetupCoolingStep, txtSetupCoolingStep),
                SetupButton("Heating steps", btnSetupHeatingStep, txtSetupHeatingStep),
                SetupButton("Cooling rotation", btnSetupCoolingAlternation, txtSetupCoolingAlternation),
                SetupButton("Heating rotation", btnSetupHeatingAlternation, txtSetupHeatingAlternation),
                SetupButton("Dehumidify rotation", btnSetupDehumidAlternation, txtSetupDehumidAlternation),
                SetupButton("DO18 output", btnSetupDO18Output, txtSetupDO18Output),
                SetupButton("Air blow open mode", btnSetupAirBlowOPMode, txtSetupAirBlowOPMode),
                SetupButton("Humidify steps", btnSetupHumidStep, txtSetupHumidStep),
                SetupButton("Humidify rotation", btnSetupHumidAlternation, txtSetupHumidAlternation),
                SetupButton("Dehumidify & humidify", btnSetupCoolingHumid, txtSetupCoolingHumid)));
            root.Children.Add(GroupOf("Humidifier",
                SetupButton("Humidify output type", btnSetupHumidOutputType, txtSetupHumidOutputType),
                SetupButton("Humidify output time", btnSetupHumidOutputTime, txtSetupHumidOutputTime),
                SetupButton("Humidify output cycle", btnSetupHumidOutputCycle, txtSetupHumidOutputCycle),
                SetupButton("Humidifier type", btnSetupHumidifierType, txtSetupHumidifierType),
                SetupButton("Electrode voltage", btnSetupElectrodeVolt, txtSetupElectrodeVolt),
                SetupButton("Electrode capacity", btnSetupElectrodeCapacity, txtSetupElectrodeCapacity),
                SetupButton("Electrode drain count", btnSetupElectrodeDranCount, txtSetupElectrodeDranCount)));
            // btnScheduleSetup is passed with null in place of a value TextBlock, so no value
            // readout is paired with it; the three schedule status TextBlocks after it are added
            // bare, without a ValueText caption, so their own Text must carry any label.
            root.Children.Add(GroupOf("Schedule",
                SetupButton("Schedule", btnScheduleUse, txtScheduleUse),
                SetupButton("Schedule steps", btnScheduleStep, txtScheduleStep),
                SetupButton("Schedule setup", btnScheduleSetup, null),
                txtScheduleCurrentStep,
                txtScheduleSetTime,
                txtScheduleRemainTime));
            // Alarm settings follow the same caption, button, value pattern; the low-humidity pair
            // keeps the lower-case names btnSetuplowHumidAlarm and txtSetuplowHumidAlarm.
            root.Children.Add(GroupOf("Alarms",
                SetupButton("Supply fan alarm", btnSetupSFAlarm, txtSetupSFAlarm),
                SetupButton("Return fan alarm", btnSetupRFAlarm, txtSetupRFAlarm),
                SetupButton("Compressor 1 alarm", btnSetupCompAlarm, txtSetupCompAlarm),
                SetupButton("Compressor 2 alarm", btnSetupComp2Alarm, txtSetupComp2Alarm),
                SetupButton("Compressor 3 alarm", btnSetupComp3Alarm, txtSetupComp3Alarm),
                SetupButton("Lamp alarm", btnSetupLampAlarm, txtSetupLampAlarm),
                SetupButton("Heater alarm", btnSetupHeatingAlarm, txtSetupHeatingAlarm),
                SetupButton("Humidifier alarm", btnSetupHumidAlarm, txtSetupHumidAlarm),
                SetupButton("Leak alarm", btnSetupLeakAlarm, txtSetupLeakAlarm),
                SetupButton("DP alarm", btnSetupDPAlarm, txtSetupDPAlarm),
                SetupButton("Halon alarm", btnSetupHalonAlarm, txtSetupHalonAlarm),
                SetupButton("Water level 1 alarm", btnSetupWaterLevel1Alarm, txtSetupWaterLevel1Alarm),
                SetupButton("Water level 2 alarm", btnSetupWaterLevel2Alarm, txtSetupWaterLevel2Alarm),
                SetupButton("Remote stop alarm", btnSetupRemoteAlarm, txtSetupRemoteAlarm),
                SetupButton("Low temperature alarm", btnSetupLowTempAlarm, txtSetupLowTempAlarm),
                SetupButton("High temperature alarm", btnSetupHighTempAlarm, txtSetupHighTempAlarm),
                SetupButton("Low humidity alarm", btnSetuplowHumidAlarm, txtSetuplowHumidAlarm),
                SetupButton("High humidity alarm", btnSetupHighHumidAlarm, txtSetupHighHumidAlarm)));
            root.Children.Add(GroupOf("Data record",
                SetupButton("Record temperature upper", btnSetupRecordTempUpperLimit, txtSetupRecordTempUpperLimit),
                SetupButton("Record temperature lower", btnSetupRecordTempLowerLimit, txtSetupRecordTempLowerLimit),
                SetupButton("Record humidity upper", btnSetupRecordHumidUpperLimit, txtSetupRecordHumidUpperLimit),
                SetupButton("Record humidity lower", btnSetupRecordHumidLowerLimit, txtSetupRecordHumidLowerLimit)));
            // Ten correction settings, one per reading in the value grid above: temperature,
            // humidity and CO₂, the defrost temperature, and temperature and humidity for each of
            // the three monitoring sensors.
            root.Children.Add(GroupOf("Sensor correction",
                SetupButton("Temperature correction", btnSetupTempCorrection, txtSetupTempCorrection),
                SetupButton("Humidity correction", btnSetupHumidCorrection, txtSetupHumidCorrection),
                SetupButton("CO₂ correction", btnSetupCO2Correction, txtSetupCO2Correction),
                SetupButton("Defrost temperature correction", btnSetupDefrostTemperCorrection, txtSetupDefrostTemperCorrection),
                SetupButton("Monitoring 1 temperature correction", btnSetupMonitoring1TempCor, txtSetupMonitoring1TempCor),
                SetupButton("Monitoring 1 humidity correction", btnSetupMonitoring1HumidCor, txtSetupMonitoring1HumidCor),
                SetupButton("Monitoring 2 temperature correction", btnSetupMonitoring2TempCor, txtSetupMonitoring2TempCor),
                SetupButton("Monitoring 2 humidity correction", btnSetupMonitoring2HumidCor, txtSetupMonitoring2HumidCor),
                SetupButton("Monitoring 3 temperature correction", btnSetupMonitoring3TempCor, txtSetupMonitoring3TempCor),
                SetupButton("Monitoring 3 humidity correction", btnSetupMonitoring3HumidCor, txtSetupMonitoring3HumidCor)));
            // The CO₂ sensor entry is the only one built by ClickButton from a handler method,
            // btnSetupCO2Sensor_Click, instead of from a Button field, so it has no field name and
            // no value TextBlock for the sender-taking helpers to read.
            root.Children.Add(GroupOf("Sensors",
                SetupButton("Defrost sensor (AI4)", btnSetupAI4Sensor, txtSetupAI4Sensor),
                SetupButton("AI1 sensor", btnSetupAI1, txtSetupAI1),
                SetupButton("AI2 sensor", btnSetupAI2, txtSetupAI2),
                SetupButton("AI3 sensor", btnSetupAI3, txtSetupAI3),
                SetupButton("Monitoring 1 sensor", btnSetupMonitoring1SensorUse, txtSetupMonitoring1),
                SetupButton("Monitoring 2 sensor", btnSetupMonitoring2SensorUse, txtSetupMonitoring2),
                SetupButton("Monitoring 3 sensor", btnSetupMonitoring3SensorUse, txtSetupMonitoring3),
                ClickButton("CO₂ sensor", btnSetupCO2Sensor_Click)));
            // Each analog output channel has an output setting and a correction setting, listed
            // all four outputs first, then all four corrections.
            root.Children.Add(GroupOf("Analog outputs",
                SetupButton("AO1 output", btnSetupAO1Output, txtSetupAO1Output),
                SetupButton("AO2 output", btnSetupAO2Output, txtSetupAO2Output),
                SetupButton("AO3 output", btnSetupAO3Output, txtSetupAO3Output),
                SetupButton("AO4 output", btnSetupAO4Output, txtSetupAO4Output),
                SetupButton("AO1 correction", btnSetupAO1Correction, txtSetupAO1Correction),
                SetupButton("AO2 correction", btnSetupAO2Correction, txtSetupAO2Correction),
                SetupButton("AO3 correction", btnSetupAO3Correction, txtSetupAO3Correction),
                SetupButton("AO4 correction", btnSetupAO4Correction, txtSetupAO4Correction)));
            root.Children.Add(GroupOf("CO₂ output and range",
                SetupButton("CO₂ output min", btnSetupCO2PropMin, txtSetupCO2PropMin),
                SetupButton("CO₂ output max", btnSetupCO2PropMax, txtSetupCO2PropMax),
                SetupButton("CO₂ range lower", btnAIRangeSetupCO2LowerLimit, txtAIRangeSetupCO2LowerLimit),
                SetupButton("CO₂ range upper", btnAIRangeSetupCO2UpperLimit, txtAIRangeSetupCO2UpperLimit)));
            // LedItem pairs a caption with an image field; DO18 output is the one text value in
            // this group, shown by txtVariable, and its setting is btnSetupDO18Output under
            // Operation settings.
            root.Children.Add(GroupOf("Outputs",
                LedItem("Supply fan", imgOutputSupplyFan),
                LedItem("Return fan", imgOutputReturnFan),
                LedItem("SOL1", imgOutputSol1),
                LedItem("Compressor 1", imgOutputComp1),
                LedItem("SOL2", imgOutputSol2),
                LedItem("Compressor 2", imgOutputComp2),
                LedItem("SOL3", imgOutputSol3),
                LedItem("Compressor 3", imgOutputComp3),
                LedItem("Lamp", imgOutputLamp),
                LedItem("Defrost", imgOutputDefrost),
                LedItem("Heater 1", imgOutputRH1),
                LedItem("Heater 2", imgOutputRH2),
                LedItem("Heater 3", imgOutputRH3),
                LedItem("Heater 4", imgOutputRH4),
                LedItem("CO₂ fan", imgOutputCO2Fan),
                LedItem("Humidifier 1", imgOutputHH1),
                LedItem("Humidifier 2", imgOutputHH2),
                LedItem("Water leak", imgOutputWaterLeak),
                LedItem("Water supply valve", imgOutputWaterSupply),
                LedItem("Alarm", imgOutputAlarm),
                ValueText("DO18 output", txtVariable)));
            // Warning captions are plain strings passed to LedItem, so they can be reworded
            // without touching any field; only the image field links an entry to the rest of the
            // class.
            root.Children.Add(GroupOf("Warnings",
                LedItem("Supply fan", imgWarnSupplyFan),
                LedItem("Return fan", imgWarnReturnFan),
                LedItem("STH-C250 communication", imgWarnSTHC250comm),
                LedItem("Need water", imgWarnNeedWater),
                LedItem("Control temperature", imgWarnControlTemp),
                LedItem("Control humidity", imgWarnControlHumi),
                LedItem("Control CO₂", imgWarnControlCo2),
                LedItem("STH-C250 sensor", imgWarnSTHC250Sensor),
                LedItem("Overcurrent", imgWarnOverCurent),
                LedItem("AI4 sensor", imgWarnAI4),
                LedItem("AI5 sensor", imgWarnAI5),
                LedItem("Compressor 1 overcurrent", imgWarnComp1),
                LedItem("Compressor 2 overcurrent", imgWarnComp2),
                LedItem("Compressor 3 overcurrent", imgWarnComp3),
                LedItem("Lamp", imgWarnLamp),
                LedItem("Heater overcurrent", imgWarnHeating),
                LedItem("Humidifier overcurrent", imgWarnHumidify),
                LedItem("Water leak", imgWarnWaterLeak),
                LedItem("Water supply", imgWarnWaterLevelSensor),
                LedItem("Drain", imgWarnDran),
                LedItem("Low temperature", imgWarnLowTemper),
                LedItem("High temperature", imgWarnHighTemper),
                LedItem("Low humidity", imgWarnLowHumi),
                LedItem("High humidity", imgWarnHighHumi),
                LedItem("Water supply valve", imgWarnWaterSupply),
                LedItem("Differential pressure", imgWarnDifferentailPressure),
                LedItem("Monitoring 1 temperature sensor", imgWarnMonitoring1TempSensor),
                LedItem("Monitoring 1 humidity sensor", imgWarnMonitoring1HumiSensor),
                LedItem("Monitoring 2 temperature sensor", imgWarnMonitoring2TempSensor),
                LedItem("Monitoring 2 humidity sensor", imgWarnMonitoring2HumiSensor),
                LedItem("Monitoring 3 temperature sensor", imgWarnMonitoring3TempSensor),
                LedItem("Monitoring 3 humidity sensor", imgWarnMonitoring3HumiSensor)));
            // Live analog values, four outputs then three inputs, followed by txtDefrostTime added
            // bare, so its own Text is its only label.
            root.Children.Add(GroupOf("Operation",
                ValueText("AO1", txtAO1),
                ValueText("AO2", txtAO2),
                ValueText("AO3", txtAO3),
                ValueText("AO4", txtAO4),
                ValueText("AI1", txtAI1),
                ValueText("AI2", txtAI2),
                ValueText("AI3", txtAI3),
                txtDefrostTime));
            // One contact-point reading per input source; ValueText supplies the caption and the
            // txtCP field shows the value.
            root.Children.Add(GroupOf("Contact points",
                ValueText("Supply fan", txtCPSF),
                ValueText("Return fan", txtCPRF),
                ValueText("Compressor 1", txtCPComp1),
                ValueText("Compressor 2", txtCPComp2),
                ValueText("Compressor 3", txtCPComp3),
                ValueText("Lamp", txtCPLamp),
                ValueText("Heater", txtCPHeater),
                ValueText("Humidifier", txtCPHumi),
                ValueText("Water leak", txtCPWaterLeak),
                ValueText("DP", txtCPDP),
                ValueText("Halon", txtCPHalon),
                ValueText("Remote", txtCPRemote),
                ValueText("Water level 1", txtCPWaterLevel1),
                ValueText("Water level 2", txtCPWaterLevel2)));
            // Run-time counters for compressors, CO₂ fan, humidifiers and heaters; the lamp, fans
            // and defrost shown under Outputs have no counter here.
            root.Children.Add(GroupOf("Accumulated run time",
                ValueText("Compressor 1", txtComp1AccumTime),
                ValueText("Compressor 2", txtComp2AccumTime),
                ValueText("Compressor 3", txtComp3AccumTime),
                ValueText("CO₂ fan", txtCO2FanAccumTime),
                ValueText("Humidifier 1", txtHumi1AccumTime),
                ValueText("Humidifier 2", txtHumi2AccumTime),
                ValueText("Heater 1", txtHeating1AccumTime),
                ValueText("Heater 2", txtHeating2AccumTime),
                ValueText("Heater 3", txtHeating3AccumTime),
                ValueText("Heater 4", txtHeating4AccumTime)));

            // The ScrollViewer gives the unbounded StackPanel a scroll range, with the vertical
            // bar appearing only when the content outgrows the view; assigning Content replaces
            // anything the view showed before.
            Content = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = root };
        }
    }
}
