/*
 * Lets a user edit a device controller's alarm, calibration, sensor, analog-output, humidifier and
 * 10-step schedule parameters from button clicks on this detail view. Each handler builds a
 * localized range text and hands a register address, scale, bounds and current reading to a shared
 * setup helper. Fixed-option settings go through a code-to-label list instead. Across the
 * handlers, a setting written at register N has its current value read from
 * controller.recent_data[N - 200]. The schedule window shares scheduleWndModel with
 * RefreshSchedule, which lays each step out as a block of eight consecutive registers starting at
 * 382.
 */
using System.Windows;
using System.Windows.Controls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {
        #region UIEvents - Setup

        /// <summary>
        /// Passes sender instead of a title and current text, so the helper overload that takes the
        /// clicked control is used. The value goes to register 314 and its current reading comes
        /// from recent_data[114], which is 314 - 200. The special value 0 is offered under the
        /// "unused" label, and the last argument is true when the controller currently holds that
        /// 0.
        /// </summary>
        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            // The 1 and 250 in this text are only for display and must be kept equal to the min
            // and max arguments passed below.
            string ranges = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 314, 1d
                , ranges, 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// Same as the first water-level alarm, one register higher: it writes 315 and reads
        /// recent_data[115].
        /// </summary>
        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 315, 1d
                , ranges, 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Uses the overload with an explicit localized title and the text box's current text,
        /// rather than the sender. It writes register 312, paired with reading recent_data[112].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec")
                , 312, 1d, ranges, 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        /// <summary>
        /// Same shape as the halon alarm, for register 313 and reading recent_data[113].
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec")
                , 313, 1d, ranges, 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        /// <summary>
        /// The scale of 10 is the same one used for every one-decimal temperature and humidity
        /// setting here. The special value is -201 rather than 0, and the raw reading
        /// recent_data[62] for register 262 is compared against that same -201.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The unit is written into the range text directly and not taken from resources, so
            // only the "range" word is localized.
            string ranges = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            //use a function to set parameter for controller.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃"
                , 262, 10d, ranges, -20d, 80d, true, -201d, Res2Str("unused"), controller.recent_data[62] == -201);
        }

        /// <summary>
        /// Differs from the high-temperature alarm in its upper bound, 90 instead of 80, and in its
        /// registers: it writes 263 and reads recent_data[63].
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));

            //use a function to set parameter for controller.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃"
                , 263, 10d, ranges, -20d, 90d, true, -201d, Res2Str("unused"), controller.recent_data[63] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as their "unused" special value. The check on recent_data[64]
        /// must use the same number as the special-value argument, or the unused state will not be
        /// recognized.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~80.0%", Res2Str("range"));

            //use a function to set parameter for controller.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%"
                , 264, 10d, ranges, -20d, 80d, true, -1d, Res2Str("unused"), controller.recent_data[64] == -1);
        }

        /// <summary>
        /// Same as the high-humidity alarm, for register 265 and reading recent_data[65].
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~80.0%", Res2Str("range"));

            //use a function to set parameter for controller.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%"
                , 265, 10d, ranges, -20d, 80d, true, -1d, Res2Str("unused"), controller.recent_data[65] == -1);
        }

        /// <summary>
        /// The text 1~600 and the 600d maximum must be edited together. The reading
        /// recent_data[116] follows the same minus-200 pairing as the other alarms.
        /// </summary>
        private void btnSetupCompRestartDealy_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The value goes to register 316 and is checked against 1..600 seconds, with 0 as
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart_delay_time"), txtSetupCompRestartDelay.Text, Res2Str("sec")
                , 316, 1d, ranges, 1d, 600d, true, 0, Res2Str("unused"), controller.recent_data[116] == 0);
        }

        #endregion

        #region UIEvents - SetupWater

        /// <summary>
        /// Unlike the alarm handlers, ParameterSetupControllerValue is given no special "unused"
        /// value, so only a plain bounded value can be set. This one uses register 341 with scale
        /// 10.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text, "℃", 341, 10d, ranges, -50d, 100d);
        }

        /// <summary>
        /// The upper record limit uses register 342 and the same -50..100 bounds as the lower one.
        /// Neither limit is checked against the other here, unlike the CO₂ fan-rate and CO₂
        /// sensor-range pairs further down.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupRecordTempUpperLimit.Text, "℃", 342, 10d, ranges, -50d, 100d);
        }

        /// <summary>
        /// The lower bound is 0 because record humidity, unlike the humidity alarms, does not go
        /// negative. It uses register 343.
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text, "%", 343, 10d, ranges, 0, 100d);
        }

        /// <summary>
        /// Pairs with the lower humidity record limit and uses register 344.
        /// </summary>
        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text, "%", 344, 10d, ranges, 0, 100d);
        }

        /// <summary>
        /// Main-sensor temperature correction at register 320, allowing an offset of up to ±20.0 in
        /// tenths via scale 10.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 320, 10d, ranges, -20d, 20d);
        }

        /// <summary>
        /// Humidity correction at register 321, the register right after the temperature
        /// correction.
        /// </summary>
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 321, 10d, ranges, -20d, 20d);
        }

        /// <summary>
        /// Monitoring-sensor corrections alternate temperature and humidity per sensor: sensor n
        /// uses 362 + 2n for temperature and 363 + 2n for humidity. For sensor 1 that gives 364 and
        /// 365; for sensor 3 it gives 368 and 369.
        /// </summary>
        private void btnSetupMonitoring1TempCor_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring1_temp_cor"), txtSetupMonitoring1TempCor.Text, "℃", 364, 10d, ranges, -20d, 20d);
        }

        private void btnSetupMonitoring1HumidCor_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring1_humid_cor"), txtSetupMonitoring1HumidCor.Text, "%", 365, 10d, ranges, -20d, 20d);
        }

        /// <summary>
        /// Sensor 2 temperature, at 362 + 2·2 = 366.
        /// </summary>
        private void btnSetupMonitoring2TempCor_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring2_temp_cor"), txtSetupMonitoring2TempCor.Text, "℃", 366, 10d, ranges, -20d, 20d);
        }

        private void btnSetupMonitoring2HumidCor_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring2_humid_cor"), txtSetupMonitoring2HumidCor.Text, "%", 367, 10d, ranges, -20d, 20d);
        }

        /// <summary>
        /// Sensor 3 temperature, at 362 + 2·3 = 368.
        /// </summary>
        private void btnSetupMonitoring3TempCor_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring3_temp_cor"), txtSetupMonitoring3TempCor.Text, "℃", 368, 10d, ranges, -20d, 20d);
        }

        private void btnSetupMonitoring3HumidCor_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring3_humid_cor"), txtSetupMonitoring3HumidCor.Text, "%", 369, 10d, ranges, -20d, 20d);
        }

        /// <summary>
        /// Scale 1 means the CO₂ offset is entered in whole ppm, with no decimal as in the
        /// temperature corrections. It uses register 375.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -200~200ppm", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text, "ppm", 375, 1d, ranges, -200d, 200d);
        }

        /// <summary>
        /// Defrost sensor correction at register 379, on the same ±20.0 tenth scale as the other
        /// temperature corrections.
        /// </summary>
        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostTemperCorrection.Text, "℃", 379, 10d, ranges, -20d, 20d);
        }

        #endregion

        #region UIEvents - SetupCo2

        /// <summary>
        /// The 14 codes 0–13 are what the controller stores, and the labels are only what the user
        /// sees. recent_data[133] supplies the current code to preselect, and the chosen code is
        /// written to register 333.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            // A literal label rather than Res2Str, so it reads the same in every language.
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO1", controller.recent_data[133], 333, true, items);
        }

        /// <summary>
        /// Builds the same 14-entry list as AO1, so any change to the codes or labels has to be
        /// made in all four AO handlers. It reads recent_data[134] and writes 334.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO2", controller.recent_data[134], 334, true, items);
        }

        /// <summary>
        /// AO3, with current code from recent_data[135] and target register 335.
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO3", controller.recent_data[135], 335, true, items);
        }

        /// <summary>
        /// AO4, with current code from recent_data[136] and target register 336.
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO4", controller.recent_data[136], 336, true, items);
        }

        /// <summary>
        /// AO corrections occupy registers 337–340 in AO order and use scale 1, so whole percent
        /// only.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 337, 1d, ranges, -20d, 20d);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 338, 1d, ranges, -20d, 20d);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 339, 1d, ranges, -20d, 20d);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 340, 1d, ranges, -20d, 20d);
        }

        /// <summary>
        /// The maximum allowed here is the controller's current fan-rate maximum, read from
        /// recent_data[93], which is register 293's reading. This keeps the minimum from being set
        /// above the maximum. For example, a stored max of 80 gives the range 0~80%.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            // Read once per click, so the bound reflects the last received data and not any edit
            // still pending.
            int co2PropMax = controller.recent_data[93];
            string ranges = string.Format("{0} : 0~{1}%", Res2Str("range"), co2PropMax);

            ParameterSetupControllerValue(Res2Str("co2_fan_rate_min_run"), txtSetupCO2PropMin.Text, "%", 292, 1d, ranges, 0, co2PropMax);
        }

        /// <summary>
        /// The mirror of the minimum handler: the lower bound is the current minimum from
        /// recent_data[92]. For example, a stored min of 30 makes the range 30~100%, and register
        /// 293 then cannot go below the minimum.
        /// </summary>
        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            int co2PropMin = controller.recent_data[92];
            string ranges = string.Format("{0} : {1}~100%", Res2Str("range"), co2PropMin);

            ParameterSetupControllerValue(Res2Str("co2_fan_rate_max_run"), txtSetupCO2PropMax.Text, "%", 293, 1d, ranges, co2PropMin, 100);
        }

        /// <summary>
        /// Monitoring sensors 1–3 are switched at registers 361–363, read back from
        /// recent_data[161]–[163]. Code 0 means unused and code 1 means used.
        /// </summary>
        private void btnSetupMonitoring1SensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring1_sensor_use"), controller.recent_data[161], 361, true, items);
        }

        private void btnSetupMonitoring2SensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring2_sensor_use"), controller.recent_data[162], 362, true, items);
        }

        private void btnSetupMonitoring3SensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring3_sensor_use"), controller.recent_data[163], 363, true, items);
        }

        /// <summary>
        /// Chooses the CO₂ source at register 397: code 0 selects the analog input and code 1
        /// selects communication.
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI");
            items.Add(1, Res2Str("comm"));
            SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, items);
        }

        /// <summary>
        /// The control temperature input offers an NTC option at code 1, while AI2 and AI3 offer
        /// "proportion" at that code. All of them keep code 2 for communication.
        /// </summary>
        private void btnSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, "NTC");
            items.Add(2, Res2Str("comm"));
            SetupControllerListValue(Res2Str("control_temper"), controller.recent_data[157], 357, true, items);
        }

        /// <summary>
        /// AI2, with current code from recent_data[158] and target register 358.
        /// </summary>
        private void btnSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("proportion"));
            items.Add(2, Res2Str("comm"));
            SetupControllerListValue(Res2Str("enable_monitoring_temper1"), controller.recent_data[158], 358, true, items);
        }

        /// <summary>
        /// AI3, with current code from recent_data[159] and target register 359.
        /// </summary>
        private void btnSetupAI3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("proportion"));
            items.Add(2, Res2Str("comm"));
            SetupControllerListValue(Res2Str("enable_monitoring_temper2"), controller.recent_data[159], 359, true, items);
        }

        /// <summary>
        /// AI4 has only unused/used codes, written to register 360.
        /// </summary>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[160], 360, true, items);
        }

        /// <summary>
        /// The upper bound comes from the current upper limit in recent_data[181], which is
        /// register 381's reading. This keeps the lower limit at or below it; for example, an upper
        /// limit of 2000 gives 0~2000ppm.
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int aiSensor_Co2_UpperLimit = controller.recent_data[181];
            string ranges = string.Format("{0} : 0~{1}ppm", Res2Str("range"), aiSensor_Co2_UpperLimit);

            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), txtAIRangeSetupCO2LowerLimit.Text, "ppm", 380, 1d, ranges, 0, aiSensor_Co2_UpperLimit);
        }

        /// <summary>
        /// The lower bound comes from the current lower limit in recent_data[180], capped at 10000
        /// ppm, so the two limits cannot cross through this dialog.
        /// </summary>
        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int aiSensor_Co2_LowerLimit = controller.recent_data[180];
            string ranges = string.Format("{0} : {1}~10000ppm", Res2Str("range"), aiSensor_Co2_LowerLimit);

            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), txtAIRangeSetupCO2UpperLimit.Text, "ppm", 381, 1d, ranges, aiSensor_Co2_LowerLimit, 10000);
        }
        #endregion

        #region UIEvents - SetupHumidifier

        /// <summary>
        /// The humidifier type is written to register 294 using the sender overload, with the
        /// current code taken from recent_data[94]. Codes run 0–4.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[94], 294, true, items);
        }

        /// <summary>
        /// The stored value is the list code and not the voltage itself. For example, choosing 440V
        /// writes 2 to register 295.
        /// </summary>
        private void btnSetupElectrodeVolt_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");
            SetupControllerListValue(sender, controller.recent_data[95], 295, true, items);
        }

        /// <summary>
        /// Electrode capacity in whole kg, from 2 to 45, at register 296.
        /// </summary>
        private void btnSetupElectrodeCapacity_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 2~45kg", Res2Str("range"));
            ParameterSetupControllerValue(sender, "kg", 296, 1d, ranges, 2d, 45d);
        }

        /// <summary>
        /// Drain count from 7 to 15 at register 297, with a localized count unit.
        /// </summary>
        private void btnSetupElectrodeDranCount_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 7~15{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(sender, Res2Str("count"), 297, 1d, ranges, 7d, 15d);
        }

        /// <summary>
        /// Output mode at register 317: code 0 is continuous and code 1 is cyclic.
        /// </summary>
        private void btnSetupHumidOutputType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("continuity"));
            items.Add(1, Res2Str("cycle"));
            SetupControllerListValue(sender, controller.recent_data[117], 317, true, items);
        }

        /// <summary>
        /// Output time has a minimum of 1 second, while the cycle setting below also accepts 0.
        /// </summary>
        private void btnSetupHumidOutputTime_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 318, 1d, ranges, 1d, 9999d);
        }

        /// <summary>
        /// The cycle setting at register 319 accepts 0, unlike the output time at 318.
        /// </summary>
        private void btnSetupHumidOutputCycle_Click(object sender, RoutedEventArgs e)
        {
            string ranges = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 319, 1d, ranges, 0d, 9999d);
        }

        #endregion

        #region UIEvents - Schedule
        /// <summary>
        /// The schedule list setups pass false for the fourth argument, where every setup list
        /// above passes true.
        /// </summary>
        private void btnScheduleSetupUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[170], 370, false, items);
        }

        /// <summary>
        /// Step counts are keyed 1–10, not from 0, so the stored value is the step count itself.
        /// </summary>
        private void btnScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            // For example, i = 0 adds key 1 with the label "1" followed by the localized step
            // suffix.
            for (int i = 0; i < 10; i++)
            {
                items.Add(i + 1, string.Format("{0}{1}", i + 1, Res2Str("step_2")));
            }

            SetupControllerListValue(sender, controller.recent_data[171], 371, false, items);
        }

        /// <summary>
        /// Copies the eight per-step schedule fields from recent_data into the open schedule
        /// window's model as display strings. Step i's field k sits at register 382 + k + 8i and is
        /// read from index 182 + k + 8i.
        /// </summary>
        void RefreshSchedule()
        {
            // Does nothing until btnSetting_Schedule_Click has created the model.
            if (scheduleWndModel != null)
            {
                int run_index;
                int cur_index;
                // Each loop resets startAddr to its own field's base register, so this initial
                // value only matters for the first loop.
                int startAddr = 382;

                for (run_index = 0; run_index < scheduleWndModel.RunTime.Length; run_index++)
                {
                    startAddr = 382;

                    // For example, run_index 2 for run time reads 382 - 200 + 16 = 198, the same
                    // register that scheduleWnd_OnSettingRunTime writes for step 3.
                    cur_index = startAddr - 200 + run_index * 8;
                    scheduleWndModel.RunTime[run_index] = string.Format("{0}{1}", controller.recent_data[cur_index], Res2Str("hours"));
                }

                for (run_index = 0; run_index < scheduleWndModel.Temps.Length; run_index++)
                {
                    startAddr = 383;

                    cur_index = startAddr - 200 + run_index * 8;
                    // Temperatures are stored in tenths, so a raw 255 is shown as "25.5℃". This
                    // matches the scale of 10 passed when a step temperature is written.
                    scheduleWndModel.Temps[run_index] = string.Format("{0:F1}{1}", controller.recent_data[cur_index] * 0.1, "℃");
                }

                for (run_index = 0; run_index < scheduleWndModel.Humis.Length; run_index++)
                {
                    startAddr = 384;

                    cur_index = startAddr - 200 + run_index * 8;
                    // Humidity uses the same tenths scale as temperature.
                    scheduleWndModel.Humis[run_index] = string.Format("{0:F1}{1}", controller.recent_data[cur_index] * 0.1, "%");
                }

                for (run_index = 0; run_index < scheduleWndModel.Co2.Length; run_index++)
                {
                    startAddr = 385;

                    cur_index = startAddr - 200 + run_index * 8;
                    // CO₂ and the time fields are shown raw, with no scaling.
                    scheduleWndModel.Co2[run_index] = string.Format("{0}{1}", controller.recent_data[cur_index], "ppm");
                }

                for (run_index = 0; run_index < scheduleWndModel.LampOutputTime.Length; run_index++)
                {
                    startAddr = 386;

                    cur_index = startAddr - 200 + run_index * 8;
                    scheduleWndModel.LampOutputTime[run_index] = string.Format("{0}{1}", controller.recent_data[cur_index], Res2Str("sec"));
                }

                for (run_index = 0; run_index < scheduleWndModel.LampWaitingTime.Length; run_index++)
                {
                    startAddr = 387;

                    cur_index = startAddr - 200 + run_index * 8;
                    scheduleWndModel.LampWaitingTime[run_index] = string.Format("{0}{1}", controller.recent_data[cur_index], Res2Str("sec"));
                }

                for (run_index = 0; run_index < scheduleWndModel.HumiOutputTime.Length; run_index++)
                {
                    startAddr = 388;

                    cur_index = startAddr - 200 + run_index * 8;
                    scheduleWndModel.HumiOutputTime[run_index] = string.Format("{0}{1}", controller.recent_data[cur_index], Res2Str("sec"));
                }

                for (run_index = 0; run_index < scheduleWndModel.HumiWaitingTime.Length; run_index++)
                {
                    startAddr = 389;

                    cur_index = startAddr - 200 + run_index * 8;
                    scheduleWndModel.HumiWaitingTime[run_index] = string.Format("{0}{1}", controller.recent_data[cur_index], Res2Str("sec"));
                }

                // Called after all arrays are filled, so the window sees one complete update.
                scheduleWndModel.Update();
            }
        }

        /// <summary>
        /// Opens the 10-step schedule editor modally. Its per-field edit events are routed to the
        /// scheduleWnd_ handlers below, which write single registers.
        /// </summary>
        private void btnSetting_Schedule_Click(object sender, RoutedEventArgs e)
        {
            Schedul_10Step_Setup_for_Torvalor_Co2License wnd = new Schedul_10Step_Setup_for_Torvalor_Co2License();
            // The model has to be stored in the field before RefreshSchedule runs, because
            // RefreshSchedule skips its work when the field is null.
            scheduleWndModel = wnd.GetModel();

            // Every one of the 10 steps is enabled for editing in the window.
            for (int i = 0; i < 10; i++)
            {
                scheduleWndModel.UseSteps[i] = true;
            }

            wnd.Owner = XProtocolManager.Instance().Owner;
            // Each event carries a 1-based step number and that field's current text. Each is
            // handled by a method that maps the step to its register in the eight-register block.
            wnd.OnSettingRuntime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingRunTime(scheduleWnd_OnSettingRunTime);
            wnd.OnSettingTemp += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingTemp(scheduleWnd_OnSettingTemp);
            wnd.OnSettingHumi += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumi(scheduleWnd_OnSettingHumi);
            wnd.OnSettingCo2 += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingCo2(scheduleWnd_OnSettingCo2);
            wnd.OnSettingLampOutputTime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingLampOutputTime(scheduleWnd_OnSettingLampOutputTime);
            wnd.OnSettingLampWaitingTimei += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingLampWaitingTiem(scheduleWnd_OnSettingLampWaitingTime);
            wnd.OnSettingHumiOutputTime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumiOutputTime(scheduleWnd_OnSettingHumiOutputTime);
            wnd.OnSettingHumiWaitingTime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumiWaitingTime(scheduleWnd_OnSettingHumiWaitingTime);

            // Fills the model before ShowDialog so the window opens with the controller's current
            // values.
            RefreshSchedule();
            // Blocks until the window closes, and the subscribed handlers run while it is open.
            wnd.ShowDialog();
        }

        /// <summary>
        /// Writes one step's run time in hours (1–99) to register 382 + (step - 1)·8. For example,
        /// step 3 goes to 398, which RefreshSchedule reads back from recent_data[198].
        /// </summary>
        private void scheduleWnd_OnSettingRunTime(int step, string current)
        {
            // Rejects step numbers outside 1–10 so the computed address cannot fall outside the
            // 10-step block.
            if (step < 1 || step > 10)
                return;

            // The largest address reached is 382 + 9·8 = 454, which fits easily in a ushort.
            ushort addr = (ushort)(382 + (step - 1) * 8);

            SetupControllerValue(
                        string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("operation_time"))
                        , current, Res2Str("hours"), addr, 1d, Range2Str("1~99", Res2Str("hours")), 1d, 99d);
        }

        /// <summary>
        /// Step temperature uses offset 1 in the block with scale 10. For example, step 1 goes to
        /// 383, and 25.5℃ is shown from a stored 255.
        /// </summary>
        private void scheduleWnd_OnSettingTemp(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr = (ushort)(383 + (step - 1) * 8);

            SetupControllerValue(
                        string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")), current, "℃", addr, 10d, Range2Str("-20.0~80.0", "℃"), -20d, 80d);
        }

        /// <summary>
        /// Step humidity uses offset 2 and has a 0–100.0% range. For example, step 3 goes to 384 +
        /// 16 = 400.
        /// </summary>
        private void scheduleWnd_OnSettingHumi(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr = (ushort)(384 + (step - 1) * 8);

            SetupControllerValue(
                        string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")), current, "%", addr, 10d, Range2Str("0.0~100.0", "%"), 0d, 100d);
        }

        /// <summary>
        /// Step CO₂ uses offset 3, in whole ppm from 0 to 10000.
        /// </summary>
        private void scheduleWnd_OnSettingCo2(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr = (ushort)(385 + (step - 1) * 8);

            SetupControllerValue(
                        string.Format("{0}{1} {2}", step, Res2Str("step"), "CO₂"), current, "ppm", addr, 1d, Range2Str("0~10000", "ppm"), 0d, 10000d);
        }

        /// <summary>
        /// Lamp output time uses offset 4, with a minimum of 1 second.
        /// </summary>
        private void scheduleWnd_OnSettingLampOutputTime(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr = (ushort)(386 + (step - 1) * 8);

            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_output_time")), current, Res2Str("sec"), addr, 1d,
                Range2Str("1~9999", Res2Str("sec")), 1d, 9999d);
        }

        /// <summary>
        /// Lamp waiting time uses offset 5 and, unlike output time, accepts 0 seconds.
        /// </summary>
        private void scheduleWnd_OnSettingLampWaitingTime(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr = (ushort)(387 + (step - 1) * 8);

            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_waiting_time")), current, Res2Str("sec"), addr, 1d,
                Range2Str("0~9999", Res2Str("sec")), 0, 9999d);
        }

        /// <summary>
        /// Humidifier output time uses offset 6, from 1 to 9999 seconds. For example, step 10 goes
        /// to 388 + 72 = 460.
        /// </summary>
        private void scheduleWnd_OnSettingHumiOutputTime(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr = (ushort)(388 + (step - 1) * 8);

            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi_output_time")), current, Res2Str("sec"), addr, 1d,
                Range2Str("1~9999", Res2Str("sec")), 1d, 9999d);
        }
        #endregion
    }
}
