/*
 * Fills the panels the view's XAML names with controls created in code. Header lamps and state
 * borders go into pnlHeader, the plotter into ccChart, the reading rows into gridCurValues, and
 * settings, lamps and values into their group panels. Three helpers build the shapes that repeat.
 * AddValue makes a titled row for any panel, AddState fills a state Border and puts it in the
 * header, and AddCurValue appends a 45-high grid row. Every step appends, so call order is display
 * order within each panel, while the markup decides where the panels themselves sit.
 */
using System.Windows;
using System.Windows.Controls;
using static XProtocol.DetailView.DetailViewLayout;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Puts the controls created in DV_HVACCO2VentCtrl_DDC470_V151.Controls.cs into the panels the
    /// XAML names. Init calls it once, before ConnectEvents.
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        /// <summary>
        /// An element can have only one parent in WPF, so running this a second time over the same
        /// fields would throw at the first control it adds again.
        /// </summary>
        private void PlaceControls()
        {
            // The controller name is styled here before it becomes the first child of the header
            // panel, so it sits at the start of the header.
            txtDetailController.FontSize = 16;
            txtDetailController.FontWeight = FontWeights.Bold;
            pnlHeader.Children.Add(txtDetailController);
            // AddState appends to pnlHeader itself, so these four calls put the state borders
            // right after the controller name and before the night-mode lamp.
            AddState(bdCooing, "Cooling");
            AddState(bdHeating, "Heating");
            AddState(bdHumid, "Humidify");
            AddState(bdDehumid, "Dehumidify");
            pnlHeader.Children.Add(LedItem("Night Mode", imgNightMode));
            imgNightMode.Source = XControls.StaticResources.GreenLED;
            // Both stop texts are constant upper-case labels; txtOutageRecovery joins the header
            // with whatever text it holds.
            txtHaronStop.Text = "HALON STOP";
            txtRemoteStop.Text = "REMOTE STOP";
            pnlHeader.Children.Add(txtHaronStop);
            pnlHeader.Children.Add(txtRemoteStop);
            pnlHeader.Children.Add(txtOutageRecovery);
            // Assignment is right-associative, so the single 32 reaches all four properties and
            // both images become 32 by 32 before they are placed at the end of the header.
            imgForcedDefrost.Width = imgForcedDefrost.Height = imgPower.Width = imgPower.Height = 32;
            pnlHeader.Children.Add(imgForcedDefrost);
            pnlHeader.Children.Add(imgPower);

            // ccChart takes the plotter as its Content and so holds this one chart; the header,
            // unit and axis-title fields are passed in with the title and combined unit strings.
            ccChart.Content = Plotter(realtimePlotter, dateAxis, plotterHeader1, "Temperature / Humidity / CO₂", plotterUnit1, "℃ / % / ppm", plotterXAxisTitle1);

            // Each AddCurValue call appends one row and places it at the new last index, so rows
            // follow call order. Temperature is row 0, Humidity 1, CO₂ 2, Outdoor 3, Exhaust 4,
            // Mixed 5 and Defrost 6, and Monitoring 1 to 3 are rows 7 to 9. Moving a call moves
            // its row.
            AddCurValue(new RowDefinition(), "Temperature", curTemper);
            AddCurValue(new RowDefinition(), "Humidity", curHumid);
            AddCurValue(new RowDefinition(), "CO₂", curCO2);
            // Passing two TextBlocks makes one row show temperature and then humidity, kept apart
            // by the right margin of 12 that AddCurValue sets.
            AddCurValue(rdefOA, "Outdoor", curOutdoorTemper, curOutdoorHumi);
            AddCurValue(rdefEA, "Exhaust", curExhaustTemper, curExhaustHumi);
            AddCurValue(rdefMA, "Mixed", curMixedTemper, curMixedHumi);
            AddCurValue(rdeDefrostTemper, "Defrost", curDefrostTemper);
            // The monitoring rows get fresh RowDefinitions, as the first three rows do, so no
            // named field holds them.
            AddCurValue(new RowDefinition(), "Monitoring 1", txtMonitoring1);
            AddCurValue(new RowDefinition(), "Monitoring 2", txtMonitoring2);
            AddCurValue(new RowDefinition(), "Monitoring 3", txtMonitoring3);

            // SetupButton puts a button field and its value TextBlock field into one row, so the
            // two must name the same setting or the row shows another setting's value under this
            // title.
            pnlSetup.Children.Add(SetupButton("Set Temperature", btnSetupTemper, txtSetupTemper));
            pnlSetup.Children.Add(SetupButton("Set Humidity", btnSetupHumid, txtSetupHumid));
            pnlSetup.Children.Add(SetupButton("Set CO₂", btnSetupCO2, txtSetupCO2));
            pnlSetup.Children.Add(SetupButton("Lamp", btnSetupLamp, txtSetupLamp));
            // The schedule button is a bare Button, not a SetupButton, so it has no value
            // TextBlock and its caption and margin are set by hand here.
            btnSchedule.Content = "Schedule";
            btnSchedule.Margin = new Thickness(2);
            pnlSetup.Children.Add(btnSchedule);

            pnlNight.Children.Add(SetupButton("Use", btnNightSetupUse, txtNightSetupUse));
            pnlNight.Children.Add(SetupButton("Temperature", btnNightSetupTemper, txtNightSetupTemper));
            pnlNight.Children.Add(SetupButton("Humidity", btnNightSetupHumid, txtNightSetupHumid));
            pnlNight.Children.Add(SetupButton("Start Time", btnNightSetupStartTime, txtNightSetupStartTime));
            pnlNight.Children.Add(SetupButton("Stop Time", btnNightSetupStopTime, txtNightSetupStopTime));

            // The night minimum and maximum of the fan are separate fields from the day pair and
            // follow it in the panel.
            pnlFan.Children.Add(SetupButton("Mode", btnFanPropSetupMode, txtFanPropSetupMode));
            pnlFan.Children.Add(SetupButton("Minimum", btnFanPropSetupRunMin, txtFanPropSetupRunMin));
            pnlFan.Children.Add(SetupButton("Maximum", btnFanPropSetupRunMax, txtFanPropSetupRunMax));
            pnlFan.Children.Add(SetupButton("Night Minimum", btnFanPropSetupRunNightMin, txtFanPropSetupRunNightMin));
            pnlFan.Children.Add(SetupButton("Night Maximum", btnFanPropSetupRunNightMax, txtFanPropSetupRunNightMax));

            pnlDeviation.Children.Add(SetupButton("Cooling", btnSetupCoolingDeviation, txtSetupCoolingDeviation));
            pnlDeviation.Children.Add(SetupButton("Heating", btnSetupHeatingDeviation, txtSetupHeatingDeviation));
            pnlDeviation.Children.Add(SetupButton("Humidify", btnSetupHumidifyDeviation, txtSetupHumidifyDeviation));
            pnlDeviation.Children.Add(SetupButton("Dehumidify", btnSetupDehumidifyDeviation, txtSetupDehumidifyDeviation));
            pnlDeviation.Children.Add(SetupButton("CO₂", btnSetupCO2Deviation, txtSetupCO2Deviation));

            pnlDamper.Children.Add(SetupButton("OA Damper", btnSetupOADamper, txtSetupOADamper));
            pnlDamper.Children.Add(SetupButton("EA Damper", btnSetupEADamper, txtSetupEADamper));
            pnlDamper.Children.Add(SetupButton("RA Damper", btnSetupRADamper, txtSetupRADamper));
            pnlDamper.Children.Add(SetupButton("SA Damper", btnSetupSADamper, txtSetupSADamper));

            // Start Temperature pairs btnDefrostSetupDefrostStartTemper with
            // txtDefrostSetupDefrostStart, whose name ends differently; this call is what links
            // the two.
            pnlDefrost.Children.Add(SetupButton("Mode", btnDefrostSetupMode, txtDefrostSetupMode));
            pnlDefrost.Children.Add(SetupButton("Operation", btnDefrostSetupOperation, txtDefrostSetupOperation));
            pnlDefrost.Children.Add(SetupButton("Cycle", btnDefrostSetupCycle, txtDefrostSetupCycle));
            pnlDefrost.Children.Add(SetupButton("Time", btnDefrostSetupTime, txtDefrostSetupTime));
            pnlDefrost.Children.Add(SetupButton("Air Blower Delay", btnDefrostSetupAirBlowDelay, txtDefrostSetupAirBlowDelay));
            pnlDefrost.Children.Add(SetupButton("Cooling Delay", btnDefrostSetupCoolingDelay, txtDefrostSetupCoolingDelay));
            pnlDefrost.Children.Add(SetupButton("Alarm Delay", btnDefrostSetupAlarmDelay, txtDefrostSetupAlarmDelay));
            pnlDefrost.Children.Add(SetupButton("Start Temperature", btnDefrostSetupDefrostStartTemper, txtDefrostSetupDefrostStart));

            pnlDelay.Children.Add(SetupButton("Outage Recovery", btnSetupPowerReturn, txtSetupPowerReturn));
            pnlDelay.Children.Add(SetupButton("Stop Delay", btnSetupStopDelay, txtSetupStopDelay));
            // This Cooling Delay is btnSetupCoolingDelay, a different field from
            // btnDefrostSetupCoolingDelay, which pnlDefrost shows under the same title.
            pnlDelay.Children.Add(SetupButton("Cooling Delay", btnSetupCoolingDelay, txtSetupCoolingDelay));
            pnlDelay.Children.Add(SetupButton("Heating Delay", btnSetupHeatingDelay, txtSetupHeatingDelay));
            pnlDelay.Children.Add(SetupButton("Humidify Delay", btnSetupHumidDelay, txtSetupHumidDelay));
            pnlDelay.Children.Add(SetupButton("Pump Down", btnSetupPumpDown, txtSetupPumpDown));
            pnlDelay.Children.Add(SetupButton("Dehumidify Stop Temp.", btnSetupDeHumidStopTemp, txtSetupDeHumidStopTemp));

            pnlControl.Children.Add(SetupButton("Cooling Step", btnSetupCoolingStep, txtSetupCoolingStep));
            pnlControl.Children.Add(SetupButton("Heating Step", btnSetupHeatingStep, txtSetupHeatingStep));
            pnlControl.Children.Add(SetupButton("Humidify Step", btnSetupHumidStep, txtSetupHumidStep));
            pnlControl.Children.Add(SetupButton("Cooling Alternation", btnSetupCoolingAlternation, txtSetupCoolingAlternation));
            pnlControl.Children.Add(SetupButton("Heating Alternation", btnSetupHeatingAlternation, txtSetupHeatingAlternation));
            pnlControl.Children.Add(SetupButton("Humidify Alternation", btnSetupHumidAlternation, txtSetupHumidAlternation));
            pnlControl.Children.Add(SetupButton("Dehumidify Alternation", btnSetupDehumidAlternation, txtSetupDehumidAlternation));
            pnlControl.Children.Add(SetupButton("Humidify In Cooling", btnSetupCoolingHumid, txtSetupCoolingHumid));
            // DO18 Output here is the setting pair; the Variable Output row in pnlOutputs shows
            // txtVariable, a separate field.
            pnlControl.Children.Add(SetupButton("DO18 Output", btnSetupDO18Output, txtSetupDO18Output));
            pnlControl.Children.Add(SetupButton("Air Blower Mode", btnSetupAirBlowOPMode, txtSetupAirBlowOPMode));

            // Alarm setting buttons. The lamps with matching names further down are separate image
            // fields in pnlWarnings.
            pnlAlarm.Children.Add(SetupButton("Supply Fan", btnSetupSFAlarm, txtSetupSFAlarm));
            pnlAlarm.Children.Add(SetupButton("Return Fan", btnSetupRFAlarm, txtSetupRFAlarm));
            pnlAlarm.Children.Add(SetupButton("Compressor 1", btnSetupCompAlarm, txtSetupCompAlarm));
            pnlAlarm.Children.Add(SetupButton("Compressor 2", btnSetupComp2Alarm, txtSetupComp2Alarm));
            pnlAlarm.Children.Add(SetupButton("Compressor 3", btnSetupComp3Alarm, txtSetupComp3Alarm));
            pnlAlarm.Children.Add(SetupButton("Lamp", btnSetupLampAlarm, txtSetupLampAlarm));
            pnlAlarm.Children.Add(SetupButton("Heating", btnSetupHeatingAlarm, txtSetupHeatingAlarm));
            pnlAlarm.Children.Add(SetupButton("Humidify", btnSetupHumidAlarm, txtSetupHumidAlarm));
            pnlAlarm.Children.Add(SetupButton("Water Leak", btnSetupLeakAlarm, txtSetupLeakAlarm));
            pnlAlarm.Children.Add(SetupButton("Differential Pressure", btnSetupDPAlarm, txtSetupDPAlarm));
            pnlAlarm.Children.Add(SetupButton("Halon", btnSetupHalonAlarm, txtSetupHalonAlarm));
            pnlAlarm.Children.Add(SetupButton("Remote", btnSetupRemoteAlarm, txtSetupRemoteAlarm));
            pnlAlarm.Children.Add(SetupButton("Low Temperature", btnSetupLowTempAlarm, txtSetupLowTempAlarm));
            pnlAlarm.Children.Add(SetupButton("High Temperature", btnSetupHighTempAlarm, txtSetupHighTempAlarm));
            pnlAlarm.Children.Add(SetupButton("Low Humidity", btnSetuplowHumidAlarm, txtSetuplowHumidAlarm));
            pnlAlarm.Children.Add(SetupButton("High Humidity", btnSetupHighHumidAlarm, txtSetupHighHumidAlarm));

            // Upper and lower record limits for temperature and humidity, one button and value
            // pair each.
            pnlRecord.Children.Add(SetupButton("Temp. Upper Limit", btnSetupRecordTempUpperLimit, txtSetupRecordTempUpperLimit));
            pnlRecord.Children.Add(SetupButton("Temp. Lower Limit", btnSetupRecordTempLowerLimit, txtSetupRecordTempLowerLimit));
            pnlRecord.Children.Add(SetupButton("Humidity Upper Limit", btnSetupRecordHumidUpperLimit, txtSetupRecordHumidUpperLimit));
            pnlRecord.Children.Add(SetupButton("Humidity Lower Limit", btnSetupRecordHumidLowerLimit, txtSetupRecordHumidLowerLimit));

            // The corrections cover every reading placed in gridCurValues above, the three
            // monitoring rows included.
            pnlCorrection.Children.Add(SetupButton("Temperature", btnSetupTempCorrection, txtSetupTempCorrection));
            pnlCorrection.Children.Add(SetupButton("Humidity", btnSetupHumidCorrection, txtSetupHumidCorrection));
            pnlCorrection.Children.Add(SetupButton("Outdoor Temp.", btnSetupOutdoorTempCorrection, txtSetupOutdoorTempCorrection));
            pnlCorrection.Children.Add(SetupButton("Outdoor Humidity", btnSetupOutdoorHumidCorrection, txtSetupOutdoorHumidCorrection));
            pnlCorrection.Children.Add(SetupButton("Exhaust Temp.", btnSetupExhaustTempCorrection, txtSetupExhaustTempCorrection));
            pnlCorrection.Children.Add(SetupButton("Exhaust Humidity", btnSetupExhaustHumidCorrection, txtSetupExhaustHumidCorrection));
            pnlCorrection.Children.Add(SetupButton("Mixed Temp.", btnSetupMixTempCorrection, txtSetupMixTempCorrection));
            pnlCorrection.Children.Add(SetupButton("Mixed Humidity", btnSetupMixHumidCorrection, txtSetupMixHumidCorrection));
            pnlCorrection.Children.Add(SetupButton("CO₂", btnSetupCO2Correction, txtSetupCO2Correction));
            pnlCorrection.Children.Add(SetupButton("Defrost Temp.", btnSetupDefrostTemperCorrection, txtSetupDefrostTemperCorrection));
            pnlCorrection.Children.Add(SetupButton("Monitoring 1", btnSetupMonitoring1Correction, txtSetupMonitoring1Correction));
            pnlCorrection.Children.Add(SetupButton("Monitoring 2", btnSetupMonitoring2Correction, txtSetupMonitoring2Correction));
            pnlCorrection.Children.Add(SetupButton("Monitoring 3", btnSetupMonitoring3Correction, txtSetupMonitoring3Correction));

            // Seven sensor settings: outdoor, exhaust, mixed and defrost, which share names with
            // the optional grid rows, plus the three monitoring inputs.
            pnlSensor.Children.Add(SetupButton("Outdoor Sensor", btnSetupOutdoorSensor, txtSetupOutdoorSensor));
            pnlSensor.Children.Add(SetupButton("Exhaust Sensor", btnSetupExhaustSensor, txtSetupExhaustSensor));
            pnlSensor.Children.Add(SetupButton("Mixed Sensor", btnSetupMixSensor, txtSetupMixSensor));
            pnlSensor.Children.Add(SetupButton("Defrost Sensor", btnSetupAI4Sensor, txtSetupAI4Sensor));
            pnlSensor.Children.Add(SetupButton("Monitoring 1", btnSetupMonitoring1Sensor, txtSetupMonitoring1Sensor));
            pnlSensor.Children.Add(SetupButton("Monitoring 2", btnSetupMonitoring2Sensor, txtSetupMonitoring2Sensor));
            pnlSensor.Children.Add(SetupButton("Monitoring 3", btnSetupMonitoring3Sensor, txtSetupMonitoring3Sensor));

            // pnlAO holds the four AO outputs, then their calibrations, then the CO₂ proportion
            // and input limits; the AO value texts txtAO1 to txtAO4 sit in pnlStatus instead.
            pnlAO.Children.Add(SetupButton("AO1 Output", btnSetupAO1Output, txtSetupAO1Output));
            pnlAO.Children.Add(SetupButton("AO2 Output", btnSetupAO2Output, txtSetupAO2Output));
            pnlAO.Children.Add(SetupButton("AO3 Output", btnSetupAO3Output, txtSetupAO3Output));
            pnlAO.Children.Add(SetupButton("AO4 Output", btnSetupAO4Output, txtSetupAO4Output));
            pnlAO.Children.Add(SetupButton("AO1 Calibration", btnSetupAO1Correction, txtSetupAO1Correction));
            pnlAO.Children.Add(SetupButton("AO2 Calibration", btnSetupAO2Correction, txtSetupAO2Correction));
            pnlAO.Children.Add(SetupButton("AO3 Calibration", btnSetupAO3Correction, txtSetupAO3Correction));
            pnlAO.Children.Add(SetupButton("AO4 Calibration", btnSetupAO4Correction, txtSetupAO4Correction));
            pnlAO.Children.Add(SetupButton("CO₂ Proportion Min.", btnSetupCO2PropMin, txtSetupCO2PropMin));
            pnlAO.Children.Add(SetupButton("CO₂ Proportion Max.", btnSetupCO2PropMax, txtSetupCO2PropMax));
            pnlAO.Children.Add(SetupButton("CO₂ Input Lower Limit", btnAIRangeSetupCO2LowerLimit, txtAIRangeSetupCO2LowerLimit));
            pnlAO.Children.Add(SetupButton("CO₂ Input Upper Limit", btnAIRangeSetupCO2UpperLimit, txtAIRangeSetupCO2UpperLimit));

            // The output lamps come first, then a single AddValue row for txtVariable, so the
            // panel ends with a titled text after the lamps.
            pnlOutputs.Children.Add(LedItem("Supply Fan", imgOutputSupplyFan));
            pnlOutputs.Children.Add(LedItem("Return Fan", imgOutputReturnFan));
            pnlOutputs.Children.Add(LedItem("Solenoid 1", imgOutputSol1));
            pnlOutputs.Children.Add(LedItem("Compressor 1", imgOutputComp1));
            pnlOutputs.Children.Add(LedItem("Solenoid 2", imgOutputSol2));
            pnlOutputs.Children.Add(LedItem("Compressor 2", imgOutputComp2));
            pnlOutputs.Children.Add(LedItem("Solenoid 3", imgOutputSol3));
            pnlOutputs.Children.Add(LedItem("Compressor 3", imgOutputComp3));
            pnlOutputs.Children.Add(LedItem("Lamp", imgOutputLamp));
            pnlOutputs.Children.Add(LedItem("Defrost", imgOutputDefrost));
            pnlOutputs.Children.Add(LedItem("Heater 1", imgOutputRH1));
            pnlOutputs.Children.Add(LedItem("Heater 2", imgOutputRH2));
            pnlOutputs.Children.Add(LedItem("Heater 3", imgOutputRH3));
            pnlOutputs.Children.Add(LedItem("Heater 4", imgOutputRH4));
            pnlOutputs.Children.Add(LedItem("CO₂ Fan", imgOutputCO2Fan));
            pnlOutputs.Children.Add(LedItem("Humidifier 1", imgOutputHH1));
            pnlOutputs.Children.Add(LedItem("Humidifier 2", imgOutputHH2));
            pnlOutputs.Children.Add(LedItem("Water Leak", imgOutputWaterLeak));
            pnlOutputs.Children.Add(LedItem("Water Supply", imgOutputWaterSupply));
            AddValue(pnlOutputs, "Variable Output", txtVariable);

            // Warning lamps, one per image field, shown in this order; the defrost temperature
            // sensor lamp comes last.
            pnlWarnings.Children.Add(LedItem("Supply Fan", imgWarnSupplyFan));
            pnlWarnings.Children.Add(LedItem("Return Fan", imgWarnReturnFan));
            pnlWarnings.Children.Add(LedItem("CO₂ Sensor", imgWarnCO2Sensor));
            pnlWarnings.Children.Add(LedItem("Temperature Sensor", imgWarnTemperSensor));
            pnlWarnings.Children.Add(LedItem("Humidity Sensor", imgWarnHumiSensor));
            pnlWarnings.Children.Add(LedItem("Compressor 1", imgWarnComp1));
            pnlWarnings.Children.Add(LedItem("Compressor 2", imgWarnComp2));
            pnlWarnings.Children.Add(LedItem("Compressor 3", imgWarnComp3));
            pnlWarnings.Children.Add(LedItem("Lamp", imgWarnLamp));
            pnlWarnings.Children.Add(LedItem("Heating", imgWarnHeating));
            pnlWarnings.Children.Add(LedItem("Humidify", imgWarnHumidify));
            pnlWarnings.Children.Add(LedItem("Water Leak", imgWarnWaterLeak));
            pnlWarnings.Children.Add(LedItem("Water Level Sensor", imgWarnWaterLevelSensor));
            pnlWarnings.Children.Add(LedItem("Low Water Level", imgWarnLowWaterLevel));
            pnlWarnings.Children.Add(LedItem("Low Temperature", imgWarnLowTemper));
            pnlWarnings.Children.Add(LedItem("High Temperature", imgWarnHighTemper));
            pnlWarnings.Children.Add(LedItem("Low Humidity", imgWarnLowHumi));
            pnlWarnings.Children.Add(LedItem("High Humidity", imgWarnHighHumi));
            pnlWarnings.Children.Add(LedItem("Water Supply", imgWarnWaterSupply));
            pnlWarnings.Children.Add(LedItem("Differential Pressure", imgWarnDifferentailPressure));
            pnlWarnings.Children.Add(LedItem("Outdoor Temp. Sensor", imgWarnOutdoorTemperSensor));
            pnlWarnings.Children.Add(LedItem("Outdoor Humidity Sensor", imgWarnOutdoorHumiSensor));
            pnlWarnings.Children.Add(LedItem("Exhaust Temp. Sensor", imgWarnExhaustTemperSensor));
            pnlWarnings.Children.Add(LedItem("Exhaust Humidity Sensor", imgWarnExhaustHumiSensor));
            pnlWarnings.Children.Add(LedItem("Mixed Temp. Sensor", imgWarnMixedTemperSensor));
            pnlWarnings.Children.Add(LedItem("Mixed Humidity Sensor", imgWarnMixedHumiSensor));
            pnlWarnings.Children.Add(LedItem("Defrost Temp. Sensor", imgWarnDefrostTemperSensor));

            // The status values go through AddValue, so each gets a 140-wide title. txtDefrostTime
            // is added bare, with no title, after the four step values.
            AddValue(pnlStatus, "AO1", txtAO1);
            AddValue(pnlStatus, "AO2", txtAO2);
            AddValue(pnlStatus, "AO3", txtAO3);
            AddValue(pnlStatus, "AO4", txtAO4);
            AddValue(pnlStatus, "Cooling Step", txtCoolingStep);
            AddValue(pnlStatus, "Heating Step", txtHeatingStep);
            AddValue(pnlStatus, "Humidify Step", txtHumiStep);
            AddValue(pnlStatus, "Dehumidify Step", txtDehumiStep);
            pnlStatus.Children.Add(txtDefrostTime);

            // Contact-point values, each a titled AddValue row, so their values line up at the
            // same 140 offset.
            AddValue(pnlContact, "Supply Fan", txtCPSF);
            AddValue(pnlContact, "Return Fan", txtCPRF);
            AddValue(pnlContact, "Compressor 1", txtCPComp1);
            AddValue(pnlContact, "Compressor 2", txtCPComp2);
            AddValue(pnlContact, "Compressor 3", txtCPComp3);
            AddValue(pnlContact, "Lamp", txtCPLamp);
            AddValue(pnlContact, "Heater", txtCPRH);
            AddValue(pnlContact, "Humidifier", txtCPHH);
            AddValue(pnlContact, "Water Leak", txtCPWaterLeak);
            AddValue(pnlContact, "Differential Pressure", txtCPDP);
            AddValue(pnlContact, "Halon", txtCPHalon);
            AddValue(pnlContact, "Remote", txtCPRemote);

            // The accumulated-time rows close the method; pnlAccum is the last panel filled.
            AddValue(pnlAccum, "Compressor 1", txtComp1AccumTime);
            AddValue(pnlAccum, "Compressor 2", txtComp2AccumTime);
            AddValue(pnlAccum, "Compressor 3", txtComp3AccumTime);
            AddValue(pnlAccum, "CO₂ Fan", txtCO2FanAccumTime);
            AddValue(pnlAccum, "Humidifier 1", txtHumi1AccumTime);
            AddValue(pnlAccum, "Humidifier 2", txtHumi2AccumTime);
            AddValue(pnlAccum, "Heater 1", txtHeating1AccumTime);
            AddValue(pnlAccum, "Heater 2", txtHeating2AccumTime);
            AddValue(pnlAccum, "Heater 3", txtHeating3AccumTime);
            AddValue(pnlAccum, "Heater 4", txtHeating4AccumTime);
        }

        /// <summary>
        /// Builds one titled row for any panel. A DockPanel docks children left by default and lets
        /// its last child fill the rest, so the fixed 140 title width lines values up across rows
        /// and the value takes the remaining space.
        /// </summary>
        private void AddValue(Panel panel, string title, TextBlock value)
        {
            DockPanel row = new DockPanel();
            row.Children.Add(new TextBlock() { Text = title, Width = 140 });
            // The value is added second, which makes it the last child and so the one that fills.
            row.Children.Add(value);
            panel.Children.Add(row);
        }

        /// <summary>
        /// Gives a state Border a white title and appends it to pnlHeader, and only there. A Border
        /// holds one child, so this replaces any child the Border had.
        /// </summary>
        private void AddState(Border bd, string title)
        {
            bd.Child = new TextBlock() { Text = title, Foreground = System.Windows.Media.Brushes.White };
            pnlHeader.Children.Add(bd);
        }

        /// <summary>
        /// One row of gridCurValues, 45 high; the rows of the optional sensors are the fields that
        /// ShowTHCurrentInCurValuesPanel shows and hides.
        /// </summary>
        private void AddCurValue(RowDefinition rdef, string title, params TextBlock[] values)
        {
            // The height is set here whatever the passed RowDefinition had, so every row, optional
            // or not, starts at 45.
            rdef.Height = new GridLength(45);
            // A RowDefinition can belong to one Grid only, so each field passed in can be used in
            // a single call.
            gridCurValues.RowDefinitions.Add(rdef);
            // Centering vertically inside the 45-high row keeps one line of text in the middle of
            // the row.
            StackPanel row = new StackPanel() { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center };
            row.Children.Add(new TextBlock() { Text = title, Width = 100, VerticalAlignment = VerticalAlignment.Center });
            // params lets a row carry one value or two; each gets font size 20 and a right margin
            // of 12, so two values such as outdoor temperature and humidity stay apart.
            foreach (TextBlock value in values)
            {
                value.FontSize = 20;
                value.Margin = new Thickness(0, 0, 12, 0);
                row.Children.Add(value);
            }
            // The new row is the last definition, so its index is Count - 1: the fourth call, for
            // Outdoor, finds Count 4 and uses row 3.
            Grid.SetRow(row, gridCurValues.RowDefinitions.Count - 1);
            // Grid.SetRow only stores the index on the element; the row appears in that grid row
            // once it is added to the grid's children here.
            gridCurValues.Children.Add(row);
        }
    }
}
