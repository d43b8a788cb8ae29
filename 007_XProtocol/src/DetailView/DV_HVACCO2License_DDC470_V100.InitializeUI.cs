/*
 * Brings the controller detail screen to a neutral starting state and lets the user change four
 * humidifier settings. InitializeUI runs through the screen's named controls in groups: setpoints,
 * night and fan settings, deviations, defrost, delays, alarms and corrections, live readings,
 * LEDs, counters and run times. It turns the HVAC borders off, sets the power and defrost images
 * to zero, hides two stop texts and gives every text block an empty string. The four click
 * handlers read from the shared `controller` field and pass a numeric code to base-class setup
 * helpers. Two handlers offer a fixed list of choices, and two ask for a number in a bounded
 * range.
 */
using System.Windows;
using System.Windows.Controls;

using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// HVAC_CO2_license화면으로 DDC설정
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        #region functions: public override
        /// <summary>
        /// Resets every display element by calling the base helpers with neutral arguments: false,
        /// 0 or an empty string. There are no branches and no reads from `controller`, so it can
        /// run before any data has arrived. Calling it again puts the screen back in the same
        /// state.
        /// </summary>
        public override void InitializeUI()
        {
            // All four HVAC mode borders get false, so no cooling, heating, humidify or dehumidify
            // state is shown at start.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // The power and forced-defrost images both get 0 for each numeric argument.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // The two stop texts are hidden here, not blanked, so a later update has to make them
            // visible again.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Main setpoints for temperature, humidity, CO2 and lamp each get an empty string.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCO2, "");
            UpdateTextBlock(txtSetupLamp, "");

            // Night settings group: use flag, targets and the start and stop times.
            UpdateTextBlock(txtNightSetupUse, "");
            UpdateTextBlock(txtNightSetupTemper, "");
            UpdateTextBlock(txtNightSetupHumid, "");
            UpdateTextBlock(txtNightSetupStartTime, "");
            UpdateTextBlock(txtNightSetupStopTime, "");

            // Fan proportional settings for the mode plus the day and night minimum and maximum.
            UpdateTextBlock(txtFanPropSetupMode, "");
            UpdateTextBlock(txtFanPropSetupRunMin, "");
            UpdateTextBlock(txtFanPropSetupRunMax, "");
            UpdateTextBlock(txtFanPropSetupRunNightMin, "");
            UpdateTextBlock(txtFanPropSetupRunNightMax, "");

            // Deviation values for each mode and CO2, followed by the four damper settings.
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupCO2Deviation, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupSADamper, "");

            // Defrost parameters: mode, operation, cycle, time, the three delays and the start
            // value.
            UpdateTextBlock(txtDefrostSetupMode, "");
            UpdateTextBlock(txtDefrostSetupOperation, "");
            UpdateTextBlock(txtDefrostSetupCycle, "");
            UpdateTextBlock(txtDefrostSetupTime, "");
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, "");
            UpdateTextBlock(txtDefrostSetupCoolingDelay, "");
            UpdateTextBlock(txtDefrostSetupAlarmDelay, "");
            UpdateTextBlock(txtDefrostSetupDefrostStart, "");

            // Run settings: power return, delays, steps, alternations, the DO18 output and the air
            // blow mode.
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupHeatingAlternation, "");
            UpdateTextBlock(txtSetupHumidAlternation, "");
            UpdateTextBlock(txtSetupDehumidAlternation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupDO18Output, "");
            UpdateTextBlock(txtSetupAirBlowOPMode, "");

            // Alarm limits, record limits, sensor corrections, sensor selections, AO outputs and
            // corrections, and the CO2 proportional and AI range limits.
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupComp2Alarm, "");
            UpdateTextBlock(txtSetupComp3Alarm, "");
            UpdateTextBlock(txtSetupLampAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlarm, "");
            UpdateTextBlock(txtSetupHumidAlarm, "");
            UpdateTextBlock(txtSetupLeakAlarm, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");
            UpdateTextBlock(txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(txtSetupMixTempCorrection, "");
            UpdateTextBlock(txtSetupMixHumidCorrection, "");
            UpdateTextBlock(txtSetupCO2Correction, "");
            UpdateTextBlock(txtSetupDefrostTemperCorrection, "");
            UpdateTextBlock(txtSetupMonitoring1Correction, "");
            UpdateTextBlock(txtSetupMonitoring2Correction, "");
            UpdateTextBlock(txtSetupMonitoring3Correction, "");
            UpdateTextBlock(txtSetupOutdoorSensor, "");
            UpdateTextBlock(txtSetupExhaustSensor, "");
            UpdateTextBlock(txtSetupMixSensor, "");
            UpdateTextBlock(txtSetupAI4Sensor, "");
            UpdateTextBlock(txtSetupMonitoring1Sensor, "");
            UpdateTextBlock(txtSetupMonitoring2Sensor, "");
            UpdateTextBlock(txtSetupMonitoring3Sensor, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupCO2PropMin, "");
            UpdateTextBlock(txtSetupCO2PropMax, "");
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, "");
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, "");

            // Live reading fields for room, outdoor, exhaust, mixed and defrost sensors, plus the
            // three monitoring channels.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curCO2, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");
            UpdateTextBlock(curDefrostTemper, "");
            UpdateTextBlock(txtMonitoring1, "");
            UpdateTextBlock(txtMonitoring2, "");
            UpdateTextBlock(txtMonitoring3, "");

            #region LED
            // Every LED call in this region passes 0 as its first argument. The second argument is
            // a single bit (1, 2, 4 … 128), so each call gets the same value whatever its mask.
            // This group walks the bits 1 to 128 across the fans, solenoids and compressors.
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);

            // Here the mask starts again at 1, so these images reuse the bit values of the group
            // above.
            SetLEDForSystem(0, 1, imgOutputLamp);
            SetLEDForSystem(0, 2, imgOutputDefrost);
            SetLEDForSystem(0, 4, imgOutputRH1);
            SetLEDForSystem(0, 8, imgOutputRH2);
            SetLEDForSystem(0, 16, imgOutputRH3);
            SetLEDForSystem(0, 32, imgOutputRH4);
            SetLEDForSystem(0, 64, imgOutputCO2Fan);
            SetLEDForSystem(0, 128, imgOutputHH1);
            // After 128 the mask wraps to 1 again for the last three system outputs.
            SetLEDForSystem(0, 1, imgOutputHH2);
            SetLEDForSystem(0, 2, imgOutputWaterLeak);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);

            // The warning LEDs follow the same pattern. The first argument is 0, with single-bit
            // masks that restart several times through the list.
            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 16, imgWarnCO2Sensor);
            SetLEDForWarning(0, 128, imgWarnComp1);
            SetLEDForWarning(0, 1, imgWarnComp2);
            SetLEDForWarning(0, 2, imgWarnComp3);
            SetLEDForWarning(0, 4, imgWarnLamp);
            SetLEDForWarning(0, 8, imgWarnHeating);
            SetLEDForWarning(0, 16, imgWarnHumidify);
            SetLEDForWarning(0, 32, imgWarnWaterLeak);
            SetLEDForWarning(0, 64, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 128, imgWarnNeedWater);
            // Eight consecutive warning images, from AI1 through Dran, are all given mask 128.
            SetLEDForWarning(0, 128, imgWarnAI1);
            SetLEDForWarning(0, 128, imgWarnAI2);
            SetLEDForWarning(0, 128, imgWarnAI3);
            SetLEDForWarning(0, 128, imgWarnAI4);
            SetLEDForWarning(0, 128, imgWarnAI5);
            SetLEDForWarning(0, 128, imgWarnAI6);
            SetLEDForWarning(0, 128, imgWarnOverCurent);
            SetLEDForWarning(0, 128, imgWarnDran);
            // The masks restart at 1 for the temperature, humidity, water supply and pressure
            // warnings.
            SetLEDForWarning(0, 1, imgWarnLowTemper);
            SetLEDForWarning(0, 2, imgWarnHighTemper);
            SetLEDForWarning(0, 4, imgWarnLowHumi);
            SetLEDForWarning(0, 8, imgWarnHighHumi);
            SetLEDForWarning(0, 16, imgWarnWaterSupply);
            SetLEDForWarning(0, 32, imgWarnDifferentailPressure);
            // The masks pick up at 4 for the outdoor, exhaust and mixed sensor warnings, and end
            // at 128.
            SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);
            #endregion


            // Analog output values, current step numbers, defrost time, and the counters for fans,
            // compressors, heaters, leak, pressure, halon, remote and water level.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtDefrostTime, "");
            UpdateTextBlock(txtCPSF, "");
            UpdateTextBlock(txtCPRF, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPComp3, "");
            UpdateTextBlock(txtCPLamp, "");
            UpdateTextBlock(txtCPRH, "");
            UpdateTextBlock(txtCPHH, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPDP, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPWaterLevel1, "");
            UpdateTextBlock(txtCPWaterLevel2, "");

            // Accumulated run time fields for the compressors, CO2 fan, humidifiers and the four
            // heaters.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtCO2FanAccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");

            // Humidifier settings that the click handlers below let the user edit.
            UpdateTextBlock(txtSetupElectrodeVolt, "");
            UpdateTextBlock(txtSetupElectrodeDranCount, "");
            UpdateTextBlock(txtSetupElectrodeCapacity, "");
            UpdateTextBlock(txtSetupHumidifierType, "");
        }

        #endregion functions: public override

        /// <summary>
        /// Builds a code-to-label list and passes it to the base list helper.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // The labels come through Res2Str, so they follow the resource strings. The codes 0–4
            // are what the helper works with.
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            // The current value is read from `controller.recent_data[210]`, and 410 is passed as
            // the ushort code. Both list handlers keep an offset of 200 between these two numbers
            // (210/410, 211/411).
            SetupControllerListValue(sender, controller.recent_data[210], (ushort)410, true, items);
        }

        /// <summary>
        /// Same list flow as the humidifier type, but with five voltage choices.
        /// </summary>
        private void btnSetupElectrodeVolt_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // These labels are literal strings and do not go through Res2Str, so they show the
            // same in every language.
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");
            // Reads index 211 and passes code 411, keeping the same 200 offset as the handler
            // above.
            SetupControllerListValue(sender, controller.recent_data[211], (ushort)411, true, items);
        }

        /// <summary>
        /// Numeric entry through ParameterSetupControllerValue with the unit "kg", code 412, and
        /// bounds 2 and 45.
        /// </summary>
        private void btnSetupElectrodeCapacity_Click(object sender, RoutedEventArgs e)
        {
            // The hint text repeats the bounds by hand. With the resource text R for "range", it
            // becomes "R : 2~45kg", so any change to the bounds must be made here too.
            string range = string.Format("{0} : 2~45kg", Res2Str("range"));
            // The final two arguments are the numeric bounds that match the hint text built above.
            ParameterSetupControllerValue(sender, "kg", (ushort)412, 1, range, 2, 45);
        }

        /// <summary>
        /// Count entry with code 413, following the same flow as the capacity handler.
        /// </summary>
        private void btnSetupElectrodeDranCount_Click(object sender, RoutedEventArgs e)
        {
            // The translated "count" word is used twice: once in the hint, as "R : 7~15" plus the
            // word, and again as the unit below.
            string range = string.Format("{0} : 7~15{1}", Res2Str("range"), Res2Str("count"));
            // The bounds 7 and 15 must stay in step with the hint text on the line above.
            ParameterSetupControllerValue(sender, Res2Str("count"), (ushort)413, 1, range, 7, 15);
        }
    }
}
