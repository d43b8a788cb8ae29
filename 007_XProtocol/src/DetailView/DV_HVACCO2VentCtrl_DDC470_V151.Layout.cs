using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Puts the controls created in DV_HVACCO2VentCtrl_DDC470_V151.5.xaml.cs into the panels the
    /// XAML names. Init calls it once, before ConnectEvents.
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        private void PlaceControls()
        {
            txtDetailController.FontSize = 16;
            txtDetailController.FontWeight = FontWeights.Bold;
            pnlHeader.Children.Add(txtDetailController);
            AddState(bdCooing, "Cooling");
            AddState(bdHeating, "Heating");
            AddState(bdHumid, "Humidify");
            AddState(bdDehumid, "Dehumidify");
            AddLED(pnlHeader, imgNightMode, "Night Mode");
            imgNightMode.Source = XControls.StaticResources.GreenLED;
            txtHaronStop.Text = "HALON STOP";
            txtRemoteStop.Text = "REMOTE STOP";
            pnlHeader.Children.Add(txtHaronStop);
            pnlHeader.Children.Add(txtRemoteStop);
            pnlHeader.Children.Add(txtOutageRecovery);
            imgForcedDefrost.Width = imgForcedDefrost.Height = imgPower.Width = imgPower.Height = 32;
            pnlHeader.Children.Add(imgForcedDefrost);
            pnlHeader.Children.Add(imgPower);

            realtimePlotter.HorizontalAxis = dateAxis;
            plotterHeader1.Content = "Temperature / Humidity / CO₂";
            plotterUnit1.Content = "℃ / % / ppm";
            plotterXAxisTitle1.Content = "Time";
            realtimePlotter.Children.Add(plotterHeader1);
            realtimePlotter.Children.Add(plotterUnit1);
            realtimePlotter.Children.Add(plotterXAxisTitle1);
            ccChart.Content = realtimePlotter;

            AddCurValue(new RowDefinition(), "Temperature", curTemper);
            AddCurValue(new RowDefinition(), "Humidity", curHumid);
            AddCurValue(new RowDefinition(), "CO₂", curCO2);
            AddCurValue(rdefOA, "Outdoor", curOutdoorTemper, curOutdoorHumi);
            AddCurValue(rdefEA, "Exhaust", curExhaustTemper, curExhaustHumi);
            AddCurValue(rdefMA, "Mixed", curMixedTemper, curMixedHumi);
            AddCurValue(rdeDefrostTemper, "Defrost", curDefrostTemper);
            AddCurValue(new RowDefinition(), "Monitoring 1", txtMonitoring1);
            AddCurValue(new RowDefinition(), "Monitoring 2", txtMonitoring2);
            AddCurValue(new RowDefinition(), "Monitoring 3", txtMonitoring3);

            AddSetup(pnlSetup, btnSetupTemper, "Set Temperature", txtSetupTemper);
            AddSetup(pnlSetup, btnSetupHumid, "Set Humidity", txtSetupHumid);
            AddSetup(pnlSetup, btnSetupCO2, "Set CO₂", txtSetupCO2);
            AddSetup(pnlSetup, btnSetupLamp, "Lamp", txtSetupLamp);
            btnSchedule.Content = "Schedule";
            btnSchedule.Margin = new Thickness(2);
            pnlSetup.Children.Add(btnSchedule);

            AddSetup(pnlNight, btnNightSetupUse, "Use", txtNightSetupUse);
            AddSetup(pnlNight, btnNightSetupTemper, "Temperature", txtNightSetupTemper);
            AddSetup(pnlNight, btnNightSetupHumid, "Humidity", txtNightSetupHumid);
            AddSetup(pnlNight, btnNightSetupStartTime, "Start Time", txtNightSetupStartTime);
            AddSetup(pnlNight, btnNightSetupStopTime, "Stop Time", txtNightSetupStopTime);

            AddSetup(pnlFan, btnFanPropSetupMode, "Mode", txtFanPropSetupMode);
            AddSetup(pnlFan, btnFanPropSetupRunMin, "Minimum", txtFanPropSetupRunMin);
            AddSetup(pnlFan, btnFanPropSetupRunMax, "Maximum", txtFanPropSetupRunMax);
            AddSetup(pnlFan, btnFanPropSetupRunNightMin, "Night Minimum", txtFanPropSetupRunNightMin);
            AddSetup(pnlFan, btnFanPropSetupRunNightMax, "Night Maximum", txtFanPropSetupRunNightMax);

            AddSetup(pnlDeviation, btnSetupCoolingDeviation, "Cooling", txtSetupCoolingDeviation);
            AddSetup(pnlDeviation, btnSetupHeatingDeviation, "Heating", txtSetupHeatingDeviation);
            AddSetup(pnlDeviation, btnSetupHumidifyDeviation, "Humidify", txtSetupHumidifyDeviation);
            AddSetup(pnlDeviation, btnSetupDehumidifyDeviation, "Dehumidify", txtSetupDehumidifyDeviation);
            AddSetup(pnlDeviation, btnSetupCO2Deviation, "CO₂", txtSetupCO2Deviation);

            AddSetup(pnlDamper, btnSetupOADamper, "OA Damper", txtSetupOADamper);
            AddSetup(pnlDamper, btnSetupEADamper, "EA Damper", txtSetupEADamper);
            AddSetup(pnlDamper, btnSetupRADamper, "RA Damper", txtSetupRADamper);
            AddSetup(pnlDamper, btnSetupSADamper, "SA Damper", txtSetupSADamper);

            AddSetup(pnlDefrost, btnDefrostSetupMode, "Mode", txtDefrostSetupMode);
            AddSetup(pnlDefrost, btnDefrostSetupOperation, "Operation", txtDefrostSetupOperation);
            AddSetup(pnlDefrost, btnDefrostSetupCycle, "Cycle", txtDefrostSetupCycle);
            AddSetup(pnlDefrost, btnDefrostSetupTime, "Time", txtDefrostSetupTime);
            AddSetup(pnlDefrost, btnDefrostSetupAirBlowDelay, "Air Blower Delay", txtDefrostSetupAirBlowDelay);
            AddSetup(pnlDefrost, btnDefrostSetupCoolingDelay, "Cooling Delay", txtDefrostSetupCoolingDelay);
            AddSetup(pnlDefrost, btnDefrostSetupAlarmDelay, "Alarm Delay", txtDefrostSetupAlarmDelay);
            AddSetup(pnlDefrost, btnDefrostSetupDefrostStartTemper, "Start Temperature", txtDefrostSetupDefrostStart);

            AddSetup(pnlDelay, btnSetupPowerReturn, "Outage Recovery", txtSetupPowerReturn);
            AddSetup(pnlDelay, btnSetupStopDelay, "Stop Delay", txtSetupStopDelay);
            AddSetup(pnlDelay, btnSetupCoolingDelay, "Cooling Delay", txtSetupCoolingDelay);
            AddSetup(pnlDelay, btnSetupHeatingDelay, "Heating Delay", txtSetupHeatingDelay);
            AddSetup(pnlDelay, btnSetupHumidDelay, "Humidify Delay", txtSetupHumidDelay);
            AddSetup(pnlDelay, btnSetupPumpDown, "Pump Down", txtSetupPumpDown);
            AddSetup(pnlDelay, btnSetupDeHumidStopTemp, "Dehumidify Stop Temp.", txtSetupDeHumidStopTemp);

            AddSetup(pnlControl, btnSetupCoolingStep, "Cooling Step", txtSetupCoolingStep);
            AddSetup(pnlControl, btnSetupHeatingStep, "Heating Step", txtSetupHeatingStep);
            AddSetup(pnlControl, btnSetupHumidStep, "Humidify Step", txtSetupHumidStep);
            AddSetup(pnlControl, btnSetupCoolingAlternation, "Cooling Alternation", txtSetupCoolingAlternation);
            AddSetup(pnlControl, btnSetupHeatingAlternation, "Heating Alternation", txtSetupHeatingAlternation);
            AddSetup(pnlControl, btnSetupHumidAlternation, "Humidify Alternation", txtSetupHumidAlternation);
            AddSetup(pnlControl, btnSetupDehumidAlternation, "Dehumidify Alternation", txtSetupDehumidAlternation);
            AddSetup(pnlControl, btnSetupCoolingHumid, "Humidify In Cooling", txtSetupCoolingHumid);
            AddSetup(pnlControl, btnSetupDO18Output, "DO18 Output", txtSetupDO18Output);
            AddSetup(pnlControl, btnSetupAirBlowOPMode, "Air Blower Mode", txtSetupAirBlowOPMode);

            AddSetup(pnlAlarm, btnSetupSFAlarm, "Supply Fan", txtSetupSFAlarm);
            AddSetup(pnlAlarm, btnSetupRFAlarm, "Return Fan", txtSetupRFAlarm);
            AddSetup(pnlAlarm, btnSetupCompAlarm, "Compressor 1", txtSetupCompAlarm);
            AddSetup(pnlAlarm, btnSetupComp2Alarm, "Compressor 2", txtSetupComp2Alarm);
            AddSetup(pnlAlarm, btnSetupComp3Alarm, "Compressor 3", txtSetupComp3Alarm);
            AddSetup(pnlAlarm, btnSetupLampAlarm, "Lamp", txtSetupLampAlarm);
            AddSetup(pnlAlarm, btnSetupHeatingAlarm, "Heating", txtSetupHeatingAlarm);
            AddSetup(pnlAlarm, btnSetupHumidAlarm, "Humidify", txtSetupHumidAlarm);
            AddSetup(pnlAlarm, btnSetupLeakAlarm, "Water Leak", txtSetupLeakAlarm);
            AddSetup(pnlAlarm, btnSetupDPAlarm, "Differential Pressure", txtSetupDPAlarm);
            AddSetup(pnlAlarm, btnSetupHalonAlarm, "Halon", txtSetupHalonAlarm);
            AddSetup(pnlAlarm, btnSetupRemoteAlarm, "Remote", txtSetupRemoteAlarm);
            AddSetup(pnlAlarm, btnSetupLowTempAlarm, "Low Temperature", txtSetupLowTempAlarm);
            AddSetup(pnlAlarm, btnSetupHighTempAlarm, "High Temperature", txtSetupHighTempAlarm);
            AddSetup(pnlAlarm, btnSetuplowHumidAlarm, "Low Humidity", txtSetuplowHumidAlarm);
            AddSetup(pnlAlarm, btnSetupHighHumidAlarm, "High Humidity", txtSetupHighHumidAlarm);

            AddSetup(pnlRecord, btnSetupRecordTempUpperLimit, "Temp. Upper Limit", txtSetupRecordTempUpperLimit);
            AddSetup(pnlRecord, btnSetupRecordTempLowerLimit, "Temp. Lower Limit", txtSetupRecordTempLowerLimit);
            AddSetup(pnlRecord, btnSetupRecordHumidUpperLimit, "Humidity Upper Limit", txtSetupRecordHumidUpperLimit);
            AddSetup(pnlRecord, btnSetupRecordHumidLowerLimit, "Humidity Lower Limit", txtSetupRecordHumidLowerLimit);

            AddSetup(pnlCorrection, btnSetupTempCorrection, "Temperature", txtSetupTempCorrection);
            AddSetup(pnlCorrection, btnSetupHumidCorrection, "Humidity", txtSetupHumidCorrection);
            AddSetup(pnlCorrection, btnSetupOutdoorTempCorrection, "Outdoor Temp.", txtSetupOutdoorTempCorrection);
            AddSetup(pnlCorrection, btnSetupOutdoorHumidCorrection, "Outdoor Humidity", txtSetupOutdoorHumidCorrection);
            AddSetup(pnlCorrection, btnSetupExhaustTempCorrection, "Exhaust Temp.", txtSetupExhaustTempCorrection);
            AddSetup(pnlCorrection, btnSetupExhaustHumidCorrection, "Exhaust Humidity", txtSetupExhaustHumidCorrection);
            AddSetup(pnlCorrection, btnSetupMixTempCorrection, "Mixed Temp.", txtSetupMixTempCorrection);
            AddSetup(pnlCorrection, btnSetupMixHumidCorrection, "Mixed Humidity", txtSetupMixHumidCorrection);
            AddSetup(pnlCorrection, btnSetupCO2Correction, "CO₂", txtSetupCO2Correction);
            AddSetup(pnlCorrection, btnSetupDefrostTemperCorrection, "Defrost Temp.", txtSetupDefrostTemperCorrection);
            AddSetup(pnlCorrection, btnSetupMonitoring1Correction, "Monitoring 1", txtSetupMonitoring1Correction);
            AddSetup(pnlCorrection, btnSetupMonitoring2Correction, "Monitoring 2", txtSetupMonitoring2Correction);
            AddSetup(pnlCorrection, btnSetupMonitoring3Correction, "Monitoring 3", txtSetupMonitoring3Correction);

            AddSetup(pnlSensor, btnSetupOutdoorSensor, "Outdoor Sensor", txtSetupOutdoorSensor);
            AddSetup(pnlSensor, btnSetupExhaustSensor, "Exhaust Sensor", txtSetupExhaustSensor);
            AddSetup(pnlSensor, btnSetupMixSensor, "Mixed Sensor", txtSetupMixSensor);
            AddSetup(pnlSensor, btnSetupAI4Sensor, "Defrost Sensor", txtSetupAI4Sensor);
            AddSetup(pnlSensor, btnSetupMonitoring1Sensor, "Monitoring 1", txtSetupMonitoring1Sensor);
            AddSetup(pnlSensor, btnSetupMonitoring2Sensor, "Monitoring 2", txtSetupMonitoring2Sensor);
            AddSetup(pnlSensor, btnSetupMonitoring3Sensor, "Monitoring 3", txtSetupMonitoring3Sensor);

            AddSetup(pnlAO, btnSetupAO1Output, "AO1 Output", txtSetupAO1Output);
            AddSetup(pnlAO, btnSetupAO2Output, "AO2 Output", txtSetupAO2Output);
            AddSetup(pnlAO, btnSetupAO3Output, "AO3 Output", txtSetupAO3Output);
            AddSetup(pnlAO, btnSetupAO4Output, "AO4 Output", txtSetupAO4Output);
            AddSetup(pnlAO, btnSetupAO1Correction, "AO1 Calibration", txtSetupAO1Correction);
            AddSetup(pnlAO, btnSetupAO2Correction, "AO2 Calibration", txtSetupAO2Correction);
            AddSetup(pnlAO, btnSetupAO3Correction, "AO3 Calibration", txtSetupAO3Correction);
            AddSetup(pnlAO, btnSetupAO4Correction, "AO4 Calibration", txtSetupAO4Correction);
            AddSetup(pnlAO, btnSetupCO2PropMin, "CO₂ Proportion Min.", txtSetupCO2PropMin);
            AddSetup(pnlAO, btnSetupCO2PropMax, "CO₂ Proportion Max.", txtSetupCO2PropMax);
            AddSetup(pnlAO, btnAIRangeSetupCO2LowerLimit, "CO₂ Input Lower Limit", txtAIRangeSetupCO2LowerLimit);
            AddSetup(pnlAO, btnAIRangeSetupCO2UpperLimit, "CO₂ Input Upper Limit", txtAIRangeSetupCO2UpperLimit);

            AddLED(pnlOutputs, imgOutputSupplyFan, "Supply Fan");
            AddLED(pnlOutputs, imgOutputReturnFan, "Return Fan");
            AddLED(pnlOutputs, imgOutputSol1, "Solenoid 1");
            AddLED(pnlOutputs, imgOutputComp1, "Compressor 1");
            AddLED(pnlOutputs, imgOutputSol2, "Solenoid 2");
            AddLED(pnlOutputs, imgOutputComp2, "Compressor 2");
            AddLED(pnlOutputs, imgOutputSol3, "Solenoid 3");
            AddLED(pnlOutputs, imgOutputComp3, "Compressor 3");
            AddLED(pnlOutputs, imgOutputLamp, "Lamp");
            AddLED(pnlOutputs, imgOutputDefrost, "Defrost");
            AddLED(pnlOutputs, imgOutputRH1, "Heater 1");
            AddLED(pnlOutputs, imgOutputRH2, "Heater 2");
            AddLED(pnlOutputs, imgOutputRH3, "Heater 3");
            AddLED(pnlOutputs, imgOutputRH4, "Heater 4");
            AddLED(pnlOutputs, imgOutputCO2Fan, "CO₂ Fan");
            AddLED(pnlOutputs, imgOutputHH1, "Humidifier 1");
            AddLED(pnlOutputs, imgOutputHH2, "Humidifier 2");
            AddLED(pnlOutputs, imgOutputWaterLeak, "Water Leak");
            AddLED(pnlOutputs, imgOutputWaterSupply, "Water Supply");
            AddValue(pnlOutputs, "Variable Output", txtVariable);

            AddLED(pnlWarnings, imgWarnSupplyFan, "Supply Fan");
            AddLED(pnlWarnings, imgWarnReturnFan, "Return Fan");
            AddLED(pnlWarnings, imgWarnCO2Sensor, "CO₂ Sensor");
            AddLED(pnlWarnings, imgWarnTemperSensor, "Temperature Sensor");
            AddLED(pnlWarnings, imgWarnHumiSensor, "Humidity Sensor");
            AddLED(pnlWarnings, imgWarnComp1, "Compressor 1");
            AddLED(pnlWarnings, imgWarnComp2, "Compressor 2");
            AddLED(pnlWarnings, imgWarnComp3, "Compressor 3");
            AddLED(pnlWarnings, imgWarnLamp, "Lamp");
            AddLED(pnlWarnings, imgWarnHeating, "Heating");
            AddLED(pnlWarnings, imgWarnHumidify, "Humidify");
            AddLED(pnlWarnings, imgWarnWaterLeak, "Water Leak");
            AddLED(pnlWarnings, imgWarnWaterLevelSensor, "Water Level Sensor");
            AddLED(pnlWarnings, imgWarnLowWaterLevel, "Low Water Level");
            AddLED(pnlWarnings, imgWarnLowTemper, "Low Temperature");
            AddLED(pnlWarnings, imgWarnHighTemper, "High Temperature");
            AddLED(pnlWarnings, imgWarnLowHumi, "Low Humidity");
            AddLED(pnlWarnings, imgWarnHighHumi, "High Humidity");
            AddLED(pnlWarnings, imgWarnWaterSupply, "Water Supply");
            AddLED(pnlWarnings, imgWarnDifferentailPressure, "Differential Pressure");
            AddLED(pnlWarnings, imgWarnOutdoorTemperSensor, "Outdoor Temp. Sensor");
            AddLED(pnlWarnings, imgWarnOutdoorHumiSensor, "Outdoor Humidity Sensor");
            AddLED(pnlWarnings, imgWarnExhaustTemperSensor, "Exhaust Temp. Sensor");
            AddLED(pnlWarnings, imgWarnExhaustHumiSensor, "Exhaust Humidity Sensor");
            AddLED(pnlWarnings, imgWarnMixedTemperSensor, "Mixed Temp. Sensor");
            AddLED(pnlWarnings, imgWarnMixedHumiSensor, "Mixed Humidity Sensor");
            AddLED(pnlWarnings, imgWarnDefrostTemperSensor, "Defrost Temp. Sensor");

            AddValue(pnlStatus, "AO1", txtAO1);
            AddValue(pnlStatus, "AO2", txtAO2);
            AddValue(pnlStatus, "AO3", txtAO3);
            AddValue(pnlStatus, "AO4", txtAO4);
            AddValue(pnlStatus, "Cooling Step", txtCoolingStep);
            AddValue(pnlStatus, "Heating Step", txtHeatingStep);
            AddValue(pnlStatus, "Humidify Step", txtHumiStep);
            AddValue(pnlStatus, "Dehumidify Step", txtDehumiStep);
            pnlStatus.Children.Add(txtDefrostTime);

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
        /// Makes the button's content the StackPanel of a title and the value TextBlock that
        /// UpdateUI writes, and adds the button to the panel.
        /// </summary>
        private void AddSetup(Panel panel, Button btn, string title, TextBlock value)
        {
            StackPanel content = new StackPanel();
            content.Children.Add(new TextBlock() { Text = title });
            value.FontWeight = FontWeights.Bold;
            content.Children.Add(value);
            btn.Content = content;
            btn.Margin = new Thickness(2);
            panel.Children.Add(btn);
        }

        private void AddLED(Panel panel, Image img, string title)
        {
            StackPanel row = new StackPanel() { Orientation = Orientation.Horizontal };
            img.Width = img.Height = 16;
            row.Children.Add(img);
            row.Children.Add(new TextBlock() { Text = title, Margin = new Thickness(4, 0, 4, 0) });
            panel.Children.Add(row);
        }

        private void AddValue(Panel panel, string title, TextBlock value)
        {
            DockPanel row = new DockPanel();
            row.Children.Add(new TextBlock() { Text = title, Width = 140 });
            row.Children.Add(value);
            panel.Children.Add(row);
        }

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
            rdef.Height = new GridLength(45);
            gridCurValues.RowDefinitions.Add(rdef);
            StackPanel row = new StackPanel() { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center };
            row.Children.Add(new TextBlock() { Text = title, Width = 100, VerticalAlignment = VerticalAlignment.Center });
            foreach (TextBlock value in values)
            {
                value.FontSize = 20;
                value.Margin = new Thickness(0, 0, 12, 0);
                row.Children.Add(value);
            }
            Grid.SetRow(row, gridCurValues.RowDefinitions.Count - 1);
            gridCurValues.Children.Add(row);
        }
    }
}
