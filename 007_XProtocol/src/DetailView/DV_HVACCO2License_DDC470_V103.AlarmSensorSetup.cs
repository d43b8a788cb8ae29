/*
 * Button handlers for a controller detail view's alarm, recording-limit, correction, analog-output
 * and sensor settings. Each handler builds a range label with Res2Str and passes a title, the
 * entered text or current value, a unit, a setting number and bounds to one of three shared
 * helpers. SetupControllerValue_SingleMatchedValue also takes a value paired with the unused
 * label. ParameterSetupControllerValue takes only a numeric range. SetupControllerListValue takes
 * a ListValueItems list of choices. Current values come from controller.recent_data, and
 * throughout this file the index read for an item is its setting number minus 200, so setting 307
 * pairs with recent_data[107].
 */
using System.Windows;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2License_DDC470_V103
    {
        /// <summary>
        /// Alarm delay for setting 307. The label text and the bounds 1 and 250 below are written
        /// separately, so changing the allowed range means editing both the format string and the
        /// numeric arguments.
        /// </summary>
        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            // With the resource text this yields "<range> : 1~250<sec>". The unit text is appended
            // directly after 250 with no space between them.
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The arguments are, in order: title, entered text, unit, setting 307, factor 1,
            // label, bounds 1..250, a flag, the number 0 paired with the unused label, and whether
            // recent_data[107] currently equals that same 0. The two zeros must change together. 0
            // lies below the lower bound 1, so it cannot be confused with a real delay.
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Same pattern as the lamp alarm, for setting 308, whose current value is read from
        /// recent_data[108].
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Same pattern, for setting 309, whose current value is read from recent_data[109].
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Same pattern, for setting 310, whose current value is read from recent_data[110].
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        /// <summary>
        /// Same pattern, for setting 311, whose current value is read from recent_data[111].
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        /// <summary>
        /// Unlike the handlers above, this passes the clicked control itself instead of a title and
        /// a text box, using another overload of the same helper. The setting is 314, and its
        /// current value is recent_data[114].
        /// </summary>
        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 314, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// Same overload as the first water-level handler, for setting 315 and recent_data[115].
        /// </summary>
        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 315, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Uses setting 312, so the settings are not numbered in the order the handlers appear. The
        /// unused check reads recent_data[112].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 312, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        /// <summary>
        /// Setting 313, with the unused check against recent_data[113].
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 313, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        /// <summary>
        /// Temperature thresholds use factor 10 with a one-decimal label, while timers use factor 1
        /// with whole-number labels; that pairing holds across this file. The bounds -20 and 80
        /// match the numbers in the label. -201 is the number paired with the unused label, and
        /// recent_data[62] is compared against the same -201, which lies below the lower bound.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 262, 10, range, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[62] == -201);
        }

        /// <summary>
        /// Same as the high-temperature threshold, but for setting 263 with an upper bound of 90,
        /// matching its label. The unused check reads recent_data[63].
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 263, 10, range, -20, 90, true, -201, Res2Str("unused"), controller.recent_data[63] == -201);
        }

        /// <summary>
        /// Humidity thresholds pair -1 with the unused label and compare recent_data[64] against
        /// -1. With 0 instead, the final comparison would also be true for a genuine 0% setting,
        /// because 0 is inside the 0..100 bounds.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 264, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[64] == -1);
        }

        /// <summary>
        /// Same as the high-humidity threshold, for setting 265 and recent_data[65].
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 265, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[65] == -1);
        }

        /// <summary>
        /// Recording limits go through the plain helper. This call passes no unused value and no
        /// current-state flag, only the text, unit, setting 341, factor 10, label and bounds
        /// -50..100.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text, "℃", 341, 10, range, -50, 100);
        }

        /// <summary>
        /// Setting 342 uses the same fixed -50..100 bounds as the lower limit. Neither bound is
        /// tied to the other limit's current value, unlike the CO2 pairs further down.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupRecordTempUpperLimit.Text, "℃", 342, 10, range, -50, 100);
        }

        /// <summary>
        /// Humidity recording lower limit, setting 343, with factor 10 and bounds 0..100.
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text, "%", 343, 10, range, 0, 100);
        }

        /// <summary>
        /// Humidity recording upper limit, setting 344, with the same fixed 0..100 bounds as the
        /// lower limit.
        /// </summary>
        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text, "%", 344, 10, range, 0, 100);
        }

        /// <summary>
        /// Offset settings allow ±20 in the displayed unit with factor 10, so a one-decimal label
        /// such as -20.0 agrees with the whole-number bounds -20 and 20.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 320, 10, range, -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 321, 10, range, -20, 20);
        }

        /// <summary>
        /// Outdoor sensor offsets use settings 364 and 365, with the same ±20 and factor-10
        /// pattern.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 364, 10, range, -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 365, 10, range, -20, 20);
        }

        /// <summary>
        /// Exhaust sensor offsets use settings 366 and 367.
        /// </summary>
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 366, 10, range, -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 367, 10, range, -20, 20);
        }

        /// <summary>
        /// Mix sensor offsets use settings 368 and 369.
        /// </summary>
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 368, 10, range, -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 369, 10, range, -20, 20);
        }

        /// <summary>
        /// CO2 correction is the only correction here with factor 1 and a ppm range of -200..200.
        /// Its label therefore has no decimals.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -200~200ppm", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text, "ppm", 375, 1, range, -200, 200);
        }

        /// <summary>
        /// The three monitoring temperature offsets use settings 381 to 383, each ±20 with factor
        /// 10.
        /// </summary>
        private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("monitoring_temper1_cal"), txtSetupMonitoring1Correction.Text, "℃", 381, 10, range, -20, 20);
        }

        private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("monitoring_temper2_cal"), txtSetupMonitoring2Correction.Text, "℃", 382, 10, range, -20, 20);
        }

        private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("monitoring_temper3_cal"), txtSetupMonitoring3Correction.Text, "℃", 383, 10, range, -20, 20);
        }

        /// <summary>
        /// Defrost temperature offset, setting 384, with the same ±20 and factor-10 pattern.
        /// </summary>
        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostTemperCorrection.Text, "℃", 384, 10, range, -20, 20);
        }

        /// <summary>
        /// Builds the fourteen output-function choices, numbered 0 to 13, for setting 333. The same
        /// list is rebuilt in each of the four AO handlers, so adding or renumbering a choice means
        /// editing all four.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, Res2Str("co2_direct_prop"));
            listValueItems.Add(10, Res2Str("co2_inverse_prop"));
            // This label is a fixed string passed directly rather than a resource key, so it does
            // not go through Res2Str like its neighbours.
            listValueItems.Add(11, "CO₂REC");
            listValueItems.Add(12, Res2Str("co2_damper"));
            listValueItems.Add(13, Res2Str("fan_rate"));

            // The channel name is passed literally as the title, along with the current choice
            // read from recent_data[133] and the setting 333.
            SetupControllerListValue("AO1", controller.recent_data[133], 333, true, listValueItems);
        }

        /// <summary>
        /// Identical list for the AO2 channel, setting 334, current value recent_data[134].
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, Res2Str("co2_direct_prop"));
            listValueItems.Add(10, Res2Str("co2_inverse_prop"));
            listValueItems.Add(11, "CO₂REC");
            listValueItems.Add(12, Res2Str("co2_damper"));
            listValueItems.Add(13, Res2Str("fan_rate"));

            SetupControllerListValue("AO2", controller.recent_data[134], 334, true, listValueItems);
        }

        /// <summary>
        /// Identical list for the AO3 channel, setting 335, current value recent_data[135].
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, Res2Str("co2_direct_prop"));
            listValueItems.Add(10, Res2Str("co2_inverse_prop"));
            listValueItems.Add(11, "CO₂REC");
            listValueItems.Add(12, Res2Str("co2_damper"));
            listValueItems.Add(13, Res2Str("fan_rate"));

            SetupControllerListValue("AO3", controller.recent_data[135], 335, true, listValueItems);
        }

        /// <summary>
        /// Identical list for the AO4 channel, setting 336, current value recent_data[136].
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, Res2Str("co2_direct_prop"));
            listValueItems.Add(10, Res2Str("co2_inverse_prop"));
            listValueItems.Add(11, "CO₂REC");
            listValueItems.Add(12, Res2Str("co2_damper"));
            listValueItems.Add(13, Res2Str("fan_rate"));

            SetupControllerListValue("AO4", controller.recent_data[136], 336, true, listValueItems);
        }

        /// <summary>
        /// AO offsets use whole percent with factor 1. Settings 337 to 340 belong to AO1 to AO4 in
        /// order.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 337, 1, range, -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 338, 1, range, -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 339, 1, range, -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 340, 1, range, -20, 20);
        }

        /// <summary>
        /// The upper bound is the current maximum run rate from recent_data[209], which is the
        /// value behind setting 409. A minimum above that maximum therefore falls outside the
        /// bounds passed. For example, with recent_data[209] at 80 the label reads "&lt;range&gt; :
        /// 0~80%" and the bounds are 0..80.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            int co2_fan_rate_max_run = controller.recent_data[209];
            string range = string.Format("{0} : 0~{1}%", Res2Str("range"), co2_fan_rate_max_run);

            ParameterSetupControllerValue(Res2Str("co2_fan_rate_min_run"), txtSetupCO2PropMin.Text, "%", 408, 1, range, 0, co2_fan_rate_max_run);
        }

        /// <summary>
        /// Mirror of the minimum handler: the lower bound is the current minimum from
        /// recent_data[208]. A minimum of 30 gives a 30..100 range. Both bounds use whatever
        /// recent_data held when the button was clicked, not the partner's text box.
        /// </summary>
        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            int co2_fan_rate_min_run = controller.recent_data[208];
            string range = string.Format("{0} : {1}~100%", Res2Str("range"), co2_fan_rate_min_run);

            ParameterSetupControllerValue(Res2Str("co2_fan_rate_max_run"), txtSetupCO2PropMax.Text, "%", 409, 1, range, co2_fan_rate_min_run, 100);
        }

        /// <summary>
        /// Enable switch: 0 is paired with the unused label and 1 with the used label. The setting
        /// is 361, and its current value is recent_data[161].
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[161], 361, true, listValueItems);
        }

        /// <summary>
        /// Same two-choice switch, for setting 362 and recent_data[162].
        /// </summary>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[162], 362, true, listValueItems);
        }

        /// <summary>
        /// Same two-choice switch, for setting 363 and recent_data[163].
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[163], 363, true, listValueItems);
        }

        /// <summary>
        /// Selects the CO2 source. 0 is labelled AI and 1 takes the communication label, for
        /// setting 397 with its current value from recent_data[197].
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, "AI");
            listValueItems.Add(1, Res2Str("comm"));

            SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, listValueItems);
        }

        /// <summary>
        /// Monitoring sensor switches use settings 357 to 359, with the same unused/used pair.
        /// </summary>
        private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_monitoring_temper1"), controller.recent_data[157], 357, true, listValueItems);
        }

        private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_monitoring_temper2"), controller.recent_data[158], 358, true, listValueItems);
        }

        private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_monitoring_temper3"), controller.recent_data[159], 359, true, listValueItems);
        }

        /// <summary>
        /// The title shown is the defrost temperature sensor label, and the setting is 360, read
        /// back from recent_data[160].
        /// </summary>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();

            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[160], 360, true, listValueItems);
        }

        /// <summary>
        /// Lower limit 379 is capped by the current upper limit in recent_data[180]. For example,
        /// an upper limit of 2000 gives bounds 0..2000 and the label "&lt;range&gt; : 0~2000ppm".
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int co2_upper = controller.recent_data[180];
            string range = string.Format("{0} : 0~{1}ppm", Res2Str("range"), co2_upper);

            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), txtAIRangeSetupCO2LowerLimit.Text, "ppm", 379, 1, range, 0, co2_upper);
        }

        /// <summary>
        /// Upper limit 380 runs from the current lower limit in recent_data[179] up to a fixed
        /// 10000 ppm. Together with the lower-limit handler, this keeps each new value on its own
        /// side of the other limit's last-read value.
        /// </summary>
        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int co2_lower = controller.recent_data[179];
            string range = string.Format("{0} : {1}~10000ppm", Res2Str("range"), co2_lower);

            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), txtAIRangeSetupCO2UpperLimit.Text, "ppm", 380, 1, range, co2_lower, 10000);
        }
    }
}
